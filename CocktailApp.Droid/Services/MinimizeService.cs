/*
 * Moves the app's whole task behind other apps; the activity is kept, not finished.
 */
using CocktailApp.Services;

namespace CocktailApp.Droid.Services
{
    public class MinimizeService : IMinimizeService
    {
        public void MinimizeApp() => MainActivity.GetActivity().MoveTaskToBack(true);
    }
}
