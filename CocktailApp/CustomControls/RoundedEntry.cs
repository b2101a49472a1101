/*
 * An Entry with an extra fill colour held as a plain, non-bindable property.
 */
using Xamarin.Forms;

namespace CocktailApp.CustomControls
{
    public class RoundedEntry : Entry
    {
        public Color FillColor { get; set; }
    }
}
