// Stand-in for Xamarin.Forms (core), not the real library. It keeps bindable property values, runs bindings
// (dotted paths, converters, string formats, OneWay/TwoWay, live updates on INotifyPropertyChanged), passes the
// BindingContext down the element tree, and holds name scopes, resources, MessagingCenter, Device, Application,
// the single UI thread (a queue run by one thread) and the value types the app uses.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    /// <summary>
    /// This stub has only these three modes, while Xamarin.Forms also defines OneWayToSource and
    /// OneTime.
    /// </summary>
    public enum BindingMode { Default, TwoWay, OneWay }

    public delegate void BindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue);

    public delegate object CoerceValueDelegate(BindableObject bindable, object value);

    public sealed class BindableProperty
    {
        internal readonly string Name;
        internal readonly Type ReturnType;
        internal readonly object DefaultValue;
        internal readonly BindingMode DefaultMode;
        internal readonly BindingPropertyChangedDelegate Changed;
        internal readonly CoerceValueDelegate Coerce;

        BindableProperty(string name, Type returnType, object defaultValue, BindingMode mode, BindingPropertyChangedDelegate changed, CoerceValueDelegate coerce)
        {
            Name = name;
            ReturnType = returnType;
            DefaultValue = defaultValue ?? (returnType.IsValueType && Nullable.GetUnderlyingType(returnType) == null ? Activator.CreateInstance(returnType) : null);
            DefaultMode = mode == BindingMode.Default ? BindingMode.OneWay : mode;
            Changed = changed;
            Coerce = coerce;
        }

        /// <summary>
        /// This stub ignores declaringType and checks no argument, while Xamarin.Forms throws
        /// ArgumentNullException when propertyName, returnType or declaringType is null.
        /// </summary>
        public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null, BindingMode defaultBindingMode = BindingMode.OneWay,
            BindingPropertyChangedDelegate propertyChanged = null, CoerceValueDelegate coerceValue = null)
        {
            return new BindableProperty(propertyName, returnType, defaultValue, defaultBindingMode, propertyChanged, coerceValue);
        }

        public static BindableProperty CreateAttached(string propertyName, Type returnType, Type declaringType, object defaultValue = null, BindingMode defaultBindingMode = BindingMode.OneWay)
        {
            return Create(propertyName, returnType, declaringType, defaultValue, defaultBindingMode);
        }
    }

    public abstract class BindableObject : INotifyPropertyChanged
    {
        public static readonly BindableProperty BindingContextProperty = BindableProperty.Create(nameof(BindingContext), typeof(object), typeof(BindableObject));

        sealed class Slot
        {
            public object Value, TriggerValue;
            public bool IsSet, HasTrigger;
            public BindingExpression Binding;
        }

        readonly Dictionary<BindableProperty, Slot> slots = new Dictionary<BindableProperty, Slot>();
        internal object InheritedContext;

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler BindingContextChanged;

        public object BindingContext
        {
            get => GetValue(BindingContextProperty);
            set => SetValue(BindingContextProperty, value);
        }

        public object GetValue(BindableProperty property)
        {
            if (slots.TryGetValue(property, out var s))
            {
                if (s.HasTrigger)
                {
                    return s.TriggerValue;
                }
                if (s.IsSet)
                {
                    return s.Value;
                }
            }
            return property == BindingContextProperty ? InheritedContext : property.DefaultValue;
        }

        public void SetValue(BindableProperty property, object value)
        {
            Set(property, value, false);
        }

        public void SetBinding(BindableProperty targetProperty, BindingBase binding)
        {
            var s = SlotOf(targetProperty);
            s.Binding?.Dispose();
            // This stub accepts only a Binding, so any other BindingBase fails this cast. A null
            // binding here surfaces as a NullReferenceException from the BindingExpression
            // constructor, while Xamarin.Forms throws ArgumentNullException for a null binding.
            s.Binding = new BindingExpression(this, targetProperty, (Binding)binding);
            s.Binding.Apply();
        }

        protected virtual void OnBindingContextChanged()
        {
            BindingContextChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        Slot SlotOf(BindableProperty p)
        {
            if (!slots.TryGetValue(p, out var s))
            {
                slots[p] = s = new Slot();
            }
            return s;
        }

        internal void Set(BindableProperty p, object value, bool fromBinding)
        {
            var s = SlotOf(p);
            if (!fromBinding && s.Binding != null && s.Binding.Mode != BindingMode.TwoWay)
            {
                s.Binding.Dispose();
                s.Binding = null;
            }
            value = TypeConversion.Convert(value, p.ReturnType);
            if (p.Coerce != null)
            {
                value = p.Coerce(this, value);
            }
            var old = GetValue(p);
            s.Value = value;
            s.IsSet = true;
            Changed(p, old);
            if (!fromBinding)
            {
                s.Binding?.WriteBack(value);
            }
        }

        internal void SetTriggerValue(BindableProperty p, bool has, object value)
        {
            var s = SlotOf(p);
            var old = GetValue(p);
            s.HasTrigger = has;
            s.TriggerValue = has ? TypeConversion.Convert(value, p.ReturnType) : null;
            Changed(p, old);
        }

        void Changed(BindableProperty p, object old)
        {
            var now = GetValue(p);
            if (p == BindingContextProperty ? ReferenceEquals(old, now) : Equals(old, now))
            {
                return;
            }
            p.Changed?.Invoke(this, old, now);
            if (p == BindingContextProperty)
            {
                foreach (var s in slots.Where(kv => kv.Key != BindingContextProperty && kv.Value.Binding != null && kv.Value.Binding.UsesContext).ToList())
                {
                    s.Value.Binding.Apply();
                }
                OnBindingContextChanged();
            }
            OnPropertyChanged(p.Name);
        }

        internal static void SetInheritedBindingContext(BindableObject bindable, object value)
        {
            var old = bindable.BindingContext;
            bindable.InheritedContext = value;
            if (bindable.slots.TryGetValue(BindingContextProperty, out var s) && (s.IsSet || s.Binding != null))
            {
                s.Binding?.Apply();
                return;
            }
            bindable.Changed(BindingContextProperty, old);
        }

        internal void DisposeBindings()
        {
            foreach (var s in slots.Values)
            {
                s.Binding?.Dispose();
                s.Binding = null;
            }
        }
    }

    public static class BindableObjectExtensions
    {
        public static void SetBinding(this BindableObject self, BindableProperty targetProperty, string path)
        {
            self.SetBinding(targetProperty, new Binding(path));
        }
    }

    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class BindingBase
    {
        public BindingMode Mode { get; set; }

        public string StringFormat { get; set; }
    }

    public sealed class Binding : BindingBase
    {
        public Binding()
        {
        }

        public Binding(string path, BindingMode mode = BindingMode.Default, IValueConverter converter = null, string stringFormat = null, object source = null)
        {
            Path = path;
            Mode = mode;
            Converter = converter;
            StringFormat = stringFormat;
            Source = source;
        }

        public string Path { get; set; }

        public IValueConverter Converter { get; set; }

        public object Source { get; set; }
    }

    sealed class BindingExpression
    {
        static readonly ConcurrentDictionary<(Type, string), PropertyInfo> props = new ConcurrentDictionary<(Type, string), PropertyInfo>();
        readonly BindableObject target;
        readonly BindableProperty property;
        readonly Binding binding;
        readonly string[] parts;
        readonly List<(INotifyPropertyChanged, string)> watched = new List<(INotifyPropertyChanged, string)>();
        object leaf;
        PropertyInfo leafProperty;
        bool writing, stale, dead;

        internal BindingExpression(BindableObject target, BindableProperty property, Binding binding)
        {
            this.target = target;
            this.property = property;
            this.binding = binding;
            var path = (binding.Path ?? ".").Trim();
            // This stub splits the path only on dots and skips indexed properties during lookup,
            // so an indexer segment such as Items[0] never resolves here, unlike Xamarin.Forms,
            // which parses indexer steps in binding paths.
            parts = path == "." || path.Length == 0 ? new string[0] : path.Split('.').Select(p => p.Trim()).ToArray();
        }

        internal BindingMode Mode => binding.Mode == BindingMode.Default ? property.DefaultMode : binding.Mode;

        internal bool UsesContext => binding.Source == null;

        internal void Apply()
        {
            if (dead)
            {
                return;
            }
            Unwatch();
            var value = binding.Source ?? (property == BindableObject.BindingContextProperty ? target.InheritedContext : target.BindingContext);
            var ok = value != null;
            leaf = null;
            leafProperty = null;
            for (var i = 0; ok && i < parts.Length; i++)
            {
                if (value is INotifyPropertyChanged n)
                {
                    n.PropertyChanged += OnSourceChanged;
                    watched.Add((n, parts[i]));
                }
                var pi = Find(value.GetType(), parts[i]);
                ok = pi != null;
                if (ok)
                {
                    leaf = value;
                    leafProperty = pi;
                    value = pi.GetValue(value);
                    ok = value != null || i == parts.Length - 1;
                }
            }
            if (!ok)
            {
                leafProperty = null;
            }
            var result = ok ? Convert(value) : property.DefaultValue;
            try
            {
                TypeConversion.Convert(result, property.ReturnType);
            }
            catch (Exception)
            {
                result = property.DefaultValue;
            }
            target.Set(property, result, true);
        }

        object Convert(object value)
        {
            if (binding.Converter != null)
            {
                // This stub always passes null as the converter parameter, because its Binding has
                // no ConverterParameter, while Xamarin.Forms passes the binding's
                // ConverterParameter.
                value = binding.Converter.Convert(value, property.ReturnType, null, CultureInfo.CurrentUICulture);
            }
            return binding.StringFormat == null ? value : string.Format(CultureInfo.CurrentCulture, binding.StringFormat, value);
        }

        internal void WriteBack(object value)
        {
            if (Mode != BindingMode.TwoWay || leafProperty == null || !leafProperty.CanWrite || dead)
            {
                return;
            }
            if (binding.Converter != null)
            {
                value = binding.Converter.ConvertBack(value, leafProperty.PropertyType, null, CultureInfo.CurrentUICulture);
            }
            try
            {
                value = TypeConversion.Convert(value, leafProperty.PropertyType);
            }
            catch (Exception)
            {
                return;
            }
            writing = true;
            stale = false;
            try
            {
                leafProperty.SetValue(leaf, value);
            }
            finally
            {
                writing = false;
            }
            if (stale)
            {
                Apply();
            }
        }

        void OnSourceChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!Ui.IsUiThread)
            {
                Ui.Post(() => OnSourceChanged(sender, e));
            }
            else if (watched.Any(w => w.Item1 == sender && (string.IsNullOrEmpty(e.PropertyName) || w.Item2 == e.PropertyName)))
            {
                stale = writing;
                if (!writing)
                {
                    Apply();
                }
            }
        }

        void Unwatch()
        {
            foreach (var (n, _) in watched)
            {
                n.PropertyChanged -= OnSourceChanged;
            }
            watched.Clear();
        }

        internal void Dispose()
        {
            dead = true;
            Unwatch();
        }

        internal static PropertyInfo Find(Type type, string name)
        {
            return props.GetOrAdd((type, name), k =>
            {
                for (var t = k.Item1; t != null; t = t.BaseType)
                {
                    var pi = t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).FirstOrDefault(p => p.Name == k.Item2 && p.GetIndexParameters().Length == 0);
                    if (pi != null)
                    {
                        return pi;
                    }
                }
                return k.Item1.GetInterfaces().Select(i => i.GetProperty(k.Item2)).FirstOrDefault(p => p != null);
            });
        }
    }

    static class TypeConversion
    {
        internal static object Convert(object value, Type type)
        {
            if (type == typeof(object) || (value != null && type.IsInstanceOfType(value)))
            {
                return value;
            }
            var u = Nullable.GetUnderlyingType(type);
            if (value == null)
            {
                return type.IsValueType && u == null ? Activator.CreateInstance(type) : null;
            }
            u ??= type;
            if (u.IsInstanceOfType(value))
            {
                return value;
            }
            if (u == typeof(string))
            {
                return value is IFormattable f ? f.ToString(null, CultureInfo.CurrentCulture) : value.ToString();
            }
            if (value is string s)
            {
                return FromString(s, u);
            }
            if (u.IsEnum)
            {
                return Enum.ToObject(u, value);
            }
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(u))
            {
                return System.Convert.ChangeType(value, u, CultureInfo.InvariantCulture);
            }
            var op = u.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == u && m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
            if (op != null)
            {
                return op.Invoke(null, new[] { value });
            }
            throw new InvalidCastException($"Cannot convert {value.GetType().Name} to {type.Name}");
        }

        internal static object FromString(string s, Type t)
        {
            var v = s.Trim();
            if (t == typeof(string))
            {
                return s;
            }
            if (t.IsEnum)
            {
                return Enum.Parse(t, v, true);
            }
            if (t == typeof(bool))
            {
                return bool.Parse(v);
            }
            if (typeof(IConvertible).IsAssignableFrom(t))
            {
                return System.Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
            }
            if (t == typeof(Color) && v.StartsWith("#"))
            {
                return Color.FromHex(v);
            }
            if (t == typeof(ImageSource))
            {
                return ImageSource.FromString(v);
            }
            if (t == typeof(GridLength))
            {
                return new GridLengthTypeConverter().ConvertFromInvariantString(v);
            }
            var named = t.GetField(v, BindingFlags.Public | BindingFlags.Static)?.GetValue(null) ?? t.GetProperty(v, BindingFlags.Public | BindingFlags.Static)?.GetValue(null);
            if (named != null)
            {
                return named;
            }
            var n = v.Split(',').Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            if (t == typeof(Thickness))
            {
                return n.Length == 1 ? new Thickness(n[0]) : n.Length == 2 ? new Thickness(n[0], n[1], n[0], n[1]) : new Thickness(n[0], n[1], n[2], n[3]);
            }
            if (t == typeof(Rectangle))
            {
                return new Rectangle(n[0], n[1], n[2], n[3]);
            }
            throw new InvalidCastException($"Cannot convert \"{s}\" to {t.Name}");
        }
    }

    public abstract class Element : BindableObject
    {
        Element parent;
        internal NameScope Scope;

        public string StyleId { get; set; }

        public Element Parent
        {
            get => parent;
            set
            {
                if (parent == value)
                {
                    return;
                }
                parent = value;
                SetInheritedBindingContext(this, value?.BindingContext);
                OnPropertyChanged();
            }
        }

        internal virtual IEnumerable<Element> LogicalChildren => Enumerable.Empty<Element>();

        protected override void OnBindingContextChanged()
        {
            foreach (var c in LogicalChildren.ToList())
            {
                SetInheritedBindingContext(c, BindingContext);
            }
            base.OnBindingContextChanged();
        }

        internal virtual void Release()
        {
            DisposeBindings();
            foreach (var c in LogicalChildren.ToList())
            {
                c.Release();
            }
        }
    }

    public static class NameScopeExtensions
    {
        public static T FindByName<T>(this Element element, string name)
        {
            for (var e = element; e != null; e = e.Parent)
            {
                if (e.Scope != null)
                {
                    return (T)e.Scope.Find(name);
                }
            }
            return default;
        }
    }

    public class ResourceDictionary
    {
        readonly Dictionary<string, object> items = new Dictionary<string, object>();

        public object this[string key]
        {
            get => items.TryGetValue(key, out var v) ? v : throw new KeyNotFoundException($"The resource '{key}' is not present in the dictionary.");
            set => items[key] = value;
        }

        public void Add(string key, object value)
        {
            items.Add(key, value);
        }

        public bool TryGetValue(string key, out object value)
        {
            return items.TryGetValue(key, out value);
        }
    }

    public class Application : Element
    {
        Page mainPage;
        ResourceDictionary resources;

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; set; }

        public Page MainPage
        {
            get => mainPage;
            set
            {
                if (mainPage != null)
                {
                    mainPage.Parent = null;
                }
                mainPage = value;
                // This stub accepts a null page, which detaches the old page and leaves MainPage
                // empty, while Xamarin.Forms throws ArgumentNullException when MainPage is set to
                // null.
                if (value != null)
                {
                    value.Parent = this;
                }
                OnPropertyChanged();
            }
        }

        public ResourceDictionary Resources
        {
            get => resources ??= new ResourceDictionary();
            set => resources = value;
        }

        internal ResourceDictionary OwnResources => resources;

        internal override IEnumerable<Element> LogicalChildren => mainPage == null ? Enumerable.Empty<Element>() : new Element[] { mainPage };

        protected virtual void OnStart()
        {
        }

        internal void SendStart()
        {
            OnStart();
        }
    }

    public static class Device
    {
        public const string Android = "Android";

        /// <summary>
        /// This stub always reports Android, while Xamarin.Forms reports the platform the app is
        /// actually running on.
        /// </summary>
        public static string RuntimePlatform => Android;

        public static void BeginInvokeOnMainThread(Action action)
        {
            Ui.Post(action);
        }
    }

    public static class MessagingCenter
    {
        sealed class Subscription
        {
            public WeakReference Subscriber, Target;
            public Delegate Callback;
            public MethodInfo Method;
        }

        static readonly Dictionary<(string, Type, Type), List<Subscription>> subscriptions = new Dictionary<(string, Type, Type), List<Subscription>>();

        public static void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback) where TSender : class
        {
            Add(subscriber, (message, typeof(TSender), null), callback);
        }

        public static void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback) where TSender : class
        {
            Add(subscriber, (message, typeof(TSender), typeof(TArgs)), callback);
        }

        public static void Send<TSender>(TSender sender, string message) where TSender : class
        {
            Deliver((message, typeof(TSender), null), sender, new object[] { sender });
        }

        public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class
        {
            Deliver((message, typeof(TSender), typeof(TArgs)), sender, new object[] { sender, args });
        }

        public static void Unsubscribe<TSender>(object subscriber, string message) where TSender : class
        {
            Remove(subscriber, (message, typeof(TSender), null));
        }

        public static void Unsubscribe<TSender, TArgs>(object subscriber, string message) where TSender : class
        {
            Remove(subscriber, (message, typeof(TSender), typeof(TArgs)));
        }

        static void Add(object subscriber, (string, Type, Type) key, Delegate callback)
        {
            if (subscriber == null || callback == null)
            {
                throw new ArgumentNullException(subscriber == null ? nameof(subscriber) : nameof(callback));
            }
            var s = new Subscription { Subscriber = new WeakReference(subscriber) };
            if (callback.Target == subscriber)
            {
                s.Target = new WeakReference(subscriber);
                s.Method = callback.Method;
            }
            else
            {
                s.Callback = callback;
            }
            lock (subscriptions)
            {
                if (!subscriptions.TryGetValue(key, out var list))
                {
                    subscriptions[key] = list = new List<Subscription>();
                }
                list.Add(s);
            }
        }

        static void Remove(object subscriber, (string, Type, Type) key)
        {
            lock (subscriptions)
            {
                if (subscriptions.TryGetValue(key, out var list))
                {
                    list.RemoveAll(s => !s.Subscriber.IsAlive || s.Subscriber.Target == subscriber);
                }
            }
        }

        static void Deliver((string, Type, Type) key, object sender, object[] args)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }
            List<Subscription> list;
            lock (subscriptions)
            {
                if (!subscriptions.TryGetValue(key, out list))
                {
                    return;
                }
                list.RemoveAll(s => !s.Subscriber.IsAlive);
                list = list.ToList();
            }
            foreach (var s in list)
            {
                if (!s.Subscriber.IsAlive)
                {
                    continue;
                }
                try
                {
                    if (s.Callback != null)
                    {
                        s.Callback.DynamicInvoke(args);
                    }
                    else if (s.Target.Target is object target)
                    {
                        s.Method.Invoke(target, args);
                    }
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }
    }

    static class Ui
    {
        static readonly object gate = new object();
        static BlockingCollection<Action> queue;
        static Thread thread;
        static int pending;

        internal static bool IsUiThread => Thread.CurrentThread == thread;

        internal static void Start()
        {
            lock (gate)
            {
                if (thread != null)
                {
                    return;
                }
                var q = queue = new BlockingCollection<Action>();
                thread = new Thread(() => Loop(q)) { IsBackground = true, Name = "UI" };
                thread.Start();
            }
        }

        internal static void Stop()
        {
            Thread t;
            lock (gate)
            {
                t = thread;
                queue?.CompleteAdding();
                queue = null;
                thread = null;
            }
            if (t != null && t != Thread.CurrentThread)
            {
                t.Join(5000);
            }
        }

        internal static void Post(Action action)
        {
            lock (gate)
            {
                if (thread == null)
                {
                    Start();
                }
                Interlocked.Increment(ref pending);
                queue.Add(action);
            }
        }

        internal static void Invoke(Action action)
        {
            if (IsUiThread)
            {
                action();
                return;
            }
            Exception error = null;
            using var done = new ManualResetEventSlim();
            Post(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    done.Set();
                }
            });
            done.Wait();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        internal static bool WaitIdle(TimeSpan timeout)
        {
            if (IsUiThread)
            {
                throw new InvalidOperationException("WaitForIdle cannot run on the UI thread.");
            }
            var end = DateTime.UtcNow + timeout;
            var quiet = 0;
            while (DateTime.UtcNow < end)
            {
                quiet = Volatile.Read(ref pending) == 0 ? quiet + 1 : 0;
                if (quiet >= 3)
                {
                    return true;
                }
                Thread.Sleep(10);
            }
            return false;
        }

        static void Loop(BlockingCollection<Action> q)
        {
            SynchronizationContext.SetSynchronizationContext(new UiContext());
            foreach (var a in q.GetConsumingEnumerable())
            {
                try
                {
                    a();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("Unhandled exception on the UI thread: " + e);
                }
                finally
                {
                    Interlocked.Decrement(ref pending);
                }
            }
        }

        sealed class UiContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
                Ui.Post(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                Invoke(() => d(state));
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }

    public readonly record struct Color(double R, double G, double B, double A)
    {
        public static readonly Color Transparent = new Color(1, 1, 1, 0);
        public static readonly Color Red = new Color(1, 0, 0, 1);

        public Color(double r, double g, double b) : this(r, g, b, 1)
        {
        }

        public static Color FromHex(string hex)
        {
            var h = hex.TrimStart('#');
            if (h.Length == 3 || h.Length == 4)
            {
                h = string.Concat(h.Select(c => new string(c, 2)));
            }
            var v = uint.Parse(h, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            var a = h.Length == 8 ? (v >> 24) & 255 : 255;
            return new Color(((v >> 16) & 255) / 255.0, ((v >> 8) & 255) / 255.0, (v & 255) / 255.0, a / 255.0);
        }
    }

    public readonly record struct Thickness(double Left, double Top, double Right, double Bottom)
    {
        public Thickness(double uniformSize) : this(uniformSize, uniformSize, uniformSize, uniformSize)
        {
        }
    }

    public readonly record struct Rectangle(double X, double Y, double Width, double Height);

    public readonly record struct LayoutOptions(string Name)
    {
        public static readonly LayoutOptions Start = new LayoutOptions(nameof(Start));
        public static readonly LayoutOptions Center = new LayoutOptions(nameof(Center));
        public static readonly LayoutOptions End = new LayoutOptions(nameof(End));
        public static readonly LayoutOptions Fill = new LayoutOptions(nameof(Fill));
        public static readonly LayoutOptions StartAndExpand = new LayoutOptions(nameof(StartAndExpand));
        public static readonly LayoutOptions FillAndExpand = new LayoutOptions(nameof(FillAndExpand));
    }

    public enum GridUnitType { Absolute, Star, Auto }

    public readonly record struct GridLength(double Value, GridUnitType GridUnitType)
    {
        public static readonly GridLength Star = new GridLength(1, GridUnitType.Star);
        public static readonly GridLength Auto = new GridLength(1, GridUnitType.Auto);

        public GridLength(double value) : this(value, GridUnitType.Absolute)
        {
        }

        public static implicit operator GridLength(double absoluteValue)
        {
            return new GridLength(absoluteValue);
        }
    }

    public enum TextAlignment { Start, Center, End }

    public enum LineBreakMode { WordWrap, TailTruncation }

    public enum Aspect { AspectFit, AspectFill }

    public enum StackOrientation { Vertical, Horizontal }

    [Flags]
    public enum AbsoluteLayoutFlags { None = 0, All = 15, PositionProportional = 3 }

    public enum ReturnType { Default, Next, Done }

    public enum SeparatorVisibility { Default, None }

    public enum ListViewCachingStrategy { RetainElement, RecycleElement }

    public sealed class Keyboard
    {
        public static readonly Keyboard Email = new Keyboard();
    }

    public abstract class TypeConverter
    {
        public abstract object ConvertFromInvariantString(string value);
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TypeConverterAttribute : Attribute
    {
        /// <summary>
        /// This stub ignores the converter type it is given, while Xamarin.Forms keeps the type's
        /// name in ConverterTypeName.
        /// </summary>
        public TypeConverterAttribute(Type type)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name)
        {
            Name = name;
        }

        internal string Name { get; }
    }

    public sealed class GridLengthTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            var v = value.Trim();
            if (v.Equals("Auto", StringComparison.OrdinalIgnoreCase))
            {
                return GridLength.Auto;
            }
            if (v.EndsWith("*"))
            {
                return new GridLength(v.Length == 1 ? 1 : double.Parse(v.TrimEnd('*'), CultureInfo.InvariantCulture), GridUnitType.Star);
            }
            return new GridLength(double.Parse(v, CultureInfo.InvariantCulture));
        }
    }

    public sealed class Easing
    {
        /// <summary>
        /// This stub's Easing carries no curve, so SinIn is only a marker object, while the
        /// Xamarin.Forms Easing wraps a function that maps animation progress and SinIn follows a
        /// sine curve.
        /// </summary>
        public static readonly Easing SinIn = new Easing();
    }

    public sealed class EasingTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            return TypeConversion.FromString(value, typeof(Easing));
        }
    }
}

namespace Xamarin.Forms.Internals
{
    public sealed class NameScope
    {
        readonly Dictionary<string, object> names = new Dictionary<string, object>();
        internal NameScope Parent;

        internal void Register(string name, object item)
        {
            if (names.ContainsKey(name))
            {
                throw new ArgumentException($"An element with the name \"{name}\" already exists in this NameScope");
            }
            names[name] = item;
        }

        internal object Find(string name)
        {
            return names.TryGetValue(name, out var o) ? o : Parent?.Find(name);
        }
    }
}
