/*
 * Builds the profile carousel's item layout in code and wires it to a ProfilViewModel. The
 * constructor gives the carousel CreateProfilCell as its template factory, then sets the view
 * model that every cell reaches through the carousel. Inside a cell, ServerName, PictureStream,
 * Email and ModeDemo bind to the item itself. Commands, the password text and arrow visibility
 * bind through CarouselViewProfil's BindingContext, so all cells share them. The helper methods
 * resolve resources, load embedded SVGs and build the bindings that recur.
 */
using CocktailApp.Behaviors;
using CocktailApp.CustomControls;
using CocktailApp.ViewModels;
using FFImageLoading.Svg.Forms;
using FFImageLoading.Transformations;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfilView : CustomContentView
    {
        public ProfilView()
        {
            InitializeComponent();
            // The factory runs for each cell the carousel creates, so every cell gets its own set
            // of controls.
            CarouselViewProfil.ItemTemplate = new DataTemplate(CreateProfilCell);
            // Cells reach this view model through paths starting with "BindingContext." on
            // CarouselViewProfil, which resolve here as long as the carousel inherits this context
            // and is not given one of its own.
            BindingContext = new ProfilViewModel(Navigation);
        }

        /// <summary>
        /// The view's own ResourceDictionary is searched first, then the application's; the
        /// application indexer throws KeyNotFoundException when neither has the key, and callers'
        /// casts throw if the stored type differs.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value;
            return Application.Current.Resources[key];
        }

        private static ImageSource LoadSvgSource(string source)
        {
            return (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString(source);
        }

        /// <summary>
        /// Binds to the resource object itself (path ".") and passes it through the converter named
        /// FFImageLoadingReplaceFillColorConverter; callers target ReplaceStringMapProperty, so the
        /// converted value recolors the SVG with that resource's color.
        /// </summary>
        private Binding FillColorBinding(string colorKey)
        {
            return new Binding(".",
                converter: (IValueConverter)FindStaticResource("FFImageLoadingReplaceFillColorConverter"),
                source: FindStaticResource(colorKey));
        }

        /// <summary>
        /// The source is the carousel, not the cell's item, because inside the template the cell's
        /// BindingContext is the profile item and the view model is only reachable through the
        /// carousel.
        /// </summary>
        private Binding CarouselBinding(string path, BindingMode mode = BindingMode.Default)
        {
            return new Binding(path, mode, source: CarouselViewProfil);
        }

        /// <summary>
        /// The span is set only when it is above 1, because 1 is already the default; column span
        /// is never set, so each child fills a single column.
        /// </summary>
        private static void AddToGrid(Grid grid, View view, int row, int column, int rowSpan = 1)
        {
            Grid.SetRow(view, row);
            if (rowSpan > 1)
                Grid.SetRowSpan(view, rowSpan);
            Grid.SetColumn(view, column);
            grid.Children.Add(view);
        }

        private ViewCell CreateProfilCell()
        {
            var grid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            // Row heights total 46 + 140 + 40 + 40 + 45 = 311 units; the outer columns take 50
            // each, so the star column gets the remaining width minus 100.
            grid.RowDefinitions.Add(new RowDefinition { Height = 46 });
            grid.RowDefinitions.Add(new RowDefinition { Height = 140 });
            grid.RowDefinitions.Add(new RowDefinition { Height = 40 });
            grid.RowDefinitions.Add(new RowDefinition { Height = 40 });
            grid.RowDefinitions.Add(new RowDefinition { Height = 45 });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 50 });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 50 });

            var serverNameLabel = new Label
            {
                FontFamily = (string)FindStaticResource("Font-BebasNeue-Regular"),
                FontSize = 24,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = (Color)FindStaticResource("TextColor3"),
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            serverNameLabel.SetBinding(Label.TextProperty, "ServerName");
            AddToGrid(grid, serverNameLabel, 0, 1);

            var trashImage = new SvgCachedImage
            {
                Margin = new Thickness(8),
                Source = LoadSvgSource("resource://CocktailApp.Resources.poubelle.svg")
            };
            trashImage.SetBinding(SvgCachedImage.ReplaceStringMapProperty, FillColorBinding("FillColor4"));

            var trashCircle = new CircleView
            {
                FillColor = (Color)FindStaticResource("BackgroundColor7"),
                HeightRequest = 42,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 42,
                Content = trashImage
            };
            // Uses the same ModeDemo binding and converter as trashButton, so the icon and its tap
            // target appear and disappear together.
            trashCircle.SetBinding(VisualElement.IsVisibleProperty, new Binding("ModeDemo",
                converter: (IValueConverter)FindStaticResource("BooleanNegationConverter")));
            AddToGrid(grid, trashCircle, 0, 2);

            // This transparent button shares row 0, column 2 with trashCircle and is added after
            // it, so it sits on top and takes the taps; its Text is hidden by the transparent
            // TextColor.
            var trashButton = new Button
            {
                BackgroundColor = Color.Transparent,
                Text = "Poubelle",
                TextColor = Color.Transparent
            };
            trashButton.SetBinding(Button.CommandProperty, CarouselBinding("BindingContext.PoubelleCommand"));
            // "." passes the cell's profile item to PoubelleCommand, which tells the shared
            // command which profile was tapped.
            trashButton.SetBinding(Button.CommandParameterProperty, ".");
            trashButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("ModeDemo",
                converter: (IValueConverter)FindStaticResource("BooleanNegationConverter")));
            AddToGrid(grid, trashButton, 0, 2);

            var pictureImage = new SvgCachedImage
            {
                HeightRequest = 80,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 261
            };
            pictureImage.SetBinding(SvgCachedImage.SourceProperty, "PictureStream");
            AddToGrid(grid, pictureImage, 1, 1);

            var emailEntry = new RoundedEntry
            {
                Margin = new Thickness(2),
                FillColor = (Color)FindStaticResource("BackgroundColor16"),
                FontFamily = (string)FindStaticResource("Font-RobotoCondensed-Light"),
                FontSize = 16,
                HeightRequest = 37,
                IsReadOnly = true,
                TextColor = (Color)FindStaticResource("TextColor2"),
                VerticalOptions = LayoutOptions.Center
            };
            emailEntry.SetBinding(Entry.TextProperty, "Email");
            AddToGrid(grid, emailEntry, 2, 1);

            var passwordEntry = new RoundedEntry
            {
                Margin = new Thickness(2),
                FillColor = (Color)FindStaticResource("BackgroundColor1"),
                FontFamily = (string)FindStaticResource("Font-RobotoCondensed-Light"),
                FontSize = 16,
                HeightRequest = 37,
                IsPassword = true,
                Placeholder = "MOT DE PASSE",
                ReturnType = ReturnType.Done,
                TextColor = (Color)FindStaticResource("TextColor2"),
                VerticalOptions = LayoutOptions.Center
            };
            // TwoWay binding to one view-model property means every cell edits and shows the same
            // password value.
            passwordEntry.SetBinding(Entry.TextProperty, CarouselBinding("BindingContext.PasswordChoosen", BindingMode.TwoWay));
            // Set up to run PasswordCompletedCommand, with the cell's item as parameter, when the
            // Entry raises Completed (the Done return key).
            var passwordCompletedBehavior = new EventToCommandBehavior();
            passwordCompletedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, CarouselBinding("BindingContext.PasswordCompletedCommand"));
            passwordCompletedBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, ".");
            passwordCompletedBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "Completed");
            passwordEntry.Behaviors.Add(passwordCompletedBehavior);
            AddToGrid(grid, passwordEntry, 3, 1);

            var connectButton = new Button
            {
                BackgroundColor = (Color)FindStaticResource("BackgroundColor26"),
                FontFamily = (string)FindStaticResource("Font-BebasNeue-Regular"),
                FontSize = 20,
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.Center,
                Text = "CONNEXION",
                TextColor = (Color)FindStaticResource("TextColor1"),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 200
            };
            // Same command and parameter as the password behavior, so pressing Done and tapping
            // CONNEXION both run the same login path for this profile.
            connectButton.SetBinding(Button.CommandProperty, CarouselBinding("BindingContext.PasswordCompletedCommand"));
            connectButton.SetBinding(Button.CommandParameterProperty, ".");
            AddToGrid(grid, connectButton, 4, 1);

            var previousArrow = new SvgCachedImage
            {
                Margin = new Thickness(5),
                HeightRequest = 50,
                HorizontalOptions = LayoutOptions.Center,
                Source = LoadSvgSource("resource://CocktailApp.Resources.fleche1.svg"),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50
            };
            previousArrow.SetBinding(VisualElement.IsVisibleProperty, CarouselBinding("BindingContext.ProfilPrecedentIsVisible"));
            previousArrow.SetBinding(SvgCachedImage.ReplaceStringMapProperty, FillColorBinding("FillColor3"));
            // Spanning all five rows centers the arrow over the full 311-unit height of column 0.
            AddToGrid(grid, previousArrow, 0, 0, 5);

            var previousButton = new Button
            {
                BackgroundColor = Color.Transparent,
                Text = "ProfilPrecedent",
                TextColor = Color.Transparent
            };
            // No CommandParameter is bound, so ProfilPrecedentCommand receives null; the button
            // covers only row 1 (140 units), so only the middle part of the arrow column responds
            // to taps.
            previousButton.SetBinding(Button.CommandProperty, CarouselBinding("BindingContext.ProfilPrecedentCommand"));
            AddToGrid(grid, previousButton, 1, 0);

            var nextArrow = new SvgCachedImage
            {
                Margin = new Thickness(5),
                HeightRequest = 50,
                HorizontalOptions = LayoutOptions.Center,
                Source = LoadSvgSource("resource://CocktailApp.Resources.fleche1.svg"),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50
            };
            nextArrow.SetBinding(VisualElement.IsVisibleProperty, CarouselBinding("BindingContext.ProfilSuivantIsVisible"));
            nextArrow.SetBinding(SvgCachedImage.ReplaceStringMapProperty, FillColorBinding("FillColor3"));
            // Reuses the previous arrow's SVG, turned 180 degrees so it points the other way.
            nextArrow.Transformations.Add(new RotateTransformation { Degrees = 180 });
            // Shares row 0 of column 2 with the trash circle and button; being added later, it is
            // drawn above them.
            AddToGrid(grid, nextArrow, 0, 2, 5);

            var nextButton = new Button
            {
                BackgroundColor = Color.Transparent,
                Text = "ProfilSuivant",
                TextColor = Color.Transparent
            };
            nextButton.SetBinding(Button.CommandProperty, CarouselBinding("BindingContext.ProfilSuivantCommand"));
            // Like previousButton, it covers only row 1 and passes no parameter.
            AddToGrid(grid, nextButton, 1, 2);

            return new ViewCell { View = grid };
        }
    }
}
