/*
 * Shows an article through a compiled XAML view bound to a view model built from the given code
 * and this view's navigation.
 */
namespace CocktailApp.Views
{
	using ViewModels;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ArticleView : CustomContentView
	{
		public ArticleView(int code)
		{
			InitializeComponent();
			this.TemplateId = 2;
			BindingContext = new ArticleViewModel(Navigation, code);
		}
	}
}
