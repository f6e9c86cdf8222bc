using System;

public class NotificationControl
{
    /// <summary>
    /// Schedules a device notification, minutes from now, that the free gems are ready again.
    /// </summary>
    public static void CallNotiOpenBox(int minutes)
    {
        DeviceNotifications.Schedule("Free gems", "Your free gems are ready!", DateTime.Now.AddMinutes(minutes));
    }
}
