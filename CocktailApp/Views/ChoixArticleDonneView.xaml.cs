/*
 * Shows a list of articles to choose from, bound to a view model built from the given articles,
 * current selection and title. Vertical swipes on the list are turned into "LOADTEMPLATE" messages
 * sent through MessagingCenter.
 */
using CocktailApp.CustomControls;
using CocktailApp.Messages;
using CocktailApp.ViewModels;
using CocktailApp.ViewModelWrappers;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChoixArticleDonneView : CustomContentView
    {
        public ChoixArticleDonneView(IEnumerable<ArticleViewModelWrapper> articles, ArticleViewModelWrapper articleSelected, string titre)
        {
            InitializeComponent();

            // An up swipe requests template 2, which is the same value as this view's own
            // TemplateId.
            TemplateId = 2;

            this.ListviewArticle.OnSwipe += ListviewArticle_OnSwipe;

            // The view model gets this view's Navigation together with the constructor arguments,
            // and the XAML bindings read from it.
            this.BindingContext = new ChoixArticleDonneViewModel(Navigation, articles, articleSelected, titre);
        }

        private void ListviewArticle_OnSwipe(object sender, Swipe swipe, double YPosition, double LastTop)
        {
            // A down swipe sends 3 and an up swipe sends 2; any other Swipe value sends no
            // message.
            if (swipe == Swipe.DownSwipe)
            {
                MessagingCenter.Send(new NavigationMessage(), "LOADTEMPLATE", 3);
            }
            else if (swipe == Swipe.UpSwipe)
            {
                MessagingCenter.Send(new NavigationMessage(), "LOADTEMPLATE", 2);
            }
        }
    }
}
