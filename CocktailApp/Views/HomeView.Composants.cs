/*
 * Builds the home screen in code as a four-row grid. Its rows hold a header with arrows and three
 * tabs, a thin spacer, a content row with overlapping views, and a bottom button. In the content
 * row a loading indicator, an empty message and two carousels sit on top of each other.
 * Visibility, texts and the selected-tab look all follow boolean paths on the BindingContext
 * through bindings and triggers. The helper methods below build the repeated pieces, and
 * GetStaticResource supplies their colours and fonts.
 */
namespace CocktailApp.Views
{
    using System;
    using System.Collections.Generic;
    using CocktailApp.Converters;
    using CocktailApp.CustomControls;
    using FFImageLoading.Svg.Forms;
    using FFImageLoading.Transformations;
    using Sharpnado.Presentation.Forms.RenderedViews;
    using Xamarin.Forms;

    public partial class HomeView : CustomContentView
    {
        private const string ArrowResource = "resource://CocktailApp.Resources.fleche1.svg";

        /// <summary>
        /// Also handed to its template loader through parentValues, along with the template, its
        /// grid, the main grid and this view.
        /// </summary>
        private HorizontalListView CarouselArticles;

        private HorizontalListView CarouselPromos;

        private void InitializeComponent()
        {
            var booleanNegationConverter = new BooleanNegationConverter();
            var replaceFillColorConverter = new FFImageLoadingReplaceFillColorConverter();

            this.Resources = new ResourceDictionary();
            this.Resources.Add("BooleanNegationConverter", booleanNegationConverter);
            this.Resources.Add("FFImageLoadingReplaceFillColorConverter", replaceFillColorConverter);
            this.SetBinding(CustomContentView.TitleProperty, new Binding("ViewTitle"));

            var mainGrid = new Grid { ColumnSpacing = 0, RowSpacing = 0 };
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });

