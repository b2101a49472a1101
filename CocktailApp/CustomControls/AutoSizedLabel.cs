/*
 * A Label subclass that adds no members of its own.
 */
using Xamarin.Forms;

namespace CocktailApp.CustomControls
{
    public class AutoSizedLabel : Label
    {
    }
}
