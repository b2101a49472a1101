// Stand-in for Xamarin.Forms (views), not the real library: visual elements, layouts, controls, pages, cells,
// DataTemplate, triggers, behaviours, DisplayAlert (answered by the host) and ListView, which realises its
// ItemTemplate / group headers / header per item. Visual properties are stored and have no effect.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public interface INavigation
    {
    }

    sealed class NavigationProxy : INavigation
    {
        internal static readonly NavigationProxy Instance = new NavigationProxy();
    }

    public sealed class ElementCollection<T> : Collection<T> where T : Element
    {
        readonly Element owner;

        internal ElementCollection(Element owner)
        {
            this.owner = owner;
        }

        public void Add(T view, int left, int top)
        {
            Grid.SetColumn(view, left);
            Grid.SetRow(view, top);
            Add(view);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            item.Parent = owner;
        }

        protected override void SetItem(int index, T item)
        {
            this[index].Parent = null;
            base.SetItem(index, item);
            item.Parent = owner;
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var i in this)
            {
                i.Parent = null;
            }
            base.ClearItems();
        }
    }

    sealed class HookedList<T> : Collection<T>
    {
        readonly Action<T> added, removed;

        internal HookedList(Action<T> added, Action<T> removed)
        {
            this.added = added;
            this.removed = removed;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            added(item);
        }

        protected override void RemoveItem(int index)
        {
            removed(this[index]);
            base.RemoveItem(index);
        }
    }

    public class VisualElement : Element
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty HeightRequestProperty = BindableProperty.Create(nameof(HeightRequest), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(VisualElement));
        ResourceDictionary resources;

        public VisualElement()
        {
            Triggers = new HookedList<TriggerBase>(t => t.Attach(this), t => t.Detach());
            Behaviors = new HookedList<Behavior>(b =>
            {
                // A behavior takes the element's binding context when it is added, and
                // OnBindingContextChanged keeps it in step; Xamarin.Forms does not pass an
                // element's BindingContext on to its behaviors.
                SetInheritedBindingContext(b, BindingContext);
                b.AttachTo(this);
            }, b => b.DetachFrom(this));
        }

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        public bool IsEnabled
        {
            get => (bool)GetValue(IsEnabledProperty);
            set => SetValue(IsEnabledProperty, value);
        }

        public double HeightRequest
        {
            get => (double)GetValue(HeightRequestProperty);
            set => SetValue(HeightRequestProperty, value);
        }

        public Color BackgroundColor
        {
            get => (Color)GetValue(BackgroundColorProperty);
            set => SetValue(BackgroundColorProperty, value);
        }

        public double WidthRequest { get; set; } = -1;

        public double Opacity { get; set; } = 1;

        public ResourceDictionary Resources
        {
            get => resources ??= new ResourceDictionary();
            set => resources = value;
        }

        internal ResourceDictionary OwnResources => resources;

        /// <summary>
        /// Every element shares one proxy that has no members; Xamarin.Forms' INavigation offers
        /// PushAsync, PopAsync and the page stacks.
        /// </summary>
        public INavigation Navigation => NavigationProxy.Instance;

        public IList<TriggerBase> Triggers { get; }

        public IList<Behavior> Behaviors { get; }

        /// <summary>
        /// Always reports success and moves no focus; in Xamarin.Forms the result tells whether the
        /// element actually took focus.
        /// </summary>
        public bool Focus()
        {
            return true;
        }

        protected override void OnBindingContextChanged()
        {
            foreach (var b in Behaviors)
            {
                SetInheritedBindingContext(b, BindingContext);
            }
            base.OnBindingContextChanged();
        }

        internal override void Release()
        {
            foreach (var b in Behaviors)
            {
                b.DisposeBindings();
            }
            base.Release();
        }

        internal void ApplyTriggers()
        {
            var values = new Dictionary<BindableProperty, (bool, object)>();
            foreach (var t in Triggers)
            {
                foreach (var s in t.Setters)
                {
                    if (t.Active || !values.ContainsKey(s.Property))
                    {
                        values[s.Property] = (t.Active, s.Value);
                    }
                }
            }
            foreach (var kv in values)
            {
                SetTriggerValue(kv.Key, kv.Value.Item1, kv.Value.Item2);
            }
        }
    }

    public class View : VisualElement
    {
        public Thickness Margin { get; set; }

        public LayoutOptions HorizontalOptions { get; set; } = LayoutOptions.Fill;

        public LayoutOptions VerticalOptions { get; set; } = LayoutOptions.Fill;
    }

    public static class ViewExtensions
    {
        /// <summary>
        /// Empty: nothing here animates, so there is nothing to stop.
        /// </summary>
        public static void CancelAnimations(this VisualElement view)
        {
        }
    }

    public abstract class Layout : View
    {
        public Thickness Padding { get; set; }
    }

    [ContentProperty("Children")]
    public abstract class Layout<T> : Layout where T : View
    {
        protected Layout()
        {
            Children = new ElementCollection<T>(this);
        }

        public ElementCollection<T> Children { get; }

        internal override IEnumerable<Element> LogicalChildren => Children;
    }

    public sealed class RowDefinition
    {
        public GridLength Height { get; set; } = GridLength.Star;
    }

    public sealed class ColumnDefinition
    {
        public GridLength Width { get; set; } = GridLength.Star;
    }

    public class Grid : Layout<View>
    {
        public static readonly BindableProperty RowProperty = BindableProperty.CreateAttached("Row", typeof(int), typeof(Grid), 0);
        public static readonly BindableProperty ColumnProperty = BindableProperty.CreateAttached("Column", typeof(int), typeof(Grid), 0);
        public static readonly BindableProperty RowSpanProperty = BindableProperty.CreateAttached("RowSpan", typeof(int), typeof(Grid), 1);
        public static readonly BindableProperty ColumnSpanProperty = BindableProperty.CreateAttached("ColumnSpan", typeof(int), typeof(Grid), 1);

        public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();

        public List<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();

        public double RowSpacing { get; set; } = 6;

        public double ColumnSpacing { get; set; } = 6;

        public static void SetRow(BindableObject bindable, int value)
        {
            bindable.SetValue(RowProperty, value);
        }

        public static void SetColumn(BindableObject bindable, int value)
        {
            bindable.SetValue(ColumnProperty, value);
        }

        public static void SetRowSpan(BindableObject bindable, int value)
        {
            bindable.SetValue(RowSpanProperty, value);
        }

        public static void SetColumnSpan(BindableObject bindable, int value)
        {
            bindable.SetValue(ColumnSpanProperty, value);
        }
    }

    public class AbsoluteLayout : Layout<View>
    {
        public static readonly BindableProperty LayoutBoundsProperty = BindableProperty.CreateAttached("LayoutBounds", typeof(Rectangle), typeof(AbsoluteLayout));
        public static readonly BindableProperty LayoutFlagsProperty = BindableProperty.CreateAttached("LayoutFlags", typeof(AbsoluteLayoutFlags), typeof(AbsoluteLayout));

        public static void SetLayoutBounds(BindableObject bindable, Rectangle bounds)
        {
            bindable.SetValue(LayoutBoundsProperty, bounds);
        }

        public static void SetLayoutFlags(BindableObject bindable, AbsoluteLayoutFlags flags)
        {
            bindable.SetValue(LayoutFlagsProperty, flags);
        }
    }

    public class StackLayout : Layout<View>
    {
        public StackOrientation Orientation { get; set; }

        public double Spacing { get; set; } = 6;
    }

    [ContentProperty("Content")]
    public class ContentView : Layout
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentView), null, BindingMode.OneWay, Reparent);

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        internal override IEnumerable<Element> LogicalChildren => Content == null ? Enumerable.Empty<Element>() : new Element[] { Content };

        internal static void Reparent(BindableObject owner, object oldValue, object newValue)
        {
            if (oldValue is Element o)
            {
                o.Parent = null;
            }
            if (newValue is Element n)
            {
                n.Parent = (Element)owner;
            }
        }
    }

    public class Page : VisualElement
    {
        public Task DisplayAlert(string title, string message, string cancel)
        {
            return Dialogs.Show(title, message, null, cancel);
        }

        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            return Dialogs.Show(title, message, accept, cancel);
        }

        public bool SendBackButtonPressed()
        {
            return OnBackButtonPressed();
        }

        protected virtual bool OnBackButtonPressed()
        {
            return false;
        }
    }

    [ContentProperty("Content")]
    public class ContentPage : Page
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentPage), null, BindingMode.OneWay, ContentView.Reparent);

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        internal override IEnumerable<Element> LogicalChildren => Content == null ? Enumerable.Empty<Element>() : new Element[] { Content };
    }

    /// <summary>
    /// Only the attached bar flag exists; Xamarin.Forms' NavigationPage also holds a stack of
    /// pushed pages and draws the bar.
    /// </summary>
    public class NavigationPage : Page
    {
        static readonly BindableProperty HasNavigationBarProperty = BindableProperty.CreateAttached("HasNavigationBar", typeof(bool), typeof(NavigationPage), true);

        public static void SetHasNavigationBar(Page page, bool value)
        {
            page.SetValue(HasNavigationBarProperty, value);
        }
    }

    sealed class Alert
    {
        internal string Title, Message, Accept, Cancel;
        internal readonly TaskCompletionSource<bool> Answer = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
    }

    static class Dialogs
    {
        static readonly List<Alert> open = new List<Alert>();

        internal static Alert Top
        {
            get
            {
                lock (open)
                {
                    return open.LastOrDefault();
                }
            }
        }

        internal static Task<bool> Show(string title, string message, string accept, string cancel)
        {
            var a = new Alert { Title = title, Message = message, Accept = accept, Cancel = cancel };
            lock (open)
            {
                open.Add(a);
            }
            return a.Answer.Task;
        }

        internal static void Close(Alert a, bool accepted)
        {
            lock (open)
            {
                open.Remove(a);
            }
            a.Answer.TrySetResult(accepted);
        }
    }

    public abstract class Cell : Element
    {
    }

    [ContentProperty("View")]
    public class ViewCell : Cell
    {
        View view;

        public View View
        {
            get => view;
            set
            {
                ContentView.Reparent(this, view, value);
                view = value;
            }
        }

        internal override IEnumerable<Element> LogicalChildren => view == null ? Enumerable.Empty<Element>() : new Element[] { view };
    }

    public class DataTemplate
    {
        readonly Func<object> load;

        public DataTemplate(Func<object> loadTemplate)
        {
            load = loadTemplate;
        }

        public DataTemplate(Type type)
        {
            load = () => Activator.CreateInstance(type);
        }

        public object CreateContent()
        {
            return load();
        }
    }

    public class Label : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Label));
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Label));
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(Label), 14d);
        FormattedString formattedText;

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public string FontFamily { get; set; }

        public TextAlignment HorizontalTextAlignment { get; set; }

        public TextAlignment VerticalTextAlignment { get; set; }

        public LineBreakMode LineBreakMode { get; set; }

        public int MaxLines { get; set; } = -1;

        public FormattedString FormattedText
        {
            get => formattedText;
            set
            {
                ContentView.Reparent(this, formattedText, value);
                formattedText = value;
            }
        }

        internal override IEnumerable<Element> LogicalChildren => formattedText == null ? Enumerable.Empty<Element>() : new Element[] { formattedText };
    }

    [ContentProperty("Spans")]
    public class FormattedString : Element
    {
        public FormattedString()
        {
            Spans = new ElementCollection<Span>(this);
        }

        public ElementCollection<Span> Spans { get; }

        internal override IEnumerable<Element> LogicalChildren => Spans;
    }

    public class Span : Element
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Span));

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string FontFamily { get; set; }

        public double FontSize { get; set; }

        public Color TextColor { get; set; }
    }

    public class Button : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Button));
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Button));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(Button));

        public event EventHandler Clicked;

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public Color TextColor { get; set; }

        public string FontFamily { get; set; }

        public double FontSize { get; set; }

        /// <summary>
        /// Neither IsEnabled nor Command.CanExecute is checked here; in Xamarin.Forms a disabled
        /// button neither runs its command nor raises Clicked, and a command whose CanExecute is
        /// false disables the button.
        /// </summary>
        internal void SendClicked()
        {
            Command?.Execute(CommandParameter);
            Clicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Entry : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Entry), null, BindingMode.TwoWay);

        public event EventHandler Completed;

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Placeholder { get; set; }

        public bool IsPassword { get; set; }

        public bool IsReadOnly { get; set; }

        public ReturnType ReturnType { get; set; }

        public Keyboard Keyboard { get; set; }

        public Color TextColor { get; set; }

        public string FontFamily { get; set; }

        public double FontSize { get; set; }

        internal void SendCompleted()
        {
            Completed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Switch : View
    {
        /// <summary>
        /// No binding mode is given, so IsToggled does not bind two-way by default here, unlike
        /// Xamarin.Forms' Switch.
        /// </summary>
        public static readonly BindableProperty IsToggledProperty = BindableProperty.Create(nameof(IsToggled), typeof(bool), typeof(Switch));

        public bool IsToggled
        {
            get => (bool)GetValue(IsToggledProperty);
            set => SetValue(IsToggledProperty, value);
        }
    }

    public class ActivityIndicator : View
    {
        public static readonly BindableProperty IsRunningProperty = BindableProperty.Create(nameof(IsRunning), typeof(bool), typeof(ActivityIndicator));

        public bool IsRunning
        {
            get => (bool)GetValue(IsRunningProperty);
            set => SetValue(IsRunningProperty, value);
        }

        public Color Color { get; set; }
    }

    public class BoxView : View
    {
        public Color Color { get; set; }
    }

    public class ProgressBar : View
    {
        public static readonly BindableProperty ProgressProperty = BindableProperty.Create(nameof(Progress), typeof(double), typeof(ProgressBar));

        public double Progress
        {
            get => (double)GetValue(ProgressProperty);
            set => SetValue(ProgressProperty, value);
        }

        /// <summary>
        /// Sets the value at once and ignores length and easing; Xamarin.Forms animates the bar
        /// towards value over length milliseconds.
        /// </summary>
        public Task<bool> ProgressTo(double value, uint length, Easing easing)
        {
            SetValue(ProgressProperty, value);
            return Task.FromResult(true);
        }
    }

    public class ImageSource
    {
        internal string Name;

        /// <summary>
        /// The stream factory is never called; Xamarin.Forms calls it when the image is loaded.
        /// </summary>
        public static ImageSource FromStream(Func<Stream> stream)
        {
            return new ImageSource { Name = "image" };
        }

        public static ImageSource FromResource(string resource)
        {
            return new ImageSource { Name = ResourceName(resource) };
        }

        /// <summary>
        /// Keeps only the last two dot-separated parts, so "App.Images.logo.png" becomes
        /// "logo.png", and a name with no dot comes back unchanged; Xamarin.Forms keeps the full
        /// resource id.
        /// </summary>
        internal static string ResourceName(string resource)
        {
            var parts = resource.Split('.');
            return parts.Length < 2 ? resource : parts[parts.Length - 2] + "." + parts[parts.Length - 1];
        }

        internal static ImageSource FromString(string value)
        {
            const string scheme = "resource://";
            if (!value.StartsWith(scheme))
            {
                return new ImageSource { Name = value };
            }
            var resource = value.Substring(scheme.Length);
            return resource.EndsWith(".svg", StringComparison.OrdinalIgnoreCase) ? FFImageLoading.Svg.Forms.SvgImageSource.FromResource(resource) : FromResource(resource);
        }
    }

    public abstract class Behavior : BindableObject
    {
        internal void AttachTo(BindableObject bindable)
        {
            OnAttachedTo(bindable);
        }

        internal void DetachFrom(BindableObject bindable)
        {
            OnDetachingFrom(bindable);
        }

        protected virtual void OnAttachedTo(BindableObject bindable)
        {
        }

        protected virtual void OnDetachingFrom(BindableObject bindable)
        {
        }
    }

    public abstract class Behavior<T> : Behavior where T : BindableObject
    {
        protected override void OnAttachedTo(BindableObject bindable)
        {
            OnAttachedTo((T)bindable);
        }

        protected virtual void OnAttachedTo(T bindable)
        {
        }

        protected override void OnDetachingFrom(BindableObject bindable)
        {
            OnDetachingFrom((T)bindable);
        }

        protected virtual void OnDetachingFrom(T bindable)
        {
        }
    }

    public sealed class Setter
    {
        public BindableProperty Property { get; set; }

        public object Value { get; set; }
    }

    public abstract class Condition
    {
        internal bool Met;

        internal abstract void Attach(TriggerBase trigger, VisualElement element);
    }

    public sealed class BindingCondition : Condition
    {
        BindableProperty watch;
        VisualElement element;

        public BindingBase Binding { get; set; }

        public object Value { get; set; }

        internal override void Attach(TriggerBase trigger, VisualElement element)
        {
            this.element = element;
            watch = BindableProperty.Create("Condition", typeof(object), typeof(BindingCondition), null, BindingMode.OneWay, (b, o, n) =>
            {
                Met = Same(n, Value);
                trigger.Evaluate();
            });
            element.SetBinding(watch, Binding);
            Met = Same(element.GetValue(watch), Value);
        }

        internal void Detach()
        {
            element?.SetValue(watch, null);
        }

        static bool Same(object actual, object expected)
        {
            if (Equals(actual, expected))
            {
                return true;
            }
            if (actual == null || expected == null)
            {
                return false;
            }
            try
            {
                if (expected is string s && !(actual is string))
                {
                    return Equals(actual, TypeConversion.FromString(s, actual.GetType()));
                }
                if ((actual is Enum || actual is IConvertible) && (expected is Enum || expected is IConvertible) && !(actual is string) && !(expected is string))
                {
                    return Convert.ToDecimal(actual, CultureInfo.InvariantCulture) == Convert.ToDecimal(expected, CultureInfo.InvariantCulture);
                }
            }
            catch (Exception)
            {
            }
            return actual.ToString() == expected.ToString();
        }
    }

    public abstract class TriggerBase : BindableObject
    {
        VisualElement element;

        internal TriggerBase(Type targetType)
        {
            TargetType = targetType;
        }

        public Type TargetType { get; }

        public IList<Setter> Setters { get; } = new List<Setter>();

        internal bool Active { get; private set; }

        internal abstract IEnumerable<BindingCondition> ConditionList { get; }

        internal void Attach(VisualElement target)
        {
            element = target;
            foreach (var c in ConditionList)
            {
                c.Attach(this, target);
            }
            Evaluate();
        }

        internal void Detach()
        {
            foreach (var c in ConditionList)
            {
                c.Detach();
            }
            element = null;
        }

        internal void Evaluate()
        {
            var now = ConditionList.All(c => c.Met);
            if (element == null || now == Active)
            {
                return;
            }
            Active = now;
            element.ApplyTriggers();
        }
    }

    [ContentProperty("Setters")]
    public sealed class DataTrigger : TriggerBase
    {
        BindingCondition condition;

        public DataTrigger(Type targetType) : base(targetType)
        {
        }

        public BindingBase Binding { get; set; }

        public object Value { get; set; }

        internal override IEnumerable<BindingCondition> ConditionList => new[] { condition ??= new BindingCondition { Binding = Binding, Value = Value } };
    }

    [ContentProperty("Setters")]
    public sealed class MultiTrigger : TriggerBase
    {
        public MultiTrigger(Type targetType) : base(targetType)
        {
        }

        public IList<Condition> Conditions { get; } = new List<Condition>();

        internal override IEnumerable<BindingCondition> ConditionList => Conditions.Cast<BindingCondition>();
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; }
    }

    public sealed class ItemVisibilityEventArgs : EventArgs
    {
        public ItemVisibilityEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; }
    }

    sealed class Row
    {
        internal object Item, Group;
        internal Element Content;
        internal bool IsHeader;
        internal int Number;
    }

    interface IItemsHost
    {
        Realizer Realizer { get; }

        bool IsShown(Row row);

        void Select(Row row);
    }

    sealed class Realizer
    {
        readonly View owner;
        readonly Action<Realizer> configure;
        readonly List<INotifyCollectionChanged> watched = new List<INotifyCollectionChanged>();
        readonly HashSet<object> appeared = new HashSet<object>(ReferenceEqualityComparer.Instance);
        object lastSource;
        int queued;

        internal Realizer(View owner, Action<Realizer> configure)
        {
            this.owner = owner;
            this.configure = configure;
        }

        internal List<Row> Rows { get; } = new List<Row>();

        internal IEnumerable Source;
        internal DataTemplate Template, GroupHeaderTemplate, HeaderTemplate;
        internal bool Grouped;
        internal BindingBase GroupDisplay;
        internal object Header;
        internal Action<object> Appearing;

        internal IEnumerable<Element> Contents => Rows.Select(r => r.Content);

        internal static void Invalidate(BindableObject owner, object oldValue, object newValue)
        {
            ((IItemsHost)owner).Realizer.Invalidate();
        }

        internal void Invalidate()
        {
            if (Interlocked.Exchange(ref queued, 1) == 0)
            {
                Ui.Post(Rebuild);
            }
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Invalidate();
        }

        void Watch(object source)
        {
            if (source is INotifyCollectionChanged n)
            {
                n.CollectionChanged += OnCollectionChanged;
                watched.Add(n);
            }
        }

        void Rebuild()
        {
            queued = 0;
            foreach (var w in watched)
            {
                w.CollectionChanged -= OnCollectionChanged;
            }
            watched.Clear();
            foreach (var r in Rows)
            {
                r.Content.Release();
                r.Content.Parent = null;
            }
            Rows.Clear();
            configure(this);
            if (!ReferenceEquals(lastSource, Source))
            {
                appeared.Clear();
                lastSource = Source;
            }
            List<(object, List<object>)> items;
            try
            {
                items = Source?.Cast<object>().Select(x => (x, Grouped ? (x as IEnumerable)?.Cast<object>().ToList() ?? new List<object>() : null)).ToList();
            }
            catch (InvalidOperationException)
            {
                Invalidate();
                return;
            }
            Watch(Source);
            if (HeaderTemplate != null)
            {
                Rows.Add(Make(Header, null, HeaderTemplate, true));
            }
            foreach (var (x, children) in items ?? new List<(object, List<object>)>())
            {
                if (children == null)
                {
                    Rows.Add(Make(x, null, Template, false));
                    continue;
                }
                Watch(x);
                Rows.Add(Make(x, x, GroupHeaderTemplate, true));
                Rows.AddRange(children.Select(i => Make(i, x, Template, false)));
            }
            var n = 0;
            foreach (var r in Rows.Where(r => !r.IsHeader))
            {
                r.Number = ++n;
            }
            // ItemAppearing fires for every realised item at once, and only the first time that
            // item object is seen since the source was last replaced; Xamarin.Forms raises it as
            // rows scroll into view, and again when they come back.
            foreach (var r in Rows.Where(r => r.Item != null && (!r.IsHeader || r.Group != null) && appeared.Add(r.Item)).ToList())
            {
                Appearing?.Invoke(r.Item);
            }
        }

        Row Make(object item, object group, DataTemplate template, bool header)
        {
            var row = new Row { Item = item, Group = group, IsHeader = header };
            var content = template?.CreateContent() as Element;
            if (content == null)
            {
                // With no template, or one whose content is not an Element, a Label shows the
                // group binding or the item's ToString; Xamarin.Forms' ListView falls back to a
                // TextCell with the item's text.
                var label = new Label();
                if (header && GroupDisplay != null)
                {
                    label.SetBinding(Label.TextProperty, GroupDisplay);
                }
                else
                {
                    label.Text = item?.ToString();
                }
                content = label;
            }
            content.BindingContext = item;
            content.Parent = owner;
            row.Content = content;
            return row;
        }
    }

    public class ListView : View, IItemsHost
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ListView), null, BindingMode.OneWay, Realizer.Invalidate);
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ListView), null, BindingMode.OneWay, Realizer.Invalidate);
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(ListView), null, BindingMode.TwoWay);
        public static readonly BindableProperty IsGroupingEnabledProperty = BindableProperty.Create(nameof(IsGroupingEnabled), typeof(bool), typeof(ListView), false, BindingMode.OneWay, Realizer.Invalidate);
        public static readonly BindableProperty GroupHeaderTemplateProperty = BindableProperty.Create(nameof(GroupHeaderTemplate), typeof(DataTemplate), typeof(ListView), null, BindingMode.OneWay, Realizer.Invalidate);
        public static readonly BindableProperty HeaderProperty = BindableProperty.Create(nameof(Header), typeof(object), typeof(ListView), null, BindingMode.OneWay, Realizer.Invalidate);
        public static readonly BindableProperty HeaderTemplateProperty = BindableProperty.Create(nameof(HeaderTemplate), typeof(DataTemplate), typeof(ListView), null, BindingMode.OneWay, Realizer.Invalidate);
        BindingBase groupDisplayBinding;

        public ListView()
        {
            Realizer = new Realizer(this, Configure) { Appearing = item => ItemAppearing?.Invoke(this, new ItemVisibilityEventArgs(item)) };
        }

        /// <summary>
        /// The caching strategy is ignored: each rebuild creates fresh content for every item
        /// instead of recycling cells.
        /// </summary>
        public ListView(ListViewCachingStrategy cachingStrategy) : this()
        {
        }

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public event EventHandler<ItemVisibilityEventArgs> ItemAppearing;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public bool IsGroupingEnabled
        {
            get => (bool)GetValue(IsGroupingEnabledProperty);
            set => SetValue(IsGroupingEnabledProperty, value);
        }

        public DataTemplate GroupHeaderTemplate
        {
            get => (DataTemplate)GetValue(GroupHeaderTemplateProperty);
            set => SetValue(GroupHeaderTemplateProperty, value);
        }

        public object Header
        {
            get => GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public DataTemplate HeaderTemplate
        {
            get => (DataTemplate)GetValue(HeaderTemplateProperty);
            set => SetValue(HeaderTemplateProperty, value);
        }

        public BindingBase GroupDisplayBinding
        {
            get => groupDisplayBinding;
            set
            {
                groupDisplayBinding = value;
                Realizer.Invalidate();
            }
        }

        public bool HasUnevenRows { get; set; }

        public bool IsPullToRefreshEnabled { get; set; }

        public int RowHeight { get; set; } = -1;

        public Color SeparatorColor { get; set; }

        public SeparatorVisibility SeparatorVisibility { get; set; }

        internal Realizer Realizer { get; }

        Realizer IItemsHost.Realizer => Realizer;

        internal override IEnumerable<Element> LogicalChildren => Realizer.Contents;

        internal virtual void Configure(Realizer r)
        {
            r.Source = ItemsSource;
            r.Template = ItemTemplate;
            r.Grouped = IsGroupingEnabled;
            r.GroupHeaderTemplate = GroupHeaderTemplate;
            r.GroupDisplay = GroupDisplayBinding;
            r.Header = Header;
            r.HeaderTemplate = HeaderTemplate;
        }

        /// <summary>
        /// There is no viewport here, so every realised row counts as shown.
        /// </summary>
        bool IItemsHost.IsShown(Row row)
        {
            return true;
        }

        void IItemsHost.Select(Row row)
        {
            SelectedItem = row.Item;
            ItemTapped?.Invoke(this, new ItemTappedEventArgs(row.Item));
        }
    }
}
