/*
 * Shows a message as a short Android toast, using the application context rather than an activity.
 */
using Android.App;
using Android.Widget;
using CocktailApp.Services;

namespace CocktailApp.Droid.Services
{
    public class AlertService : IAlertService
    {
        public void ShortAlert(string message) => Toast.MakeText(Application.Context, message, ToastLength.Short).Show();
    }
}
