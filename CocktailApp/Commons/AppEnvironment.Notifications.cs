/*
 * Keeps push notifications in a stack on the environment that is created on first use, and hands
 * them back newest first.
 */
using CocktailApp.Model.Interfaces;
using System.Collections.Generic;

namespace CocktailApp.Commons
{
    public partial class AppEnvironment
    {
        public void AddNotification(INotificationPush notification)
        {
            if (Notifications == null)
            {
                Notifications = new Stack<INotificationPush>();
            }

            Notifications.Push(notification);
        }

        public INotificationPush GetNotification()
        {
            // Returns null before the first add and once all are taken, sparing callers the
            // exception Pop throws on an empty stack.
            if (Notifications != null && Notifications.Count > 0)
            {
                return Notifications.Pop();
            }
            return null;
        }
    }
}
