/*
 * Builds in code a highlighted-item template: an SVG picture with a transparent tap button laid
 * over it, and a caption below, all bound to the item's data context. Colours, fonts and a
 * converter come from FindStaticResource, which searches this view, then its parents, then the
 * application. The template is wrapped in a ContentView and returned as a plain object.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CocktailApp.CustomControls;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;

namespace CocktailApp.Views
{
	public partial class CatalogueView : CustomContentView
	{
		private object LoadMiseEnAvantTemplate()
		{
			Grid grid = new Grid
			{
				ColumnSpacing = 0d,
				RowSpacing = 0d
			};

			// When the bound IsMisEnAvant equals "False", the grid's height request drops to 0,
			// collapsing the whole template.
			DataTrigger hideWhenNotMisEnAvant = new DataTrigger(typeof(Grid))
			{
				Binding = new Binding("IsMisEnAvant"),
				Value = "False"
			};
			hideWhenNotMisEnAvant.Setters.Add(new Setter
			{
				Property = VisualElement.HeightRequestProperty,
				Value = 0d
			});
			grid.Triggers.Add(hideWhenNotMisEnAvant);

			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

			SvgCachedImage picture = new SvgCachedImage
			{
				Margin = new Thickness(4d),
				Aspect = Aspect.AspectFit,
				HeightRequest = 150d
			};
			Grid.SetRow(picture, 0);
			Grid.SetColumn(picture, 0);
			// Path "." with an explicit source binds to the FillColor3 resource itself, so the
			// converter receives that colour to build the SVG replace map.
			picture.SetBinding(SvgCachedImage.ReplaceStringMapProperty, new Binding(
				".",
				converter: (IValueConverter)FindStaticResource("FFImageLoadingReplaceFillColorConverter"),
				source: FindStaticResource("FillColor3")));
			picture.SetBinding(CachedImage.SourceProperty, new Binding("MiseEnAvant.PictureStream"));
			grid.Children.Add(picture);

			// Sharing row 0 and column 0 with the picture, the transparent button covers the image
			// and runs the bound command on tap.
			Button button = new Button
			{
				BackgroundColor = Color.Transparent,
				Text = "MiseEnAvant",
				TextColor = Color.Transparent
			};
			Grid.SetRow(button, 0);
			Grid.SetColumn(button, 0);
			button.SetBinding(Button.CommandProperty, new Binding("MiseEnAvantCommand"));
			grid.Children.Add(button);

			Label label = new Label();
			Grid.SetRow(label, 1);
			Grid.SetColumn(label, 0);
			label.FontFamily = (string)FindStaticResource("Font-RobotoCondensed-Regular");
			label.FontSize = 14d;
			label.HorizontalOptions = LayoutOptions.FillAndExpand;
			label.HorizontalTextAlignment = TextAlignment.Center;
			label.LineBreakMode = LineBreakMode.WordWrap;
			label.SetBinding(Label.TextProperty, new Binding("MiseEnAvant.Libelle"));
			label.TextColor = (Color)FindStaticResource("TextColor3");
			label.VerticalOptions = LayoutOptions.FillAndExpand;
			label.VerticalTextAlignment = TextAlignment.Start;
			grid.Children.Add(label);

			return new ContentView
			{
				Content = grid
			};
		}

		private object FindStaticResource(string key)
		{
			// If this view has no parent yet, only its own and application resources can match.
			for (Element element = this; element != null; element = element.Parent)
			{
				if (element is VisualElement visualElement
					&& visualElement.Resources != null
					&& visualElement.Resources.TryGetValue(key, out object value))
				{
					return value;
				}
			}

			if (Application.Current?.Resources != null
				&& Application.Current.Resources.TryGetValue(key, out object applicationValue))
			{
				return applicationValue;
			}

			// A missing key fails loudly here, not with a null return.
			throw new ArgumentException($"No resource found for key {key}");
		}
	}
}
