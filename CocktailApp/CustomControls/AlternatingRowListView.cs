/*
 * A ListView that runs LoadMoreCommand when the last item, or the last element of the last group,
 * comes into view. It also carries a swipe callback and alternating row colour settings as plain
 * properties for other code to read.
 */
using System.Collections;
using System.Windows.Input;
using Xamarin.Forms;

namespace CocktailApp.CustomControls
{
    public class AlternatingRowListView : ListView
    {
        public static readonly BindableProperty LoadMoreCommandProperty = BindableProperty.Create(nameof(LoadMoreCommand), typeof(ICommand), typeof(AlternatingRowListView), null);

        // Renseigné par la vue, appelé par le rendu natif quand l'utilisateur glisse sur la liste.
        public SwipeEventHandler OnSwipe;

        /// <summary>
        /// Defaults to the RetainElement caching strategy.
        /// </summary>
        public AlternatingRowListView() : this(ListViewCachingStrategy.RetainElement)
        {
        }

        public AlternatingRowListView(ListViewCachingStrategy cachingStrategy) : base(cachingStrategy)
        {
            // Both constructors reach this one, so the load-more handler is always attached.
            this.ItemAppearing += this.AlternatingRowListView_ItemAppearing;
        }

        public ICommand LoadMoreCommand
        {
            get { return (ICommand)this.GetValue(LoadMoreCommandProperty); }
            set { this.SetValue(LoadMoreCommandProperty, value); }
        }

        public bool LoadMoreCatchGroupsOnly { get; set; }

        public bool AlternateRowColorEnabled { get; set; }

        public Color EvenRowBackgroundColor { get; set; }

        public Color UnevenRowBackgroundColor { get; set; }

        // Charge la suite quand le dernier élément (ou le dernier groupe) apparaît.
        private void AlternatingRowListView_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            // Stops when ItemsSource is not an IList (for example a plain IEnumerable), is empty,
            // or no command is bound.
            if (!(this.ItemsSource is IList items) || items.Count == 0 || this.LoadMoreCommand == null)
                return;

            object last = items[items.Count - 1];
            // With grouping on, the source items are groups. The command runs when e.Item is the
            // last group itself or, unless LoadMoreCatchGroupsOnly is set, the last element inside
            // it: for [A:{a1,a2}, B:{b1,b2}] it runs on B or b2. It runs again each time that item
            // reappears.
            if (e.Item == last || (this.IsGroupingEnabled && !this.LoadMoreCatchGroupsOnly && last is IList group && group.Count > 0 && e.Item == group[group.Count - 1]))
                this.LoadMoreCommand.Execute(null);
        }
    }
}
