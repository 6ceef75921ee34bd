namespace IceEngine.Interfaces
{
    /// <summary>
    /// A message sent through the Facade: its id (see Notifications) and what it carries.
    /// </summary>
    public interface INotification
    {
        int Name { get; }
        object Body { get; }
    }
}
