namespace LorviNo.Core.Messenging.Messages.Base
{
    /// <summary>
    /// The app's one shared message queue, registered as a single instance; no code calls a
    /// member of it.
    /// </summary>
    public class MessageQueue
    {
    }
}
