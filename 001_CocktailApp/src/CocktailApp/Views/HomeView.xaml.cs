using CocktailApp.Common.Localization;
using CocktailApp.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static CocktailApp.Common.Enum.Commonenum;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeView : CustomContentView
    {
        public HomeView()
        {
            InitializeComponent();
            TemplateId = (int)Template.Home;
            BindingContext = new HomeViewModel(Navigation);

        }
    }
}
