using UnityEngine;

/// <summary>
/// The device's local push notifications ("come back" reminders). This build has no notification
/// service, so the player never allowed them and nothing is scheduled.
/// </summary>
public sealed class NotificationManager : SingletonData<NotificationManager>
{
    public bool GetNotificationsAllowed()
    {
        return false;
    }

    public void ScheduleLogin()
    {
        Debug.Log("NotificationManager: no notification service, login reminder not scheduled");
    }
}
