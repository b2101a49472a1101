/*
 * Sets up the home screen: it loads its XAML layout, marks it with template id 1, and binds it to
 * a new HomeViewModel that is given this view's Navigation.
 */
using CocktailApp.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeView : CustomContentView
    {
        public HomeView()
        {
            InitializeComponent();
            TemplateId = 1;
            BindingContext = new HomeViewModel(Navigation);

        }
    }
}
