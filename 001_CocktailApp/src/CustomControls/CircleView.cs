using Xamarin.Forms;

namespace CocktailApp.CustomControls
{
    public class CircleView : ContentView
    {
        public Color FillColor { get; set; }
    }
}
