/*
 * Shows a cart list whose rows come from CreateLignePanierCell, backed by a CommandeViewModel
 * built from the constructor's type and order code; vertical swipes on the list broadcast a
 * LOADTEMPLATE navigation message.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CocktailApp.Messages;
using CocktailApp.Common;
using CocktailApp.CustomControls;
using CocktailApp.ViewModels;

namespace CocktailApp.Views {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CommandeView : CustomContentView {
		public CommandeView(string type = "", int codeCommande = 0) {
			InitializeComponent ();

			Type = type;
			TemplateId = 2;
			ListviewPanier.ItemTemplate = new DataTemplate(CreateLignePanierCell);
			ListviewPanier.OnSwipe += ListviewPanier_OnSwipe;
			BindingContext = new CommandeViewModel(Navigation, type, codeCommande);
		}

		void ListviewPanier_OnSwipe(object sender, Swipe swipe, double YPosition, double LastTop)
		{
			// A down swipe sends template 3 and an up swipe sends 2, the same value the
			// constructor sets as TemplateId; other swipe values send nothing.
			switch (swipe) {
			case Swipe.DownSwipe:
				MessagingCenter.Send(new NavigationMessage(), "LOADTEMPLATE", 3);
				break;
			case Swipe.UpSwipe:
				MessagingCenter.Send(new NavigationMessage(), "LOADTEMPLATE", 2);
				break;
			}
		}

		public string Type { get; private set; }

	}
}