            // Header: previous arrow, tabs, next arrow
            var headerGrid = new Grid { ColumnSpacing = 0 };
            Grid.SetRow(headerGrid, 0);
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });

            var previousArrow = this.CreateArrow(0, "ProduitPrecedentIsVisible", replaceFillColorConverter);
            headerGrid.Children.Add(previousArrow);
            headerGrid.Children.Add(CreateOverlayButton(0, "ProduitPrecedentCommand", "ProduitPrecedent"));

            var tabsGrid = new Grid { ColumnSpacing = 2, RowSpacing = 0 };
            Grid.SetColumn(tabsGrid, 1);
            tabsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            tabsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            tabsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var favorisLabel = this.CreateTabLabel(0, "MES PRODUITS FAVORIS", "IsFavorisSelected");
            favorisLabel.Triggers.Add(CreateDataTrigger(
                typeof(Label),
                "IsFavorisOnly",
                new Setter { Property = Grid.ColumnSpanProperty, Value = 3 },
                new Setter { Property = Label.FontSizeProperty, Value = 20d }));
            tabsGrid.Children.Add(favorisLabel);

            var favorisButton = CreateOverlayButton(0, "FavorisCommand", "FAVORIS");
            favorisButton.Triggers.Add(CreateDataTrigger(
                typeof(Button),
                "IsFavorisOnly",
                new Setter { Property = Grid.ColumnSpanProperty, Value = 3 }));
            tabsGrid.Children.Add(favorisButton);

            var nouveautesLabel = this.CreateTabLabel(1, "NOUVEAUTES", "IsNouveautesSelected");
            nouveautesLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFavorisOnly", converter: booleanNegationConverter));
            tabsGrid.Children.Add(nouveautesLabel);

            var nouveautesButton = CreateOverlayButton(1, "NouveautesCommand", "FAVORIS");
            nouveautesButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFavorisOnly", converter: booleanNegationConverter));
            tabsGrid.Children.Add(nouveautesButton);

            var promosLabel = this.CreateTabLabel(2, "PROMOTIONS", "IsPromosSelected");
            promosLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFavorisOnly", converter: booleanNegationConverter));
            tabsGrid.Children.Add(promosLabel);

            var promosButton = CreateOverlayButton(2, "PromosCommand", "FAVORIS");
            promosButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFavorisOnly", converter: booleanNegationConverter));
            tabsGrid.Children.Add(promosButton);

            headerGrid.Children.Add(tabsGrid);

            var nextArrow = this.CreateArrow(2, "ProduitSuivantIsVisible", replaceFillColorConverter);
            nextArrow.Transformations.Add(new RotateTransformation { Degrees = 180d });
            headerGrid.Children.Add(nextArrow);
            headerGrid.Children.Add(CreateOverlayButton(2, "ProduitSuivantCommand", "ProduitSuivant"));

            mainGrid.Children.Add(headerGrid);

            // Loading indicator
            var loadingIndicator = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Color = (Color)this.GetStaticResource("TextColor5")
            };
            Grid.SetRow(loadingIndicator, 2);
            loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsLoading"));
            loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoading"));
            mainGrid.Children.Add(loadingIndicator);

            // Empty list message
            var emptyLabel = new Label
            {
                FontFamily = (string)this.GetStaticResource("Font-BebasNeue-Regular"),
                FontSize = 22d,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "PAS DE PRODUITS",
                TextColor = (Color)this.GetStaticResource("TextColor3"),
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(emptyLabel, 2);
            emptyLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsEmpty"));
            emptyLabel.Triggers.Add(CreateDataTrigger(
                typeof(Label),
                "IsFavorisSelected",
                new Setter { Property = Label.TextProperty, Value = "PAS DE PRODUITS FAVORIS" }));
            emptyLabel.Triggers.Add(CreateDataTrigger(
                typeof(Label),
                "IsNouveautesSelected",
                new Setter { Property = Label.TextProperty, Value = "PAS DE NOUVEAUTES" }));
            emptyLabel.Triggers.Add(CreateDataTrigger(
                typeof(Label),
                "IsPromosSelected",
                new Setter { Property = Label.TextProperty, Value = "PAS DE PROMOTIONS" }));
            mainGrid.Children.Add(emptyLabel);

            // Articles carousel (favourites and new products)
            var articlesGrid = new Grid { ColumnSpacing = 0, IsVisible = false, RowSpacing = 0 };
            Grid.SetRow(articlesGrid, 2);
            articlesGrid.Triggers.Add(CreateVisibleWhenTrigger("IsFull", "IsFavorisSelected"));
            articlesGrid.Triggers.Add(CreateVisibleWhenTrigger("IsFull", "IsNouveautesSelected"));

            this.CarouselArticles = new HorizontalListView();
            this.CarouselArticles.ColumnCount = 1;
            this.CarouselArticles.SetBinding(HorizontalListView.CurrentIndexProperty, new Binding("PositionArticles", BindingMode.TwoWay));
            this.CarouselArticles.SetBinding(HorizontalListView.ItemsSourceProperty, new Binding("Articles"));
            this.CarouselArticles.SetValue(HorizontalListView.ListLayoutProperty, HorizontalListViewLayout.Linear);
            this.CarouselArticles.SetBinding(HorizontalListView.ScrollEndedCommandProperty, new Binding("ArticlesScrollEndedCommand"));
            this.CarouselArticles.ScrollSpeed = ScrollSpeed.Slowest;
            this.CarouselArticles.SnapStyle = SnapStyle.Center;
            this.CarouselArticles.VerticalOptions = LayoutOptions.FillAndExpand;

            var articlesTemplateLoader = new ArticleTemplateLoader { root = this };
            var articlesTemplate = new DataTemplate(articlesTemplateLoader.LoadDataTemplate);
            articlesTemplateLoader.parentValues = new object[] { articlesTemplate, this.CarouselArticles, articlesGrid, mainGrid, this };
            this.CarouselArticles.SetValue(HorizontalListView.ItemTemplateProperty, articlesTemplate);

            articlesGrid.Children.Add(this.CarouselArticles);
            mainGrid.Children.Add(articlesGrid);

            // Promotions carousel
            var promosGrid = new Grid { ColumnSpacing = 0, IsVisible = false, RowSpacing = 0 };
            Grid.SetRow(promosGrid, 2);
            promosGrid.Triggers.Add(CreateVisibleWhenTrigger("IsFull", "IsPromosSelected"));

            this.CarouselPromos = new HorizontalListView();
            this.CarouselPromos.ColumnCount = 1;
            this.CarouselPromos.SetBinding(HorizontalListView.CurrentIndexProperty, new Binding("PositionPromos", BindingMode.TwoWay));
            this.CarouselPromos.SetBinding(HorizontalListView.ItemsSourceProperty, new Binding("MisesEnAvant"));
            this.CarouselPromos.SetValue(HorizontalListView.ListLayoutProperty, HorizontalListViewLayout.Linear);
            this.CarouselPromos.SetBinding(HorizontalListView.ScrollEndedCommandProperty, new Binding("MisesEnAvantScrollEndedCommand"));
            this.CarouselPromos.ScrollSpeed = ScrollSpeed.Slowest;
            this.CarouselPromos.SnapStyle = SnapStyle.Center;
            this.CarouselPromos.VerticalOptions = LayoutOptions.FillAndExpand;

            var promosTemplateLoader = new PromoTemplateLoader { root = this };
            var promosTemplate = new DataTemplate(promosTemplateLoader.LoadDataTemplate);
            promosTemplateLoader.parentValues = new object[] { promosTemplate, this.CarouselPromos, promosGrid, mainGrid, this };
            this.CarouselPromos.SetValue(HorizontalListView.ItemTemplateProperty, promosTemplate);

            promosGrid.Children.Add(this.CarouselPromos);
            mainGrid.Children.Add(promosGrid);

            // "See all" button
            var allButton = new Button
            {
                BackgroundColor = (Color)this.GetStaticResource("BackgroundColor26"),
                FontFamily = (string)this.GetStaticResource("Font-BebasNeue-Regular"),
                FontSize = 20d,
                HeightRequest = 40d,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = (Color)this.GetStaticResource("TextColor1"),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 200d
            };
            Grid.SetRow(allButton, 3);
            allButton.SetBinding(Button.CommandProperty, new Binding("TousAccueilCommand"));
            allButton.Triggers.Add(CreateDataTrigger(
                typeof(Button),
                "IsFavorisSelected",
                new Setter { Property = Button.TextProperty, Value = "TOUS MES FAVORIS" }));
            allButton.Triggers.Add(CreateDataTrigger(
                typeof(Button),
                "IsNouveautesSelected",
                new Setter { Property = Button.TextProperty, Value = "TOUTES LES NOUVEAUTES" }));
            allButton.Triggers.Add(CreateDataTrigger(
                typeof(Button),
                "IsPromosSelected",
                new Setter { Property = Button.TextProperty, Value = "TOUTES LES PROMOTIONS" }));
            mainGrid.Children.Add(allButton);

            this.Content = mainGrid;
        }

        private SvgCachedImage CreateArrow(int column, string isVisiblePath, IValueConverter replaceFillColorConverter)
        {
            // The column decides the side: the next arrow reuses this image, rotated 180 degrees.
            var arrow = new SvgCachedImage { Margin = new Thickness(5d) };
            Grid.SetColumn(arrow, column);
            arrow.SetBinding(VisualElement.IsVisibleProperty, new Binding(isVisiblePath));
            // The path "." sends the FillColor3 resource value itself through the converter, which
            // recolours the SVG fill.
            arrow.SetBinding(
                SvgCachedImage.ReplaceStringMapProperty,
                new Binding(".", converter: replaceFillColorConverter, source: this.GetStaticResource("FillColor3")));
            arrow.SetValue(
                FFImageLoading.Forms.CachedImage.SourceProperty,
                new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString(ArrowResource));
            return arrow;
        }

        /// <summary>
        /// The button is transparent and shares a column with a label or arrow, so a tap runs the
        /// bound command while the view beneath stays visible.
        /// </summary>
        private static Button CreateOverlayButton(int column, string commandPath, string text)
        {
            var button = new Button
            {
                BackgroundColor = Color.Transparent,
                Text = text,
                TextColor = Color.Transparent
            };
            Grid.SetColumn(button, column);
            button.SetBinding(Button.CommandProperty, new Binding(commandPath));
            return button;
        }

        private Label CreateTabLabel(int column, string text, string selectedPath)
        {
            var label = new Label
            {
                BackgroundColor = (Color)this.GetStaticResource("BackgroundColor4"),
                FontFamily = (string)this.GetStaticResource("Font-BebasNeue-Bold"),
                FontSize = 16d,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 2,
                Text = text,
                TextColor = (Color)this.GetStaticResource("TextColor1"),
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(label, column);
            // While selectedPath is true, the tab switches to TextColor4 on a transparent
            // background. Otherwise it keeps BackgroundColor4.
            label.Triggers.Add(CreateDataTrigger(
                typeof(Label),
                selectedPath,
                new Setter { Property = Label.TextColorProperty, Value = this.GetStaticResource("TextColor4") },
                new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent }));
            return label;
        }

        private static DataTrigger CreateDataTrigger(Type targetType, string path, params Setter[] setters)
        {
            // Fires only when the bound value equals true, and its setters are undone once it no
            // longer does.
            var trigger = new DataTrigger(targetType) { Binding = new Binding(path), Value = true };
            foreach (var setter in setters)
            {
                trigger.Setters.Add(setter);
            }

            return trigger;
        }

        private static MultiTrigger CreateVisibleWhenTrigger(string firstPath, string secondPath)
        {
            // Both paths must be true. The carousel grids start hidden, so each shows only when
            // IsFull is true and its tab is selected.
            var trigger = new MultiTrigger(typeof(Grid));
            trigger.Conditions.Add(new BindingCondition { Binding = new Binding(firstPath), Value = true });
            trigger.Conditions.Add(new BindingCondition { Binding = new Binding(secondPath), Value = true });
            trigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            return trigger;
        }

        private object GetStaticResource(string key)
        {
            // The view's own dictionary, which holds the converters, is searched before the
            // application's.
            if (this.Resources != null && this.Resources.TryGetValue(key, out object value))
            {
                return value;
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            // A missing key throws here instead of producing a null that the callers' casts would
            // hit.
            throw new KeyNotFoundException($"Resource '{key}' not found.");
        }
    }
}
