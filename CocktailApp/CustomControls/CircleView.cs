/*
 * Declares bindable fill colour, stroke colour and stroke thickness on a content wrapper, so XAML,
 * styles and bindings can set them.
 */
using Xamarin.Forms;

namespace CocktailApp.CustomControls
{
    // Cercle (fond FillColor, contour StrokeColor) autour de son contenu ; le dessin est fait par le rendu natif.
    public class CircleView : ContentView
    {
        public static readonly BindableProperty FillColorProperty = BindableProperty.Create(nameof(FillColor), typeof(Color), typeof(CircleView), default(Color));

        public static readonly BindableProperty StrokeColorProperty = BindableProperty.Create(nameof(StrokeColor), typeof(Color), typeof(CircleView), default(Color));

        /// <summary>
        /// Thickness defaults to 0 when never set.
        /// </summary>
        public static readonly BindableProperty StrokeThicknessProperty = BindableProperty.Create(nameof(StrokeThickness), typeof(double), typeof(CircleView), 0d);

        /// <summary>
        /// These wrappers read and write through the bindable property store, so bindings and
        /// styles see every change.
        /// </summary>
        public Color FillColor
        {
            get { return (Color)this.GetValue(FillColorProperty); }
            set { this.SetValue(FillColorProperty, value); }
        }

        public Color StrokeColor
        {
            get { return (Color)this.GetValue(StrokeColorProperty); }
            set { this.SetValue(StrokeColorProperty, value); }
        }

        public double StrokeThickness
        {
            get { return (double)this.GetValue(StrokeThicknessProperty); }
            set { this.SetValue(StrokeThicknessProperty, value); }
        }
    }
}
