// Stand-in for Sharpnado.Presentation.Forms, not the real library: HorizontalListView is a ListView (it realises its
// ItemTemplate per item); with ColumnCount 1 it is a carousel that shows only the item at CurrentIndex. Carousel
// (named by MainPage.xaml, absent from the real library) shows every item and has a SelectedItem. TapCommandEffect
// stores the Tap command and parameter that the host runs when the element is tapped.
using System.Windows.Input;
using Xamarin.Forms;

namespace Sharpnado.Presentation.Forms.RenderedViews
{
    public enum HorizontalListViewLayout { Linear, Grid }

    public enum ScrollSpeed { Normal, Slowest }

    public enum SnapStyle { None, Center }

    public class HorizontalListView : ListView, IItemsHost
    {
        public static readonly BindableProperty CurrentIndexProperty = BindableProperty.Create(nameof(CurrentIndex), typeof(int), typeof(HorizontalListView), 0, BindingMode.TwoWay);
        public static readonly BindableProperty ListLayoutProperty = BindableProperty.Create("ListLayout", typeof(HorizontalListViewLayout), typeof(HorizontalListView));
        public static readonly BindableProperty ScrollEndedCommandProperty = BindableProperty.Create("ScrollEndedCommand", typeof(ICommand), typeof(HorizontalListView));

        public int CurrentIndex
        {
            get => (int)GetValue(CurrentIndexProperty);
            set => SetValue(CurrentIndexProperty, value);
        }

        public int ColumnCount { get; set; }

        public ScrollSpeed ScrollSpeed { get; set; }

        public SnapStyle SnapStyle { get; set; }

        bool IItemsHost.IsShown(Row row)
        {
            return ColumnCount != 1 || row.Number - 1 == CurrentIndex;
        }

        void IItemsHost.Select(Row row)
        {
            Selected(row);
        }

        internal virtual void Selected(Row row)
        {
            if (CurrentIndex == row.Number - 1)
            {
                return;
            }
            CurrentIndex = row.Number - 1;
            var ended = (ICommand)GetValue(ScrollEndedCommandProperty);
            if (ended?.CanExecute(null) == true)
            {
                ended.Execute(null);
            }
        }
    }

    public class Carousel : HorizontalListView
    {
        internal override void Selected(Row row)
        {
            base.Selected(row);
            SelectedItem = row.Item;
        }
    }
}

namespace Sharpnado.Presentation.Forms.Effects
{
    public static class TapCommandEffect
    {
        public static readonly BindableProperty TapProperty = BindableProperty.CreateAttached("Tap", typeof(ICommand), typeof(TapCommandEffect));
        public static readonly BindableProperty TapParameterProperty = BindableProperty.CreateAttached("TapParameter", typeof(object), typeof(TapCommandEffect));
    }
}
