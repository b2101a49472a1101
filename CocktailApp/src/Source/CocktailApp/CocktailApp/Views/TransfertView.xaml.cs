/*
 * Loads this view's XAML layout at runtime, then binds the ListviewTransfert field to the list
 * view declared in that markup.
 */
using Xamarin.Forms.Xaml;
using CocktailApp.CustomControls;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransfertView : CustomContentView
    {
        private void __InitComponentRuntime ()
        {
            // Must run before the lookup below, because named elements exist only once the markup
            // is loaded.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(global::CocktailApp.Views.TransfertView));
            // The string must match the element's x:Name in the markup.
            ListviewTransfert = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::CocktailApp.CustomControls.AlternatingRowListView> (this, "ListviewTransfert");
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::CocktailApp.CustomControls.AlternatingRowListView ListviewTransfert;
    }
}
