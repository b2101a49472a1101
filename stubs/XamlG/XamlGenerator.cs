// Stands in for Xamarin.Forms' XamlG build task, which does not run on plain .NET. It is a Roslyn incremental
// source generator. For each AdditionalFiles item ending in ".xaml" whose root has x:Class, it writes
// "<x:Class>.xaml.g.cs": the partial class (no base class; the code-behind declares it) with one private field per
// x:Name found outside DataTemplate/*Template property elements and outside resource dictionaries, and a
// private InitializeComponent() that calls Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(Class)) and then
// sets each field with Xamarin.Forms.NameScopeExtensions.FindByName<T>(this, "Name").
// Written for this app from what its XAML needs; not derived from Xamarin's sources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Text;

namespace XamlG
{
    [Generator(LanguageNames.CSharp)]
    public sealed class XamlGenerator : IIncrementalGenerator
    {
        const string FormsNs = "http://xamarin.com/schemas/2014/forms";
        const string X2009 = "http://schemas.microsoft.com/winfx/2009/xaml";
        const string Gen = "[global::System.CodeDom.Compiler.GeneratedCode(\"XamlG\", \"1.0\")]";
        const string Fallback = "global::Xamarin.Forms.View";

        static DiagnosticDescriptor Rule(string id, string title, string format) =>
            new DiagnosticDescriptor(id, title, format, "XamlG", DiagnosticSeverity.Warning, isEnabledByDefault: true);
        static readonly DiagnosticDescriptor BadXml = Rule("XG0001", "XAML not readable", "XAML file '{0}' could not be read: {1}");
        static readonly DiagnosticDescriptor DupClass = Rule("XG0002", "Duplicate x:Class", "x:Class '{0}' is also declared by '{1}'; no code is generated for this file");
        static readonly DiagnosticDescriptor BadClass = Rule("XG0003", "Invalid x:Class", "x:Class '{0}' is not a valid C# type name; no code is generated");
        static readonly DiagnosticDescriptor Unresolved = Rule("XG0004", "Unresolved element type", "Type of element '{0}' (x:Name '{1}') was not found; field declared as Xamarin.Forms.View");
        static readonly DiagnosticDescriptor BadName = Rule("XG0005", "Unusable x:Name", "x:Name '{0}' {1}; no field is generated for it");

        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            var files = context.AdditionalTextsProvider
                .Where(t => t.Path.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase))
                .Select(Parse)
                .Where(f => f != null)
                .Collect();
            context.RegisterSourceOutput(files.Combine(context.CompilationProvider), (spc, p) => Emit(spc, p.Left, p.Right));
        }

        // ---- model (value-equal, so the parse step caches) ----
        sealed record TypeRef(string ClrNamespace, string Name);
        sealed record Named(string Name, string Tag, TypeRef Type, int Line, int Column);
        sealed record XamlFile(string Path, string ClassName, EquatableArray<Named> Names, string Error, int Line, int Column);

        // ---- parse ----
        static XamlFile Parse(AdditionalText text, CancellationToken ct)
        {
            var source = text.GetText(ct);
            if (source == null) return new XamlFile(text.Path, null, default, "the file could not be opened", 0, 0);
            XElement root;
            try { root = XDocument.Parse(source.ToString(), LoadOptions.SetLineInfo).Root; }
            catch (XmlException e) { return new XamlFile(text.Path, null, default, e.Message, e.LineNumber, e.LinePosition); }
            var cls = XAttr(root, "Class");
            if (cls == null) return null; // no code-behind class: nothing to generate
            var names = new List<Named>();
            Visit(root, names, ct);
            return new XamlFile(text.Path, cls.Value.Trim(), new EquatableArray<Named>(names.ToArray()), null, 0, 0);
        }

        static void Visit(XElement e, List<Named> names, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();
            string local = e.Name.LocalName;
            int dot = local.IndexOf('.');
            var name = dot < 0 ? XAttr(e, "Name") : null; // property elements cannot be named
            if (name != null)
            {
                var li = (IXmlLineInfo)name;
                names.Add(new Named(name.Value.Trim(), local, new TypeRef(ClrNamespace(e.Name.NamespaceName), local), li.LineNumber, li.LinePosition));
            }
            // Names inside templates belong to each realised item, names inside resources to the dictionary.
            string prop = dot < 0 ? null : local.Substring(dot + 1);
            if (local == "DataTemplate" || local == "ResourceDictionary"
                || (prop != null && (prop.EndsWith("Template", StringComparison.Ordinal) || prop == "Resources")))
                return;
            foreach (var child in e.Elements())
                Visit(child, names, ct);
        }

        static XAttribute XAttr(XElement e, string local) => e.Attribute(XName.Get(local, X2009));

        static string ClrNamespace(string xmlns)
        {
            if (xmlns == FormsNs) return "Xamarin.Forms";
            if (xmlns == X2009) return "System"; // x:String, x:Int32, x:Object ...
            if (xmlns.StartsWith("clr-namespace:", StringComparison.Ordinal))
                return xmlns.Substring("clr-namespace:".Length).Split(';')[0].Trim();
            return null;
        }

        // ---- resolve and write ----
        static void Emit(SourceProductionContext spc, ImmutableArray<XamlFile> files, Compilation compilation)
        {
            var firstFile = new Dictionary<string, string>(StringComparer.Ordinal);
            foreach (var f in files.OrderBy(f => f.Path, StringComparer.Ordinal))
            {
                spc.CancellationToken.ThrowIfCancellationRequested();
                if (f.Error != null) { spc.ReportDiagnostic(Diagnostic.Create(BadXml, Loc(f.Path, f.Line, f.Column), f.Path, f.Error)); continue; }
                if (f.ClassName.Split('.').Any(p => !SyntaxFacts.IsValidIdentifier(p)))
                { spc.ReportDiagnostic(Diagnostic.Create(BadClass, Loc(f.Path, 1, 1), f.ClassName)); continue; }
                if (firstFile.TryGetValue(f.ClassName, out var first))
                { spc.ReportDiagnostic(Diagnostic.Create(DupClass, Loc(f.Path, 1, 1), f.ClassName, first)); continue; }
                firstFile[f.ClassName] = f.Path;
                spc.AddSource(f.ClassName + ".xaml.g.cs", SourceText.From(Generate(spc, f, compilation), Encoding.UTF8));
            }
        }

        static string Generate(SourceProductionContext spc, XamlFile f, Compilation compilation)
        {
            int dot = f.ClassName.LastIndexOf('.');
            string ns = dot < 0 ? null : f.ClassName.Substring(0, dot), cls = f.ClassName.Substring(dot + 1);
            string indent = ns == null ? "" : "    ", member = indent + "    ", body = indent + "        ";
            var fields = new StringBuilder();
            var sets = new StringBuilder();
            var seen = new HashSet<string>(StringComparer.Ordinal);
            foreach (var n in f.Names)
            {
                var loc = Loc(f.Path, n.Line, n.Column);
                if (!SyntaxFacts.IsValidIdentifier(n.Name))
                { spc.ReportDiagnostic(Diagnostic.Create(BadName, loc, n.Name, "is not a valid C# identifier")); continue; }
                if (!seen.Add(n.Name))
                { spc.ReportDiagnostic(Diagnostic.Create(BadName, loc, n.Name, "is used twice in this file")); continue; }
                string id = SyntaxFacts.GetKeywordKind(n.Name) != SyntaxKind.None ? "@" + n.Name : n.Name;
                var t = Resolve(compilation, n.Type);
                if (t == null) spc.ReportDiagnostic(Diagnostic.Create(Unresolved, loc, n.Tag, n.Name));
                string type = t?.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat) ?? Fallback;
                fields.Append(member).AppendLine(Gen)
                      .Append(member).Append("private ").Append(type).Append(' ').Append(id).AppendLine(";");
                sets.Append(body).Append(id).Append(" = global::Xamarin.Forms.NameScopeExtensions.FindByName<")
                    .Append(type).Append(">(this, \"").Append(n.Name).AppendLine("\");");
            }

            var sb = new StringBuilder();
            sb.AppendLine("// <auto-generated>")
              .Append("//   Written by the XamlG stand-in (stubs/XamlG) from ").AppendLine(System.IO.Path.GetFileName(f.Path))
              .AppendLine("// </auto-generated>")
              .AppendLine("#nullable disable");
            if (ns != null) sb.Append("namespace ").AppendLine(ns).AppendLine("{");
            sb.Append(indent).Append("partial class ").AppendLine(cls).Append(indent).AppendLine("{");
            sb.Append(fields);
            if (fields.Length > 0) sb.AppendLine();
            sb.Append(member).AppendLine(Gen)
              .Append(member).AppendLine("private void InitializeComponent()")
              .Append(member).AppendLine("{")
              .Append(body).Append("global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::").Append(f.ClassName).AppendLine("));")
              .Append(sets)
              .Append(member).AppendLine("}");
            sb.Append(indent).AppendLine("}");
            if (ns != null) sb.AppendLine("}");
            return sb.ToString();
        }

        // Namespace + tag through GetTypeByMetadataName; if that fails (absent or ambiguous), the first match in
        // this assembly, then the references in name order.
        static ITypeSymbol Resolve(Compilation compilation, TypeRef t)
        {
            if (t.ClrNamespace == null) return null;
            string meta = (t.ClrNamespace.Length > 0 ? t.ClrNamespace + "." : "") + t.Name;
            return compilation.GetTypeByMetadataName(meta)
                ?? new[] { compilation.Assembly }
                    .Concat(compilation.SourceModule.ReferencedAssemblySymbols.OrderBy(a => a.Identity.Name, StringComparer.Ordinal))
                    .Select(a => a.GetTypeByMetadataName(meta)).FirstOrDefault(s => s != null);
        }

        static Location Loc(string path, int line, int column)
        {
            var p = new LinePosition(Math.Max(line - 1, 0), Math.Max(column - 1, 0));
            return Location.Create(path, default(TextSpan), new LinePositionSpan(p, p));
        }
    }

    readonly struct EquatableArray<T> : IEquatable<EquatableArray<T>>, IEnumerable<T> where T : IEquatable<T>
    {
        readonly T[] items;
        public EquatableArray(T[] items) { this.items = items; }
        T[] Items => items ?? Array.Empty<T>();
        public bool Equals(EquatableArray<T> other) => Items.SequenceEqual(other.Items);
        public override bool Equals(object obj) => obj is EquatableArray<T> other && Equals(other);
        public override int GetHashCode() => Items.Aggregate(17, (h, i) => h * 31 + (i == null ? 0 : i.GetHashCode()));
        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)Items).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace System.Runtime.CompilerServices
{
    // Lets the records above compile for netstandard2.0.
    internal static class IsExternalInit { }
}
