/*
 * Builds in code the list cell for one item of ListviewPanier: a 78-point grid whose left column
 * holds the picture with badge and separator overlays, and whose right columns hold names, a price
 * caption, the price and the quantity. Item values come from bindings on the cell's own binding
 * context. Tariff visibility and the HT/TTC choice are read from ListviewPanier's binding context
 * through triggers. Fonts, colors and the fill-color converter are looked up by key, first in this
 * view's resources and then in the application's, so every key used must exist in one of the two.
 */
using CocktailApp.Common;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
	public partial class CommandeView : CustomContentView
	{
		/// <summary>
		/// These are resource keys, not font or converter names; each one goes through
		/// FindResource, so a key missing from both dictionaries fails at the application
		/// dictionary indexer.
		/// </summary>
		private const string FontRegular = "Font-BebasNeue-Regular";
		private const string FontBold = "Font-BebasNeue-Bold";
		private const string ReplaceFillColorConverter = "FFImageLoadingReplaceFillColorConverter";

		/// <summary>
		/// The row heights 24+16+16+22 add up to the 78 requested for the grid. Column 0 is fixed
		/// at 68 and the rest is split 1.2 to 1: for a 300-wide cell that leaves 232, giving about
		/// 126.5 and 105.5.
		/// </summary>
		private ViewCell CreateLignePanierCell()
		{
			var grille = new Grid { ColumnSpacing = 0, HeightRequest = 78, RowSpacing = 0 };
			grille.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(68) });
			grille.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.2, GridUnitType.Star) });
			grille.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			grille.RowDefinitions.Add(new RowDefinition { Height = new GridLength(24) });
			grille.RowDefinitions.Add(new RowDefinition { Height = new GridLength(16) });
			grille.RowDefinitions.Add(new RowDefinition { Height = new GridLength(16) });
			grille.RowDefinitions.Add(new RowDefinition { Height = new GridLength(22) });

			var image = new SvgCachedImage { Margin = new Thickness(4), Aspect = Aspect.AspectFit, HeightRequest = 68 };
			image.SetBinding(SvgCachedImage.ReplaceStringMapProperty, CreateFillColorBinding("FillColor3"));
			image.SetBinding(CachedImage.SourceProperty, "Article.PictureStream");
			// The picture spans all four rows of column 0, and the badge and border layers below
			// reuse that same cell.
			PlaceInGrid(image, 0, 4, 0, 1);
			grille.Children.Add(image);

			var badges = new AbsoluteLayout { Padding = new Thickness(0) };
			// The badges layer is added after the picture, so it draws on top of it.
			PlaceInGrid(badges, 0, 4, 0, 1);

			var promo = new SvgCachedImage { Margin = new Thickness(5), HeightRequest = 25, IsVisible = false, Opacity = 0.75 };
			AbsoluteLayout.SetLayoutBounds(promo, new Rectangle(0, 0, 25, 25));
			// With PositionProportional, (0,0) puts the badge in the top-left corner, while its
			// 25×25 size stays absolute.
			AbsoluteLayout.SetLayoutFlags(promo, AbsoluteLayoutFlags.PositionProportional);
			promo.SetBinding(SvgCachedImage.ReplaceStringMapProperty, CreateFillColorBinding("BackgroundColor32"));
			promo.Source = CreateImageSource("resource://CocktailApp.Resources.promo.svg");
			// Both triggers set the same property, so either flag matching shows the badge; when
			// neither matches, the IsVisible = false default applies.
			promo.Triggers.Add(CreateDataTrigger(typeof(SvgCachedImage), new Binding("IsMisEnAvantPromotion"), "True", VisualElement.IsVisibleProperty, true));
			promo.Triggers.Add(CreateDataTrigger(typeof(SvgCachedImage), new Binding("IsMisEnAvantRemiseQuantitative"), "True", VisualElement.IsVisibleProperty, true));
			badges.Children.Add(promo);

			var nouveau = new SvgCachedImage { Margin = new Thickness(5), HeightRequest = 35, Opacity = 0.75 };
			AbsoluteLayout.SetLayoutBounds(nouveau, new Rectangle(1, 1, 35, 35));
			AbsoluteLayout.SetLayoutFlags(nouveau, AbsoluteLayoutFlags.PositionProportional);
			// Unlike the promo badge, this one binds visibility straight to the flag, and its
			// (1,1) bounds pin it to the bottom-right corner.
			nouveau.SetBinding(VisualElement.IsVisibleProperty, "Article.IsMisEnAvantArticle");
			nouveau.SetBinding(SvgCachedImage.ReplaceStringMapProperty, CreateFillColorBinding("BackgroundColor32"));
			nouveau.Source = CreateImageSource("resource://CocktailApp.Resources.new.svg");
			badges.Children.Add(nouveau);
			grille.Children.Add(badges);

			var bordure = new AbsoluteLayout();
			PlaceInGrid(bordure, 0, 4, 0, 1);
			var separateur = new BoxView { Color = (Color)FindResource("BorderColor14") };
			// With all flags proportional, this is a full-height strip 1% of the column wide,
			// placed against the right edge of column 0, so it divides the picture from the text.
			AbsoluteLayout.SetLayoutBounds(separateur, new Rectangle(1, 0, 0.01, 1));
			AbsoluteLayout.SetLayoutFlags(separateur, AbsoluteLayoutFlags.All);
			bordure.Children.Add(separateur);
			grille.Children.Add(bordure);

			var designation = new Label
			{
				FontFamily = (string)FindResource(FontRegular),
				FontSize = 18,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.Start,
				LineBreakMode = LineBreakMode.TailTruncation,
				TextColor = (Color)FindResource("TextColor3"),
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			designation.SetBinding(Label.TextProperty, "Article.DesignationAffichee");
			// The name sits in row 0 and spans columns 1 and 2.
			PlaceInGrid(designation, 0, 1, 1, 2);
			grille.Children.Add(designation);

			var designationComplementaire = new Label
			{
				FontFamily = (string)FindResource(FontBold),
				FontSize = 12,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.Start,
				LineBreakMode = LineBreakMode.TailTruncation,
				MaxLines = 2,
				TextColor = (Color)FindResource("TextColor3"),
				VerticalOptions = LayoutOptions.FillAndExpand,
				VerticalTextAlignment = TextAlignment.Start
			};
			designationComplementaire.SetBinding(Label.TextProperty, "Article.DesignationComplementaireAffichee");
			PlaceInGrid(designationComplementaire, 1, 2, 1, 1);
			grille.Children.Add(designationComplementaire);

			var libellePrix = new Label
			{
				Margin = new Thickness(0, 0, 4, 0),
				FontFamily = (string)FindResource(FontRegular),
				FontSize = 14,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.End,
				LineBreakMode = LineBreakMode.WordWrap,
				Text = "PRIX UNITAIRE HT",
				TextColor = (Color)FindResource("TextColor3"),
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			// The source is ListviewPanier because the cell's binding context is the item, which
			// carries no user or client. The caption hides when the value is "N".
			libellePrix.Triggers.Add(CreateDataTrigger(typeof(Label), new Binding("BindingContext.Utilisateur.AutorisationAffichageTarif", source: ListviewPanier), "N", VisualElement.IsVisibleProperty, false));
			// The caption reads HT unless HtTtc equals "T".
			libellePrix.Triggers.Add(CreateDataTrigger(typeof(Label), new Binding("BindingContext.Client.HtTtc", source: ListviewPanier), "T", Label.TextProperty, "PRIX UNITAIRE TTC"));
			PlaceInGrid(libellePrix, 1, 1, 2, 1);
			grille.Children.Add(libellePrix);

			var prix = new Grid();
			PlaceInGrid(prix, 2, 2, 2, 1);
			// This condition and the one on justificatif test the same value, so when PrixVenteHT
			// matches "0" the price is swapped for the reason label in the same cell.
			prix.Triggers.Add(CreateDataTrigger(typeof(Grid), new Binding("PrixVenteHT"), "0", VisualElement.IsVisibleProperty, false));
			prix.Triggers.Add(CreateDataTrigger(typeof(Grid), new Binding("BindingContext.Utilisateur.AutorisationAffichageTarif", source: ListviewPanier), "N", VisualElement.IsVisibleProperty, false));
			// Both labels share one cell and start hidden, and each shows only for its HtTtc code.
			// With any code other than "H" or "T", no price is shown.
			prix.Children.Add(CreatePrixLabel("PrixVenteHTEntier", "PrixVenteHTDecimal", "H"));
			prix.Children.Add(CreatePrixLabel("PrixVenteTTCEntier", "PrixVenteTTCDecimal", "T"));
			grille.Children.Add(prix);

			var justificatif = new Label
			{
				Margin = new Thickness(0, 0, 4, 0),
				FontFamily = (string)FindResource(FontBold),
				FontSize = 24,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.End,
				IsVisible = false,
				TextColor = (Color)FindResource("TextColor3"),
				VerticalOptions = LayoutOptions.FillAndExpand,
				VerticalTextAlignment = TextAlignment.Start
			};
			justificatif.SetBinding(Label.TextProperty, "JustificatifPrixZero.Libelle");
			justificatif.Triggers.Add(CreateDataTrigger(typeof(Label), new Binding("PrixVenteHT"), "0", VisualElement.IsVisibleProperty, true));
			PlaceInGrid(justificatif, 2, 2, 2, 1);
			grille.Children.Add(justificatif);

			var quantite = new Label
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.Start,
				LineBreakMode = LineBreakMode.TailTruncation,
				VerticalOptions = LayoutOptions.FillAndExpand,
				VerticalTextAlignment = TextAlignment.Center
			};
			var texteQuantite = new FormattedString();
			var espace = CreateSpan(16, "TextColor4");
			// These leading spaces indent the quantity from the column edge.
			espace.Text = "   ";
			texteQuantite.Spans.Add(espace);
			var valeurQuantite = CreateSpan(20, "TextColor3");
			valeurQuantite.SetBinding(Span.TextProperty, "Quantite");
			texteQuantite.Spans.Add(valeurQuantite);
			var unite = CreateSpan(16, "TextColor4");
			// The format prefixes the unit with three spaces, separating it from the number in the
			// previous span.
			unite.SetBinding(Span.TextProperty, new Binding("UniteArticle.Libelle", stringFormat: "   {0}"));
			texteQuantite.Spans.Add(unite);
			quantite.FormattedText = texteQuantite;
			PlaceInGrid(quantite, 3, 1, 1, 1);
			grille.Children.Add(quantite);

			return new ViewCell { View = grille };
		}

		/// <summary>
		/// Returns a price label that is hidden until the ListviewPanier client's HtTtc equals
		/// htTtc. It draws the whole part in a large font and the decimals in a smaller one.
		/// </summary>
		private Label CreatePrixLabel(string cheminEntier, string cheminDecimal, string htTtc)
		{
			var label = new Label
			{
				Margin = new Thickness(0, 0, 4, 0),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.End,
				IsVisible = false,
				VerticalOptions = LayoutOptions.FillAndExpand,
				VerticalTextAlignment = TextAlignment.Start
			};

			var texte = new FormattedString();
			var entier = CreateSpan(36, "TextColor3");
			// "{0:0}" prints the bound whole part with no decimals.
			entier.SetBinding(Span.TextProperty, new Binding(cheminEntier, BindingMode.OneWay, stringFormat: "{0:0}"));
			texte.Spans.Add(entier);
			var decimales = CreateSpan(24, "TextColor3");
			// The decimal part prints with three digits and a euro sign: bound values 12 and 0.5
			// give "12" then ".500 €", with the current culture's decimal separator.
			decimales.SetBinding(Span.TextProperty, new Binding(cheminDecimal, BindingMode.OneWay, stringFormat: "{0:.000} €"));
			texte.Spans.Add(decimales);
			label.FormattedText = texte;

			// A MultiTrigger with a single condition acts here as a data trigger that sets
			// IsVisible to true.
			var trigger = new MultiTrigger(typeof(Label));
			trigger.Conditions.Add(new BindingCondition
			{
				Binding = new Binding("BindingContext.Client.HtTtc", source: ListviewPanier),
				Value = htTtc
			});
			trigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
			label.Triggers.Add(trigger);

			return label;
		}

		private Span CreateSpan(double fontSize, string colorKey)
		{
			return new Span
			{
				FontFamily = (string)FindResource(FontBold),
				FontSize = fontSize,
				TextColor = (Color)FindResource(colorKey)
			};
		}

		private Binding CreateFillColorBinding(string colorKey)
		{
			// Path "." with the color resource as source hands the color itself to the converter,
			// whose result feeds ReplaceStringMap to recolor the SVG.
			return new Binding(".", converter: (IValueConverter)FindResource(ReplaceFillColorConverter), source: FindResource(colorKey));
		}

		private static ImageSource CreateImageSource(string source)
		{
			return (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString(source);
		}

		private static DataTrigger CreateDataTrigger(Type targetType, BindingBase binding, object value, BindableProperty property, object propertyValue)
		{
			var trigger = new DataTrigger(targetType) { Binding = binding, Value = value };
			trigger.Setters.Add(new Setter { Property = property, Value = propertyValue });
			return trigger;
		}

		/// <summary>
		/// A row or column span of 1 or less is not written, so the span keeps the Grid default of
		/// 1.
		/// </summary>
		private static void PlaceInGrid(BindableObject view, int row, int rowSpan, int column, int columnSpan)
		{
			Grid.SetRow(view, row);
			Grid.SetColumn(view, column);
			if (rowSpan > 1)
				Grid.SetRowSpan(view, rowSpan);
			if (columnSpan > 1)
				Grid.SetColumnSpan(view, columnSpan);
		}

		private object FindResource(string key)
		{
			// The view's own dictionary wins over the application's. When the view has no
			// dictionary, or the key is absent from it, lookup falls back to Application.Current.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			return Application.Current.Resources[key];
		}
	}
}
