// Stand-in for the device's local notifications: there is no device here, so a scheduled notification
// is printed.
using System;

public static class DeviceNotifications
{
    public static void Schedule(string title, string text, DateTime fireTime)
    {
        Console.WriteLine("notification at " + fireTime + ": " + title + " - " + text);
    }
}
