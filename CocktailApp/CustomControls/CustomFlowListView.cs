using DLToolkit.Forms.Controls;
using Xamarin.Forms;

namespace CocktailApp.CustomControls
{
    public class CustomFlowListView : FlowListView
    {
        // Renseigné par la vue, appelé par le rendu natif quand l'utilisateur glisse sur la liste.
        public SwipeEventHandler OnSwipe;

        /// <summary>
        /// Defaults to RetainElement, the same strategy as AlternatingRowListView.
        /// </summary>
        public CustomFlowListView() : this(ListViewCachingStrategy.RetainElement)
        {
        }

        public CustomFlowListView(ListViewCachingStrategy cachingStrategy) : base(cachingStrategy)
        {
        }
    }
}
