/*
 * Builds the item template for a list of table transfers. Each item becomes a ViewCell holding a
 * two-row, two-column grid whose four labels bind to the item's table name, status text, and start
 * and end times. Fonts and colours come from application-wide resources, read each time a cell is
 * created.
 */
using CocktailApp.Common;
using CocktailApp.CustomControls;
using CocktailApp.Model;
using SimpleInjector;
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    public partial class TransfertView : CustomContentView
    {
		public DataTemplate LoadDataTemplate()
		{
			// The factory lambda runs for each cell the list creates, so every cell gets its own
			// grid and labels. The bindings resolve against that cell's BindingContext, which is
			// the list item.
			return new DataTemplate(() =>
            {
                Grid grid = new Grid()
                {
                    ColumnSpacing = 0,
					RowSpacing = 0,
					BackgroundColor = (Color)Application.Current.Resources["BackgroundColor1"],
					Padding = new Thickness(5, 0, 0, 0),
				};

				// The top row has a fixed height of 16 units and the bottom row 14, sized for the
				// 14- and 12-point labels placed in them.
				grid.RowDefinitions.Add(new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("16") });
				grid.RowDefinitions.Add(new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("14") });
				// Two star-sized columns split the width equally between the left and right
				// labels.
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") });

				Label tableLabel = new Label { FontFamily = (string)Application.Current.Resources["Font-BebasNeue-Bold"], FontSize = Convert.ToDouble("14", CultureInfo.InvariantCulture), TextColor = (Color)Application.Current.Resources["TextColor3"] };
				tableLabel.SetBinding(Label.TextProperty, "TableNom");
				// Children.Add takes the column first, then the row, so the table name goes
				// top-left.
				grid.Children.Add(tableLabel, 0, 0);

				Label statutLabel = new Label { FontFamily = (string)Application.Current.Resources["Font-BebasNeue-Regular"], FontSize = Convert.ToDouble("12", CultureInfo.InvariantCulture), TextColor = (Color)Application.Current.Resources["TextColor3"] };
				statutLabel.SetBinding(Label.TextProperty, "StatutText");
				grid.Children.Add(statutLabel, 1, 0);

				Label startedLabel = new Label { FontFamily = (string)Application.Current.Resources["Font-BebasNeue-Book"], FontSize = Convert.ToDouble("12", CultureInfo.InvariantCulture), TextColor = (Color)Application.Current.Resources["TextColor3"] };
				// This format shows day, month and four-digit year, then 24-hour time.
				startedLabel.SetBinding(Label.TextProperty, new Binding("StartedDatetime", stringFormat: "{0:dd/MM/yyyy HH:mm}"));
				grid.Children.Add(startedLabel, 0, 1);

				Label endedLabel = new Label { FontFamily = (string)Application.Current.Resources["Font-BebasNeue-Book"], FontSize = Convert.ToDouble("12", CultureInfo.InvariantCulture), TextColor = (Color)Application.Current.Resources["TextColor3"] };
				endedLabel.SetBinding(Label.TextProperty, new Binding("EndedDatetime", stringFormat: "{0:dd/MM/yyyy HH:mm}"));
				grid.Children.Add(endedLabel, 1, 1);

				// The grid is wrapped in a ViewCell so the template can serve as a list cell.
				return new ViewCell() { View = grid };
            });
		}
	}
}
