/*
 * Xamarin.Forms binding converters for boolean negation, null tests, and turning a theme colour
 * into a colour replacement map for SVG images.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;

namespace CocktailApp.Converters
{
    public class BooleanNegationConverter : IValueConverter
    {
        /// <summary>
        /// Anything that is not a true bool, including null or a non-bool, converts to true;
        /// ConvertBack applies the same negation, so the binding works both ways.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
    }

    // Couleur du thème -> remplacement du noir des images SVG (SvgCachedImage.ReplaceStringMap)
    public class FFImageLoadingReplaceFillColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-Color input yields null rather than a map.
            if (!(value is Color color))
                return null;

            // Each 0–1 channel is scaled to 0–255 and truncated, and alpha is dropped: R=1, G=0.5,
            // B=0 gives 255, 127, 0, which is #FF7F00.
            string hex = string.Format("#{0:X2}{1:X2}{2:X2}", (int)(color.R * 255), (int)(color.G * 255), (int)(color.B * 255));
            // The single entry maps every #000000 in the SVG source to the computed colour.
            return new Dictionary<string, string> { { "#000000", hex } };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    public class IsNullConverter : IValueConverter
    {
        /// <summary>
        /// One-way only; ConvertBack throws.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value == null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    public class IsNotNullConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value != null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
