// Stand-in for Firebase Analytics (Firebase.Analytics): nothing is sent; each event prints one line
// with its name.
using System;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name)
        {
            Console.WriteLine("Analytics event " + name);
        }
    }
}
