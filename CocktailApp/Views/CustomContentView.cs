/*
 * ContentView type held in StackViewModel's stack, adding a bindable Title and a plain TemplateId.
 */
using Xamarin.Forms;

namespace CocktailApp.Views
{
    public class CustomContentView : ContentView
    {
        /// <summary>
        /// Title is a BindableProperty with a null default, so it can be set through bindings.
        /// TemplateId is an ordinary property and raises no change notification.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(CustomContentView), null);

        public string Title
        {
            get { return (string)this.GetValue(TitleProperty); }
            set { this.SetValue(TitleProperty, value); }
        }

        public int TemplateId { get; set; }
    }
}
