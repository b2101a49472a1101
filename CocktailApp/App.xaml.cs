/*
 * Starts the Xamarin.Forms application. The constructor loads the compiled XAML resources, then
 * copies theme colours into application resources, then shows MainPage with the link that opened
 * the app. ChargerTheme is public, so it can be called again to rebuild the colour resources from
 * the current user's theme.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.Interfaces;
using CocktailApp.Pages;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        // data : le lien (cocktailapp://...) qui a ouvert l'application, ou null
        public App(string data)
        {
            this.InitializeComponent();
            // Colours are loaded before MainPage is created so that the page and its children find
            // the colour keys in Resources when they are built.
            this.ChargerTheme();
            this.MainPage = new MainPage(data);
        }

        // Couleurs du thème de l'utilisateur une fois synchronisé, sinon du thème par défaut.
        public void ChargerTheme()
        {
            AppEnvironment appEnvironment = AppEnvironment.Instance;
            ITheme defaut = appEnvironment.GetDefaultTheme();
            ITheme theme = appEnvironment.Utilisateur == null ? null : ThemeBusinessModel.Get(appEnvironment.GetProfileDatabaseFile(), appEnvironment.Utilisateur.CodeTheme);

            // Every ITheme property whose name contains "Color" becomes a resource keyed by that
            // property name. Its string value is read as a hex colour.
            foreach (PropertyInfo couleur in typeof(ITheme).GetProperties().Where(item => item.Name.Contains("Color")))
            {
                string valeur = theme == null ? null : (string)couleur.GetValue(theme);
                // The fallback is made per colour: an empty or null user value takes the default
                // theme's value, so a partly filled theme still yields every key. With no user or
                // no stored theme, all colours come from the default.
                this.Resources[couleur.Name] = Color.FromHex(string.IsNullOrEmpty(valeur) ? (string)couleur.GetValue(defaut) : valeur);
            }
        }
    }
}
