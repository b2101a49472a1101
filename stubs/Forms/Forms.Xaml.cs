// Stand-in for Xamarin.Forms.Xaml, not the real library: the runtime XAML loader. LoadFromXaml finds the embedded
// .xaml whose x:Class is the calling type, creates its elements, registers x:Name, sets attributes, property
// elements and content, applies {Binding}, {StaticResource}, {x:Reference}, {x:Static},
// x:Arguments and attached properties, and keeps DataTemplates as templates built per item later.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Xaml
{
    /// <summary>
    /// Only Compile is defined in this stub; Xamarin.Forms also defines Skip.
    /// </summary>
    public enum XamlCompilationOptions { Compile = 2 }

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class, Inherited = false)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        /// <summary>
        /// The option is ignored in this stub, which loads every page's XAML at run time through
        /// LoadFromXaml. Xamarin.Forms keeps the option in the attribute's XamlCompilationOptions
        /// property.
        /// </summary>
        public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class XamlFilePathAttribute : Attribute
    {
        /// <summary>
        /// The path is ignored in this stub, unlike Xamarin.Forms, which exposes it as the
        /// attribute's FilePath.
        /// </summary>
        public XamlFilePathAttribute(string filePath)
        {
        }
    }

    public class XamlParseException : Exception
    {
        /// <summary>
        /// The stub's exception carries only the message, with no XML line or position.
        /// Xamarin.Forms' XamlParseException also records the line info of the element that failed.
        /// </summary>
        public XamlParseException(string message) : base(message)
        {
        }
    }

    public static class Extensions
    {
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            new XamlBuilder(callingType.Assembly).LoadRoot(view, XamlBuilder.Document(callingType));
            return view;
        }
    }

    sealed class XamlBuilder
    {
        const string Forms = "http://xamarin.com/schemas/2014/forms";
        const string X = "http://schemas.microsoft.com/winfx/2009/xaml";
        static readonly ConcurrentDictionary<Type, XElement> documents = new ConcurrentDictionary<Type, XElement>();
        static readonly ConcurrentDictionary<(string, string), Type> types = new ConcurrentDictionary<(string, string), Type>();
        readonly Assembly assembly;
        readonly Dictionary<XElement, object> made = new Dictionary<XElement, object>();
        readonly HashSet<XAttribute> consumed = new HashSet<XAttribute>();
        NameScope scope;

        internal XamlBuilder(Assembly assembly)
        {
            this.assembly = assembly;
        }

        internal static XElement Document(Type type)
        {
            return documents.GetOrAdd(type, t =>
            {
                foreach (var name in t.Assembly.GetManifestResourceNames().Where(n => n.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase)))
                {
                    using var stream = t.Assembly.GetManifestResourceStream(name);
                    var root = XDocument.Load(stream).Root;
                    if ((string)root.Attribute(XName.Get("Class", X)) == t.FullName)
                    {
                        return root;
                    }
                }
                throw new XamlParseException($"No embedded XAML resource has x:Class=\"{t.FullName}\"");
            });
        }

        internal void LoadRoot(object root, XElement element)
        {
            scope = new NameScope();
            if (root is Element e)
            {
                e.Scope = scope;
            }
            made[element] = root;
            CreateChildren(element);
            Apply(element, root, new List<object>());
        }

        object LoadTemplate(XElement content, NameScope parentScope, List<object> parents)
        {
            scope = new NameScope { Parent = parentScope };
            if (Create(content) is Element e)
            {
                e.Scope = scope;
            }
            return Build(content, parents);
        }

        static bool Ignored(XElement e)
        {
            var ns = e.Name.NamespaceName;
            return ns != Forms && ns != X && !ns.StartsWith("clr-namespace:");
        }

        static bool IsProperty(XElement e)
        {
            return e.Name.LocalName.Contains('.') || e.Name == XName.Get("Arguments", X);
        }

        void CreateChildren(XElement element)
        {
            foreach (var c in element.Elements().Where(c => !Ignored(c)))
            {
                if (c.Name == XName.Get("Arguments", X))
                {
                    continue;
                }
                if (IsProperty(c))
                {
                    foreach (var v in c.Elements().Where(v => !Ignored(v)))
                    {
                        Create(v);
                    }
                }
                else
                {
                    Create(c);
                }
            }
        }

        object Create(XElement element)
        {
            var type = ResolveType(element.Name.NamespaceName, element.Name.LocalName);
            if (type == typeof(DataTemplate))
            {
                return null;
            }
            var o = Instantiate(element, type);
            made[element] = o;
            var name = (string)element.Attribute(XName.Get("Name", X));
            if (name != null)
            {
                scope.Register(name, o);
                if (o is Element e)
                {
                    e.StyleId ??= name;
                }
            }
            CreateChildren(element);
            return o;
        }

        object Instantiate(XElement element, Type type)
        {
            var args = element.Element(XName.Get("Arguments", X));
            if (args != null)
            {
                return Activator.CreateInstance(type, args.Elements().Select(a => Instantiate(a, ResolveType(a.Name.NamespaceName, a.Name.LocalName))).ToArray());
            }
            if (!element.HasElements && !string.IsNullOrWhiteSpace(element.Value))
            {
                return TypeConversion.FromString(element.Value, type);
            }
            foreach (var ctor in type.GetConstructors().Where(c => c.GetParameters().Length > 0).OrderByDescending(c => c.GetParameters().Length))
            {
                var ps = ctor.GetParameters();
                var attrs = ps.Select(p => element.Attributes().FirstOrDefault(a => a.Name.Namespace == XNamespace.None && string.Equals(a.Name.LocalName, p.Name, StringComparison.OrdinalIgnoreCase))
                    ?? (ps.Length == 1 && p.ParameterType == typeof(ListViewCachingStrategy) ? element.Attribute("CachingStrategy") : null)).ToArray();
                if (attrs.All(a => a != null))
                {
                    consumed.UnionWith(attrs);
                    return ctor.Invoke(ps.Select((p, i) => ConvertString(attrs[i].Value, p.ParameterType, element, null)).ToArray());
                }
            }
            return Activator.CreateInstance(type);
        }

        object Build(XElement element, List<object> parents)
        {
            if (ResolveType(element.Name.NamespaceName, element.Name.LocalName) == typeof(DataTemplate))
            {
                var content = element.Elements().First(c => !Ignored(c));
                var parentScope = scope;
                var captured = parents.ToList();
                return new DataTemplate(() => new XamlBuilder(assembly).LoadTemplate(content, parentScope, captured));
            }
            var o = made[element];
            Apply(element, o, parents);
            return o;
        }

        void Apply(XElement element, object target, List<object> parents)
        {
            var chain = parents.Append(target).ToList();
            var children = element.Elements().Where(c => !Ignored(c) && c.Name != XName.Get("Arguments", X)).ToList();
            foreach (var p in children.Where(c => IsProperty(c) && c.Name.LocalName.EndsWith(".Resources")))
            {
                SetPropertyElement(p, target, chain);
            }
            foreach (var a in element.Attributes())
            {
                var ns = a.Name.NamespaceName;
                if (a.IsNamespaceDeclaration || consumed.Contains(a) || !(ns.Length == 0 || ns == Forms || ns.StartsWith("clr-namespace:"))
                    || (a.Name.LocalName == "CachingStrategy" && target is ListView))
                {
                    continue;
                }
                var name = a.Name.LocalName;
                var dot = name.IndexOf('.');
                var owner = dot < 0 ? null : ResolveType(ns.Length == 0 ? element.GetDefaultNamespace().NamespaceName : ns, name.Substring(0, dot));
                SetMember(target, owner, dot < 0 ? name : name.Substring(dot + 1), Value(a.Value, element, chain), element, chain);
            }
            foreach (var c in children)
            {
                if (!IsProperty(c))
                {
                    AddContent(target, c, Build(c, chain));
                }
                else if (!c.Name.LocalName.EndsWith(".Resources"))
                {
                    SetPropertyElement(c, target, chain);
                }
            }
        }

        void SetPropertyElement(XElement p, object target, List<object> chain)
        {
            var name = p.Name.LocalName;
            var dot = name.IndexOf('.');
            var owner = ResolveType(p.Name.NamespaceName, name.Substring(0, dot));
            var property = name.Substring(dot + 1);
            var values = p.Elements().Where(c => !Ignored(c)).Select(c => (c, Build(c, chain))).ToList();
            if (values.Count == 1 && SetMember(target, owner, property, values[0].Item2, p, chain, true))
            {
                return;
            }
            var (bp, pi) = Member(target.GetType(), property);
            var current = bp != null ? ((BindableObject)target).GetValue(bp) : pi?.GetValue(target);
            foreach (var (c, v) in values)
            {
                if (current is ResourceDictionary rd)
                {
                    rd.Add(Key(c), v);
                }
                else if (current is IList list)
                {
                    list.Add(v);
                }
                else
                {
                    throw new XamlParseException($"Cannot set {name} on {target.GetType().Name}");
                }
            }
        }

        void AddContent(object target, XElement child, object value)
        {
            if (target is ResourceDictionary rd)
            {
                rd.Add(Key(child), value);
                return;
            }
            var cp = target.GetType().GetCustomAttribute<ContentPropertyAttribute>(true)?.Name ?? throw new XamlParseException($"{target.GetType().Name} has no content property");
            var (bp, pi) = Member(target.GetType(), cp);
            var current = bp != null ? ((BindableObject)target).GetValue(bp) : pi.GetValue(target);
            if (current is IList list && !(value is IList))
            {
                list.Add(value);
            }
            else
            {
                SetMember(target, null, cp, value, child, null);
            }
        }

        static string Key(XElement e)
        {
            return (string)e.Attribute(XName.Get("Key", X)) ?? throw new XamlParseException($"{e.Name.LocalName} in a ResourceDictionary needs an x:Key");
        }

        bool SetMember(object target, Type owner, string name, object value, XElement context, List<object> chain, bool onlyIfAssignable = false)
        {
            BindableProperty bp;
            PropertyInfo pi = null;
            if (owner != null && !owner.IsInstanceOfType(target))
            {
                bp = StaticProperty(owner, name) ?? throw new XamlParseException($"No attached property {owner.Name}.{name}");
            }
            else
            {
                (bp, pi) = Member(target.GetType(), name);
                if (bp == null && pi == null)
                {
                    throw new XamlParseException($"No property {name} on {target.GetType().Name}");
                }
            }
            var type = bp?.ReturnType ?? pi.PropertyType;
            if (value is BindingBase binding && bp != null && !typeof(BindingBase).IsAssignableFrom(type))
            {
                ((BindableObject)target).SetBinding(bp, binding);
                return true;
            }
            if (value is string s && type != typeof(string) && type != typeof(object))
            {
                value = ConvertString(s, type, context, chain);
            }
            if (onlyIfAssignable && (value != null && !type.IsInstanceOfType(value) || (bp == null && !pi.CanWrite)))
            {
                return false;
            }
            if (bp != null)
            {
                ((BindableObject)target).SetValue(bp, value);
            }
            else
            {
                pi.SetValue(target, TypeConversion.Convert(value, pi.PropertyType));
            }
            return true;
        }

        static (BindableProperty, PropertyInfo) Member(Type type, string name)
        {
            return (StaticProperty(type, name), BindingExpression.Find(type, name));
        }

        static BindableProperty StaticProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var f = t.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
                if (f?.GetValue(null) is BindableProperty p)
                {
                    return p;
                }
            }
            return null;
        }

        object ConvertString(string s, Type type, XElement context, List<object> chain)
        {
            if (type == typeof(Type))
            {
                return ResolveName(s, context);
            }
            if (type == typeof(BindableProperty))
            {
                var dot = s.IndexOf('.');
                var owner = dot >= 0 ? ResolveName(s.Substring(0, dot), context) : chain?.OfType<TriggerBase>().LastOrDefault()?.TargetType;
                return StaticProperty(owner ?? typeof(VisualElement), s.Substring(dot + 1)) ?? throw new XamlParseException($"No bindable property {s}");
            }
            return TypeConversion.FromString(s, Nullable.GetUnderlyingType(type) ?? type);
        }

        Type ResolveName(string qualified, XElement context)
        {
            var colon = qualified.IndexOf(':');
            var ns = colon < 0 ? context.GetDefaultNamespace() : context.GetNamespaceOfPrefix(qualified.Substring(0, colon));
            return ResolveType(ns?.NamespaceName ?? "", qualified.Substring(colon + 1));
        }

        Type ResolveType(string ns, string name)
        {
            return types.GetOrAdd((ns, name), k =>
            {
                string clr, assemblyName = null;
                if (ns == Forms)
                {
                    clr = "Xamarin.Forms";
                }
                else if (ns.StartsWith("clr-namespace:"))
                {
                    var parts = ns.Substring(14).Split(';');
                    clr = parts[0];
                    assemblyName = parts.Skip(1).Select(p => p.Split('=')).FirstOrDefault(p => p[0].Trim() == "assembly")?[1].Trim();
                }
                else
                {
                    throw new XamlParseException($"Unknown xmlns \"{ns}\" for {name}");
                }
                var full = clr + "." + name;
                return Candidates(assemblyName).Select(a => a.GetType(full)).FirstOrDefault(t => t != null) ?? throw new XamlParseException($"Type {name} not found in xmlns {ns}");
            });
        }

        IEnumerable<Assembly> Candidates(string assemblyName)
        {
            if (assemblyName != null)
            {
                Assembly named = null;
                try
                {
                    named = Assembly.Load(assemblyName);
                }
                catch (Exception)
                {
                }
                if (named != null)
                {
                    yield return named;
                }
            }
            yield return assembly;
            yield return typeof(Element).Assembly;
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                yield return a;
            }
        }

        object Value(string text, XElement context, List<object> chain)
        {
            if (!text.StartsWith("{"))
            {
                return text;
            }
            var i = 0;
            return Markup(text, ref i, context, chain);
        }

        object Markup(string s, ref int i, XElement context, List<object> chain)
        {
            i++;
            var start = i;
            while (i < s.Length && !char.IsWhiteSpace(s[i]) && s[i] != '}' && s[i] != ',')
            {
                i++;
            }
            var name = s.Substring(start, i - start);
            var positional = new List<object>();
            var named = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            while (true)
            {
                while (i < s.Length && (char.IsWhiteSpace(s[i]) || s[i] == ','))
                {
                    i++;
                }
                if (i >= s.Length || s[i] == '}')
                {
                    i++;
                    break;
                }
                if (s[i] == '{')
                {
                    positional.Add(Markup(s, ref i, context, chain));
                    continue;
                }
                var token = Token(s, ref i, true);
                if (i < s.Length && s[i] == '=')
                {
                    i++;
                    while (char.IsWhiteSpace(s[i]))
                    {
                        i++;
                    }
                    named[token.Trim()] = s[i] == '{' ? Markup(s, ref i, context, chain) : Token(s, ref i, false);
                }
                else
                {
                    positional.Add(token);
                }
            }
            object Arg(string key)
            {
                return positional.Count > 0 ? positional[0] : named.TryGetValue(key, out var v) ? v : null;
            }
            switch (name)
            {
                case "Binding":
                    var b = new Binding { Path = (string)Arg("Path") };
                    foreach (var kv in named.Where(kv => !kv.Key.Equals("Path", StringComparison.OrdinalIgnoreCase)))
                    {
                        var pi = typeof(Binding).GetProperty(kv.Key) ?? throw new XamlParseException($"Binding has no {kv.Key}");
                        pi.SetValue(b, kv.Value is string str && pi.PropertyType != typeof(string) && pi.PropertyType != typeof(object) ? TypeConversion.FromString(str, pi.PropertyType) : kv.Value);
                    }
                    return b;
                case "StaticResource":
                    return Resource((string)Arg("Key"), chain);
                case "x:Reference":
                    var refName = (string)Arg("Name");
                    return scope.Find(refName) ?? throw new XamlParseException($"Can not find the object referenced by `{refName}`");
                case "x:Static":
                    var member = (string)Arg("Member");
                    var dot = member.LastIndexOf('.');
                    var type = ResolveName(member.Substring(0, dot), context);
                    var m = member.Substring(dot + 1);
                    // A static field or property whose value is null ends in the "No static
                    // member" exception in this stub. Xamarin.Forms' x:Static returns the null.
                    return type.GetField(m, BindingFlags.Public | BindingFlags.Static)?.GetValue(null) ?? type.GetProperty(m, BindingFlags.Public | BindingFlags.Static)?.GetValue(null)
                        ?? throw new XamlParseException($"No static member {member}");
                // Only Binding, StaticResource, x:Reference and x:Static are understood in this
                // stub, and any other extension throws. Xamarin.Forms also handles others, such as
                // DynamicResource, TemplateBinding, x:Type and x:Null.
                default:
                    throw new XamlParseException($"Unknown markup extension {name}");
            }
        }

        static string Token(string s, ref int i, bool stopAtEquals)
        {
            if (s[i] == '\'')
            {
                var end = s.IndexOf('\'', i + 1);
                var quoted = s.Substring(i + 1, end - i - 1);
                i = end + 1;
                return quoted;
            }
            var start = i;
            while (i < s.Length && s[i] != ',' && s[i] != '}' && !(stopAtEquals && s[i] == '='))
            {
                i++;
            }
            return s.Substring(start, i - start).Trim();
        }

        static object Resource(string key, List<object> chain)
        {
            foreach (var o in Enumerable.Reverse(chain))
            {
                var rd = o as ResourceDictionary ?? (o as VisualElement)?.OwnResources ?? (o as Application)?.OwnResources;
                if (rd != null && rd.TryGetValue(key, out var v))
                {
                    return v;
                }
            }
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var app))
            {
                return app;
            }
            throw new XamlParseException($"StaticResource not found for key {key}");
        }
    }
}
