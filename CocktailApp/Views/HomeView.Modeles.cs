/*
 * Two nested loaders build list cells in code for the home view. One builds a promotion row: a
 * picture and caption with an invisible button over them. The other builds an article tile: a
 * picture, two designation lines, a price caption and an HT or TTC price. Each LoadDataTemplate
 * call returns a new ViewCell whose views bind to the list item. Some bindings read the home
 * view's own BindingContext (Client, Utilisateur) or root.CarouselPromos instead of the item.
 * Resources are resolved while the cell is built, so root must be set before LoadDataTemplate is
 * called.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    public partial class HomeView : CustomContentView
    {
        /// <summary>
        /// Lays out a promotion as a two-column grid with 1:2 star widths, so a 300-wide row gives
        /// the picture 100 and the caption 200.
        /// </summary>
        private sealed class PromoTemplateLoader
        {
            /// <summary>
            /// The home view whose resources and CarouselPromos are read; every lookup dereferences
            /// it.
            /// </summary>
            internal HomeView root;

            internal object[] parentValues;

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
                // The binding source is the FillColor3 resource itself, with path "." and the
                // fill-colour converter, so the colour map comes from the resource and not from
                // the item.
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
                // The caption shows Libelle on up to five lines, cut at the end.
                caption.SetBinding(Label.TextProperty, new Binding("Libelle"));
                grid.Children.Add(caption);

                // This button is added last, so it is drawn above the picture and caption across
                // both columns and catches taps on the whole row; its "#" text is transparent.
                var tapButton = new Button
                {
                    BackgroundColor = Color.Transparent,
                    Text = "#",
                    TextColor = Color.Transparent
                };
                Grid.SetRow(tapButton, 0);
                Grid.SetColumn(tapButton, 0);
                Grid.SetColumnSpan(tapButton, 2);
                // The command comes from the carousel's BindingContext because the item has none,
                // and the parameter "." passes the tapped item itself.
                tapButton.SetBinding(Button.CommandProperty, new Binding(
                    "BindingContext.MiseEnAvantCommand",
                    source: root.CarouselPromos));
                tapButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
                grid.Children.Add(tapButton);

                return new ViewCell { View = grid };
            }

            /// <summary>
            /// Looks in the view's resources first, then the application's, so a key defined in
            /// both resolves to the view's value; a missing key throws and aborts the cell build.
            /// </summary>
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

        // La cellule d'un article (favori ou nouveauté), sur le modèle de celle du catalogue.
        private sealed class ArticleTemplateLoader
        {
            /// <summary>
            /// Must be set before use: resources come from its GetStaticResource, and triggers bind
            /// to its BindingContext.
            /// </summary>
            internal HomeView root;

            internal object[] parentValues;

            /// <summary>
            /// Rows are: picture (star), designation 24, complementary designation 16, price
            /// caption 16, price 36; for a 200-high cell the picture gets 200 - 92 = 108.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var grid = new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0
                };
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(24) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(16) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(16) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(36) });

                var picture = new SvgCachedImage
                {
                    Margin = new Thickness(4),
                    Aspect = Aspect.AspectFit
                };
                Grid.SetRow(picture, 0);
                picture.SetBinding(SvgCachedImage.ReplaceStringMapProperty, new Binding(
                    ".",
                    converter: (IValueConverter)root.GetStaticResource("FFImageLoadingReplaceFillColorConverter"),
                    source: root.GetStaticResource("FillColor3")));
                picture.SetBinding(CachedImage.SourceProperty, new Binding("PictureStream"));
                grid.Children.Add(picture);

                grid.Children.Add(CreateLabel(1, "DesignationAffichee", "Font-BebasNeue-Regular", 18));
                grid.Children.Add(CreateLabel(2, "DesignationComplementaireAffichee", "Font-BebasNeue-Bold", 12));

                // The caption has no bound text, so it keeps the fixed HT wording unless the
                // client's HtTtc is "T". It is hidden when the user's AutorisationAffichageTarif
                // is "N".
                var prixLabel = CreateLabel(3, null, "Font-BebasNeue-Regular", 14);
                prixLabel.Text = "PRIX UNITAIRE HT";
                prixLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasMontant"));
                prixLabel.Triggers.Add(CreateRootTrigger("Client.HtTtc", "T", Label.TextProperty, "PRIX UNITAIRE TTC"));
                prixLabel.Triggers.Add(CreateRootTrigger("Utilisateur.AutorisationAffichageTarif", "N", VisualElement.IsVisibleProperty, false));
                grid.Children.Add(prixLabel);

                // Both prices share row 4. Each is shown only for its own HtTtc code, so at most
                // one is visible.
                grid.Children.Add(CreatePrix("PrixVenteHT", "H"));
                grid.Children.Add(CreatePrix("PrixVenteTTC", "T"));

                return new ViewCell { View = grid };
            }

            // Le prix HT ou TTC, visible selon le client et si l'utilisateur peut voir les tarifs.
            private Label CreatePrix(string path, string htTtc)
            {
                // CreateLabel binds Text to path, then this binding replaces it with a
                // three-decimal format; 12.5 shows as "12.500 €".
                var prix = CreateLabel(4, path, "Font-BebasNeue-Bold", 30);
                prix.SetBinding(Label.TextProperty, new Binding(path, stringFormat: "{0:0.000} €"));
                // Hidden by default; only the trigger below shows it, when HasMontant is true and
                // the client's HtTtc equals htTtc. If HtTtc is neither "H" nor "T", no price
                // appears.
                prix.IsVisible = false;
                var trigger = new MultiTrigger(typeof(Label));
                trigger.Conditions.Add(new BindingCondition { Binding = new Binding("HasMontant"), Value = true });
                trigger.Conditions.Add(new BindingCondition { Binding = new Binding("BindingContext.Client.HtTtc", source: root), Value = htTtc });
                trigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
                prix.Triggers.Add(trigger);
                prix.Triggers.Add(CreateRootTrigger("Utilisateur.AutorisationAffichageTarif", "N", VisualElement.IsVisibleProperty, false));
                return prix;
            }

            /// <summary>
            /// Builds a centred, end-truncated label in the given row, column 0. A null path leaves
            /// Text unbound for the caller to set.
            /// </summary>
            private Label CreateLabel(int row, string path, string font, double fontSize)
            {
                var label = new Label
                {
                    FontFamily = (string)root.GetStaticResource(font),
                    FontSize = fontSize,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    TextColor = (Color)root.GetStaticResource("TextColor3"),
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(label, row);
                if (path != null)
                {
                    label.SetBinding(Label.TextProperty, new Binding(path));
                }

                return label;
            }

            /// <summary>
            /// Prefixes the path with "BindingContext." and uses root as source, so the condition
            /// reads the home view's model and not the item; "Client.HtTtc" becomes
            /// "BindingContext.Client.HtTtc".
            /// </summary>
            private DataTrigger CreateRootTrigger(string path, object value, BindableProperty property, object setterValue)
            {
                var trigger = new DataTrigger(typeof(Label)) { Binding = new Binding("BindingContext." + path, source: root), Value = value };
                trigger.Setters.Add(new Setter { Property = property, Value = setterValue });
                return trigger;
            }
        }
    }
}
