// Stand-in for Firebase Analytics: there is no analytics service here, so each call prints a line.
using System;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name)
        {
            Console.WriteLine("analytics: " + name);
        }

        public static void LogEvent(string name, string parameterName, string parameterValue)
        {
            Console.WriteLine("analytics: " + name + " " + parameterName + "=" + parameterValue);
        }

        public static void SetUserProperty(string name, string property)
        {
            Console.WriteLine("analytics: user property " + name + "=" + property);
        }
    }
}
