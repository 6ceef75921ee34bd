using System.Collections.Generic;
using IceEngine.Interfaces;

namespace IceEngine.Patterns
{
    /// <summary>
    /// Base of the mediators: it lists the notification ids it cares for and handles them.
    /// </summary>
    public class Mediator
    {
        /// <summary>Called once, when the Facade registers it.</summary>
        public virtual void OnRegister()
        {
        }

        public virtual IList<int> ListNotificationInterests()
        {
            return new List<int>();
        }

        public virtual void HandleNotification(INotification notification)
        {
        }
    }
}
