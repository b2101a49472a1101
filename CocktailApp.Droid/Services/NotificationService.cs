/*
 * Posts and removes status-bar notifications through the system NotificationManager, keyed by an
 * integer id that the caller chooses.
 */
using Android.App;
using Android.Content;
using CocktailApp.Services;

namespace CocktailApp.Droid.Services
{
    public class NotificationService : INotificationService
    {
        public void CreateNotification(int id, string title, string text, bool sound, bool vibrate, bool ongoing)
        {
            // Sound and vibrate each add one default flag. With both false the flags are 0, so the
            // notification makes no sound and no vibration. Ongoing notifications cannot be swiped
            // away.
            var notification = new Notification.Builder(Application.Context)
                .SetSmallIcon(Resource.Drawable.icon)
                .SetContentTitle(title)
                .SetContentText(text)
                .SetDefaults((sound ? NotificationDefaults.Sound : 0) | (vibrate ? NotificationDefaults.Vibrate : 0))
                .SetOngoing(ongoing)
                .Build();
            // Posting with an id that is already shown replaces that notification;
            // CancelNotification removes it by the same id.
            Manager.Notify(id, notification);
        }

        public void CancelNotification(int id) => Manager.Cancel(id);

        static NotificationManager Manager => (NotificationManager)Application.Context.GetSystemService(Context.NotificationService);
    }
}
