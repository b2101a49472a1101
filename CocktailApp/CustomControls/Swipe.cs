/*
 * Swipe directions, and the callback signature list views use to report swipes.
 */
namespace CocktailApp.CustomControls
{
    public enum Swipe
    {
        UpSwipe,
        DownSwipe,
        LeftSwipe,
        RightSwipe
    }

    public delegate void SwipeEventHandler(object sender, Swipe swipe, double YPosition, double LastTop);
}
