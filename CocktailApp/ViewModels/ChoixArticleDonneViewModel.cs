/*
 * Shows a list of articles to pick from. The article passed in as the current one comes first, and
 * the rest follow sorted by normalized designation. The constructor copies the given sequence, and
 * Load then Filtrer lead to Trier, which builds the bound collection. Picking an item reloads that
 * article by code from the profile database, publishes it through MessagingCenter under
 * "articleSelected" and calls BackView.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Messages;
using CocktailApp.Services;
using CocktailApp.ViewModelWrappers;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace CocktailApp.ViewModels
{
	public class ChoixArticleDonneViewModel : StackViewModel
	{
		#region Fields

		private readonly INavigation _navigation;
		List<ArticleViewModelWrapper> _articlelist;
		private ArticleViewModelWrapper _article;
		private ObservableCollection<ArticleViewModelWrapper> _articles;
		private ArticleViewModelWrapper _articleSelected;

		#endregion

		#region Constructers

		public ChoixArticleDonneViewModel(INavigation navigation, IEnumerable<ArticleViewModelWrapper> articles, ArticleViewModelWrapper articleSelected, string titre)
		{
			_navigation = navigation;
			_article = articleSelected;
			// Copied into a list so the caller's sequence is enumerated once and the sort works on
			// a fixed snapshot.
			_articlelist = new List<ArticleViewModelWrapper>(articles);
			ViewTitle = titre;
			Load();
		}
		#endregion

		#region Methods

		private void Load()
		{
			Articles = new ObservableCollection<ArticleViewModelWrapper>();
			Filtrer();
		}

		private void Filtrer()
		{
			Trier(_articlelist);
		}

		private void Trier(IEnumerable<ArticleViewModelWrapper> list)
		{
			// The first key is 0 for the article whose Code equals the preselected one and 1 for
			// all others. For example, Zinc (preselected), Abricot and Menthe come out as Zinc,
			// Abricot, Menthe. This requires a non-null preselected article.
			IEnumerable<ArticleViewModelWrapper> ret = list.OrderBy((ArticleViewModelWrapper article) => { return article.Code == _article.Code ? 0 : 1; }).ThenBy((ArticleViewModelWrapper article) => { return article.NormalizedDesignation; });
			Articles = new ObservableCollection<ArticleViewModelWrapper>(ret);
		}

		#endregion

		#region Properties

		public ObservableCollection<ArticleViewModelWrapper> Articles
		{
			get => _articles;
			set
			{
				_articles = value;
				RaisePropertyChanged("Articles");
			}
		}

		public ArticleViewModelWrapper ArticleSelected
		{
			get => _articleSelected;
			set
			{
				// Null is ignored, so a view clearing its selection triggers no message.
				if (value != null)
				{
					_articleSelected = value;
					RaisePropertyChanged("ArticleSelected");
					var article = new ArticleViewModelWrapper(ArticleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), _articleSelected.Code));
					MessagingCenter.Send<ChoixArticleDonneMessage, ArticleViewModelWrapper>(new ChoixArticleDonneMessage(), "articleSelected", article);
					BackView();
					// Cleared without raising a notification, so bound views keep the last
					// notified value.
					_articleSelected = null;


				}
			}
		}

		#endregion
	}
}
