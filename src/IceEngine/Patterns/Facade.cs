/*
 * Routes notifications by integer id to the mediators that listed interest in that id, through one
 * shared instance created on first use. RegisterMediator files a mediator under each id it lists
 * and then calls its OnRegister. SendNotification wraps the id and body in a Notification and
 * hands it to each mediator filed under that id, in registration order.
 */
using System.Collections.Generic;

namespace IceEngine.Patterns
{
    /// <summary>
    /// The one facade: mediators register with it, and a notification sent through it reaches each
    /// mediator that listed its id.
    /// </summary>
    public class Facade
    {
        private static Facade instance;

        //消息id -> 关心它的mediator
        private readonly Dictionary<int, List<Mediator>> observers = new Dictionary<int, List<Mediator>>();

        public static Facade Instance
        {
            get
            {
                if (instance == null)
                    instance = new Facade();
                return instance;
            }
        }

        public void RegisterMediator(Mediator mediator)
        {
            foreach (int name in mediator.ListNotificationInterests())
            {
                List<Mediator> list;
                if (!observers.TryGetValue(name, out list))
                {
                    list = new List<Mediator>();
                    observers.Add(name, list);
                }
                // A mediator that lists an id twice is added twice and receives that notification
                // twice.
                list.Add(mediator);
            }
            mediator.OnRegister();
        }

        public void SendNotification(int name, object body = null)
        {
            List<Mediator> list;
            if (!observers.TryGetValue(name, out list))
                return;
            Notification notification = new Notification(name, body);
            // Handlers run over a copy, so a mediator registered during delivery does not break
            // the loop and misses this notification.
            foreach (Mediator mediator in list.ToArray())
                mediator.HandleNotification(notification);
        }
    }
}
