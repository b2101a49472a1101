using System.Collections.Generic;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace CocktailApp.Views {
	public partial class CatalogueView : global::CocktailApp.Views.CustomContentView {
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private void InitializeComponent() {
			if (ResourceLoader.CanProvideContentFor (new ResourceLoader.ResourceLoadingQuery { AssemblyName = typeof (global::CocktailApp.Views.CatalogueView).GetTypeInfo ().Assembly.GetName (), ResourcePath = "Views/CatalogueView.xaml", Instance = this})) {
				__InitComponentRuntime ();
				return;
			}
			if (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null && global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider (GetType ()) != null) {
				__InitComponentRuntime ();
				return;
			}
			var booleanNegationConverter4 = new global::CocktailApp.Converters.BooleanNegationConverter();
			var fFImageLoadingReplaceFillColorConverter6 = new global::CocktailApp.Converters.FFImageLoadingReplaceFillColorConverter();
			var __resourcesCatalogueView = new global::Xamarin.Forms.ResourceDictionary();
			var grid = new global::Xamarin.Forms.Grid();
			var alternatingRowListView1 = new global::CocktailApp.CustomControls.AlternatingRowListView(ListViewCachingStrategy.RecycleElement);

			var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
			NameScope.SetNameScope(this, nameScope);
			nameScope.RegisterName("CatalogueViewName", this);
			if (StyleId == null)
				StyleId = "CatalogueViewName";
			nameScope.RegisterName("ListviewCatalogue", alternatingRowListView1);
			if (alternatingRowListView1.StyleId == null)
				alternatingRowListView1.StyleId = "ListviewCatalogue";
			CatalogueViewName = this;
			ListviewCatalogue = alternatingRowListView1;

			Resources = __resourcesCatalogueView;
			__resourcesCatalogueView.Add ("BooleanNegationConverter", booleanNegationConverter4);
			__resourcesCatalogueView.Add ("FFImageLoadingReplaceFillColorConverter", fFImageLoadingReplaceFillColorConverter6);
			SetBinding(global::CocktailApp.Views.CustomContentView.TitleProperty, new Binding("ViewTitle"));
			Resources = __resourcesCatalogueView;

			grid.RowSpacing = 0d;
			var rowDefinition1 = new global::Xamarin.Forms.RowDefinition {Height = (GridLength)new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("27")};
			grid.RowDefinitions.Add(rowDefinition1);
			var rowDefinition2 = new global::Xamarin.Forms.RowDefinition {Height = (GridLength)new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*")};
			grid.RowDefinitions.Add(rowDefinition2);

			var nullLabel1 = new global::Xamarin.Forms.Label();
			Grid.SetRow(nullLabel1, 0);
			nullLabel1.FontFamily = (string)FindStaticResource("Font-BebasNeue-Book");
			nullLabel1.FontSize = 24d;
			nullLabel1.HorizontalOptions = LayoutOptions.FillAndExpand;
			nullLabel1.HorizontalTextAlignment = TextAlignment.Center;
			nullLabel1.SetBinding(Label.TextProperty, new Binding("ViewTitle"));
			nullLabel1.TextColor = (Color)FindStaticResource("TextColor5");
			nullLabel1.VerticalOptions = LayoutOptions.FillAndExpand;
			grid.Children.Add (nullLabel1);

			var activityIndicator2 = new global::Xamarin.Forms.ActivityIndicator();
			Grid.SetRow(activityIndicator2, 1);
			activityIndicator2.HorizontalOptions = LayoutOptions.Center;
			activityIndicator2.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsLoading"));
			activityIndicator2.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoading"));
			activityIndicator2.VerticalOptions = LayoutOptions.Center;
			activityIndicator2.Color = (Color)FindStaticResource("TextColor5");
			grid.Children.Add (activityIndicator2);

			var nullLabel4 = new global::Xamarin.Forms.Label();
			Grid.SetRow(nullLabel4, 1);
			nullLabel4.FontFamily = (string)FindStaticResource("Font-BebasNeue-Regular");
			nullLabel4.FontSize = 22d;
			nullLabel4.HorizontalOptions = LayoutOptions.FillAndExpand;
			nullLabel4.HorizontalTextAlignment = TextAlignment.Center;
			nullLabel4.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsEmpty"));
			nullLabel4.Text = "PAS DE PRODUITS";
			nullLabel4.TextColor = (Color)FindStaticResource("TextColor3");
			nullLabel4.VerticalOptions = LayoutOptions.FillAndExpand;
			nullLabel4.VerticalTextAlignment = TextAlignment.Center;
			grid.Children.Add (nullLabel4);

			Grid.SetRow(alternatingRowListView1, 1);
			alternatingRowListView1.GroupDisplayBinding = new Binding("Key");
			alternatingRowListView1.SetValue(Xamarin.Forms.ListView.HasUnevenRowsProperty, true);
			alternatingRowListView1.SetBinding(Xamarin.Forms.ListView.HeaderProperty, new Binding("."));
			alternatingRowListView1.SetValue(Xamarin.Forms.ListView.IsGroupingEnabledProperty, true);
			alternatingRowListView1.SetValue(Xamarin.Forms.ListView.IsPullToRefreshEnabledProperty, false);
			alternatingRowListView1.SetBinding(Xamarin.Forms.VisualElement.IsVisibleProperty, new Binding("IsFull"));
			alternatingRowListView1.SetBinding(global::CocktailApp.CustomControls.AlternatingRowListView.ItemsSourceProperty, new Binding("GroupedArticles"));
			alternatingRowListView1.SetBinding(global::CocktailApp.CustomControls.AlternatingRowListView.LoadMoreCommandProperty, new Binding("LoadMoreCommand"));
			alternatingRowListView1.SetBinding(Xamarin.Forms.ListView.SelectedItemProperty, new Binding("ArticleSelected", BindingMode.TwoWay));
			alternatingRowListView1.SetValue(Xamarin.Forms.ListView.SelectionModeProperty, Xamarin.Forms.ListViewSelectionMode.Single);
			alternatingRowListView1.SeparatorColor = (Color)FindStaticResource("BorderColor5");
			alternatingRowListView1.SetValue(Xamarin.Forms.ListView.SeparatorVisibilityProperty, Xamarin.Forms.SeparatorVisibility.Default);

			var headerTemplateLoader = new HeaderTemplateLoader();
			var dataTemplate1 = new global::Xamarin.Forms.DataTemplate(headerTemplateLoader.LoadDataTemplate);
			headerTemplateLoader.parentValues = new object[] { dataTemplate1, alternatingRowListView1, grid, this };
			headerTemplateLoader.root = this;
			alternatingRowListView1.SetValue(Xamarin.Forms.ListView.HeaderTemplateProperty, dataTemplate1);

			var groupHeaderTemplateLoader = new GroupHeaderTemplateLoader();
			var dataTemplate2 = new global::Xamarin.Forms.DataTemplate(groupHeaderTemplateLoader.LoadDataTemplate);
			groupHeaderTemplateLoader.parentValues = new object[] { dataTemplate2, alternatingRowListView1, grid, this };
			groupHeaderTemplateLoader.root = this;
			alternatingRowListView1.SetValue(Xamarin.Forms.ListView.GroupHeaderTemplateProperty, dataTemplate2);

			var articleTemplateLoader = new ArticleTemplateLoader();
			var dataTemplate3 = new global::Xamarin.Forms.DataTemplate(articleTemplateLoader.LoadDataTemplate);
			articleTemplateLoader.parentValues = new object[] { dataTemplate3, alternatingRowListView1, grid, this };
			articleTemplateLoader.root = this;
			alternatingRowListView1.SetValue(Xamarin.Forms.ItemsView<Xamarin.Forms.Cell>.ItemTemplateProperty, dataTemplate3);

			grid.Children.Add (alternatingRowListView1);
			Content = grid;
		}

		private object FindStaticResource(string key) {
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			throw new KeyNotFoundException($"StaticResource not found for key {key}");
		}
	}
}
