// Stand-in for FFImageLoading (Forms, Svg.Forms, Transformations), not the real library: CachedImage and
// SvgCachedImage store their source, colour replacement map and transformations; nothing is drawn or loaded.
using System;
using System.Collections.Generic;
using System.IO;
using Xamarin.Forms;

namespace FFImageLoading.Work
{
    public interface ITransformation
    {
    }
}

namespace FFImageLoading.Transformations
{
    public class RotateTransformation : Work.ITransformation
    {
        public double Degrees { get; set; }
    }
}

namespace FFImageLoading.Forms
{
    public class CachedImage : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(CachedImage));

        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public Aspect Aspect { get; set; }

        public List<Work.ITransformation> Transformations { get; } = new List<Work.ITransformation>();
    }

    public class ImageSourceConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            return ImageSource.FromString(value);
        }
    }
}

namespace FFImageLoading.Svg.Forms
{
    public class SvgCachedImage : FFImageLoading.Forms.CachedImage
    {
        public static readonly BindableProperty ReplaceStringMapProperty = BindableProperty.Create(nameof(ReplaceStringMap), typeof(Dictionary<string, string>), typeof(SvgCachedImage));

        public Dictionary<string, string> ReplaceStringMap
        {
            get => (Dictionary<string, string>)GetValue(ReplaceStringMapProperty);
            set => SetValue(ReplaceStringMapProperty, value);
        }
    }

    public class SvgImageSource : ImageSource
    {
        public static new SvgImageSource FromResource(string resource)
        {
            return new SvgImageSource { Name = ResourceName(resource) };
        }

        /// <summary>
        /// The stream factory is never called and the name is fixed, whereas FFImageLoading reads
        /// the SVG from the stream to render it.
        /// </summary>
        public static new SvgImageSource FromStream(Func<Stream> stream)
        {
            return new SvgImageSource { Name = "svg image" };
        }
    }
}
