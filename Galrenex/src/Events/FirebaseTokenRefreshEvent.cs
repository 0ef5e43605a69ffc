using Prism.Events;

namespace Galrenex.Events
{
    /// <summary>
    /// Published with the new push token whenever the push service hands one out.
    /// </summary>
    public class FirebaseTokenRefreshEvent : PubSubEvent<string>
    {
    }
}
