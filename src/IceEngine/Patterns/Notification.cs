/*
 * Holds a notification's id and body, fixed when it is constructed.
 */
using IceEngine.Interfaces;

namespace IceEngine.Patterns
{
    public class Notification : INotification
    {
        public Notification(int name, object body)
        {
            Name = name;
            Body = body;
        }

        public int Name { get; private set; }
        public object Body { get; private set; }
    }
}
