using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeView : CustomContentView
    {
        private sealed class PromoTemplate
        {
            internal HomeView root;

            internal object LoadDataTemplate()
            {
                var grid = new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0
                };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

                var picture = new SvgCachedImage
                {
                    Margin = new Thickness(4),
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 100
                };
                Grid.SetRow(picture, 0);
                Grid.SetColumn(picture, 0);
                picture.SetBinding(SvgCachedImage.ReplaceStringMapProperty, new Binding(
                    ".",
                    converter: (IValueConverter)FindResource("FFImageLoadingReplaceFillColorConverter"),
                    source: FindResource("FillColor3")));
                picture.SetBinding(CachedImage.SourceProperty, new Binding("PictureStream"));
                grid.Children.Add(picture);

                var caption = new Label
                {
                    FontFamily = (string)FindResource("Font-RobotoCondensed-Regular"),
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    MaxLines = 5,
                    TextColor = (Color)FindResource("TextColor3"),
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    VerticalTextAlignment = TextAlignment.Center
                };
                Grid.SetRow(caption, 0);
                Grid.SetColumn(caption, 1);
                caption.SetBinding(Label.TextProperty, new Binding("Libelle"));
                grid.Children.Add(caption);

                var tapButton = new Button
                {
                    BackgroundColor = Color.Transparent,
                    Text = "#",
                    TextColor = Color.Transparent
                };
                Grid.SetRow(tapButton, 0);
                Grid.SetColumn(tapButton, 0);
                Grid.SetColumnSpan(tapButton, 2);
                tapButton.SetBinding(Button.CommandProperty, new Binding(
                    "BindingContext.MiseEnAvantCommand",
                    source: root.FindByName<object>("CarouselPromos")));
                tapButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
                grid.Children.Add(tapButton);

                return new ViewCell { View = grid };
            }

            private object FindResource(string key)
            {
                if (root.Resources != null && root.Resources.TryGetValue(key, out var value))
                {
                    return value;
                }

                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                {
                    return value;
                }

                throw new XamlParseException($"StaticResource not found for key {key}");
            }
        }
    }
}
