// Stand-in for DLToolkit.Forms.Controls.FlowListView, not the real library: a ListView that realises its
// FlowColumnTemplate once per item of FlowItemsSource (grouped or not); columns are not laid out.
using System.Collections;
using Xamarin.Forms;

namespace DLToolkit.Forms.Controls
{
    public enum FlowColumnExpand { None }

    public class FlowListView : ListView
    {
        public static readonly BindableProperty FlowItemsSourceProperty = BindableProperty.Create(nameof(FlowItemsSource), typeof(IEnumerable), typeof(FlowListView), null, BindingMode.OneWay, Realizer.Invalidate);
        public static readonly BindableProperty FlowColumnTemplateProperty = BindableProperty.Create(nameof(FlowColumnTemplate), typeof(DataTemplate), typeof(FlowListView), null, BindingMode.OneWay, Realizer.Invalidate);

        public FlowListView()
        {
        }

        public FlowListView(ListViewCachingStrategy cachingStrategy) : base(cachingStrategy)
        {
        }

        public IEnumerable FlowItemsSource
        {
            get => (IEnumerable)GetValue(FlowItemsSourceProperty);
            set => SetValue(FlowItemsSourceProperty, value);
        }

        public DataTemplate FlowColumnTemplate
        {
            get => (DataTemplate)GetValue(FlowColumnTemplateProperty);
            set => SetValue(FlowColumnTemplateProperty, value);
        }

        /// <summary>
        /// A plain property here; FlowListView's FlowColumnCount is bindable, and a change to it
        /// lays the items out again, which nothing here does.
        /// </summary>
        public int FlowColumnCount { get; set; }

        public FlowColumnExpand FlowColumnExpand { get; set; }

        public double FlowColumnMinWidth { get; set; }

        public BindingBase FlowGroupDisplayBinding { get; set; }

        public BindingBase FlowGroupHeaderModelBinding { get; set; }

        public bool FlowUseAbsoluteLayoutInternally { get; set; }

        internal override void Configure(Realizer r)
        {
            base.Configure(r);
            r.Source = FlowItemsSource;
            r.Template = FlowColumnTemplate;
            r.GroupDisplay = FlowGroupDisplayBinding;
        }
    }
}
