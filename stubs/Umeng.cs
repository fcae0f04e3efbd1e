// Stand-in for the Umeng analytics SDK wrapper (namespace Umeng). Nothing is sent: an event is only
// recorded. This holds only the member the project's scripts call.
using System.Collections.Generic;

namespace Umeng
{
    public static class Analytics
    {
        // The event ids reported, in order.
        public static readonly List<string> events = new List<string>();

        public static void Event(string eventId)
        {
            events.Add(eventId);
        }
    }
}
