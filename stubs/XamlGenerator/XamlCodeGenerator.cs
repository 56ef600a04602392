// Stands in for the Xamarin.Forms build-time XAML code generator (XamlG): InitializeComponent and x:Name fields per x:Class.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.Text;

namespace XamlGenerator
{
    [Generator(LanguageNames.CSharp)]
    public sealed class XamlCodeGenerator : IIncrementalGenerator
    {
        const string FormsUri = "http://xamarin.com/schemas/2014/forms";
        const string XUri = "http://schemas.microsoft.com/winfx/2009/xaml";
        const string XUri2006 = "http://schemas.microsoft.com/winfx/2006/xaml";

        sealed class TypeRef
        {
            public string Namespace;   // CLR namespace, or null for the x: namespace
            public string Name;
            public List<TypeRef> Args = new List<TypeRef>();
        }

        sealed class XamlInfo
        {
            public string Path;
            public string ClassName;
            public TypeRef Root;
            public List<KeyValuePair<string, TypeRef>> Names = new List<KeyValuePair<string, TypeRef>>();
        }

        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            var infos = context.AdditionalTextsProvider
                .Where(t => t.Path.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase))
                .Select((t, ct) => Parse(t.Path, t.GetText(ct)))
                .Where(i => i != null)
                .Collect();
            context.RegisterSourceOutput(infos.Combine(context.CompilationProvider), (spc, pair) => Emit(spc, pair.Left, pair.Right));
        }

        static XamlInfo Parse(string path, SourceText text)
        {
            if (text == null) return null;
            XDocument doc;
            try { doc = XDocument.Parse(text.ToString()); }
            catch (Exception) { return null; }
            var root = doc.Root;
            var cls = (string)root?.Attribute(XName.Get("Class", XUri)) ?? (string)root?.Attribute(XName.Get("Class", XUri2006));
            if (string.IsNullOrWhiteSpace(cls)) return null;
            var info = new XamlInfo { Path = path, ClassName = cls.Trim(), Root = ElementType(root) };
            Collect(root, info, true);
            return info;
        }

        static void Collect(XElement e, XamlInfo info, bool isRoot)
        {
            if (!isRoot && e.Name.NamespaceName == FormsUri && (e.Name.LocalName == "DataTemplate" || e.Name.LocalName == "ControlTemplate"))
                return; // names inside a template belong to the template's own name scope
            var name = (string)e.Attribute(XName.Get("Name", XUri)) ?? (string)e.Attribute(XName.Get("Name", XUri2006));
            if (!isRoot && !string.IsNullOrWhiteSpace(name) && !e.Name.LocalName.Contains("."))
                info.Names.Add(new KeyValuePair<string, TypeRef>(name.Trim(), ElementType(e)));
            foreach (var c in e.Elements()) Collect(c, info, false);
        }

        static TypeRef ElementType(XElement e)
        {
            var t = new TypeRef { Namespace = ClrNamespace(e.Name.NamespaceName), Name = e.Name.LocalName };
            var targs = (string)e.Attribute(XName.Get("TypeArguments", XUri)) ?? (string)e.Attribute(XName.Get("TypeArguments", XUri2006));
            if (!string.IsNullOrWhiteSpace(targs))
                foreach (var a in targs.Split(','))
                {
                    var s = a.Trim();
                    var i = s.IndexOf(':');
                    var ns = i < 0 ? e.GetDefaultNamespace().NamespaceName : e.GetNamespaceOfPrefix(s.Substring(0, i))?.NamespaceName ?? "";
                    t.Args.Add(new TypeRef { Namespace = ClrNamespace(ns), Name = i < 0 ? s : s.Substring(i + 1) });
                }
            return t;
        }

        static string ClrNamespace(string uri)
        {
            if (uri == FormsUri) return "Xamarin.Forms";
            if (uri == XUri || uri == XUri2006) return null;
            if (uri.StartsWith("clr-namespace:", StringComparison.Ordinal))
            {
                var rest = uri.Substring("clr-namespace:".Length);
                var i = rest.IndexOf(';');
                return (i < 0 ? rest : rest.Substring(0, i)).Trim();
            }
            if (uri.StartsWith("using:", StringComparison.Ordinal)) return uri.Substring(6).Trim();
            return uri;
        }

        static readonly Dictionary<string, string> XTypes = new Dictionary<string, string>
        {
            { "String", "System.String" }, { "Object", "System.Object" }, { "Boolean", "System.Boolean" }, { "Int32", "System.Int32" },
            { "Int64", "System.Int64" }, { "Double", "System.Double" }, { "Single", "System.Single" }, { "Decimal", "System.Decimal" },
            { "Byte", "System.Byte" }, { "Char", "System.Char" }, { "TimeSpan", "System.TimeSpan" }, { "DateTime", "System.DateTime" },
            { "Uri", "System.Uri" }, { "Int16", "System.Int16" },
        };

        static ITypeSymbol Resolve(Compilation comp, TypeRef t)
        {
            string meta;
            if (t.Namespace == null)
            {
                if (!XTypes.TryGetValue(t.Name, out meta)) return null;
            }
            else meta = t.Namespace + "." + t.Name;
            if (t.Args.Count > 0) meta += "`" + t.Args.Count;
            var named = Find(comp, meta) ?? (t.Namespace == "Xamarin.Forms" ? Find(comp, "Xamarin.Forms.Xaml." + t.Name) : null);
            if (named == null) return null;
            if (t.Args.Count == 0) return named;
            var args = t.Args.Select(a => Resolve(comp, a)).ToArray();
            if (args.Any(a => a == null)) return null;
            return named.Construct(args);
        }

        static INamedTypeSymbol Find(Compilation comp, string meta)
        {
            var own = comp.Assembly.GetTypeByMetadataName(meta);
            if (own != null) return own;
            var t = comp.GetTypeByMetadataName(meta);
            if (t != null) return t;
            return comp.GetTypesByMetadataName(meta).FirstOrDefault(x => x.DeclaredAccessibility == Accessibility.Public);
        }

        static void Emit(SourceProductionContext spc, ImmutableArray<XamlInfo> infos, Compilation comp)
        {
            var done = new HashSet<string>();
            foreach (var info in infos.OrderBy(i => i.Path, StringComparer.Ordinal))
            {
                if (!done.Add(info.ClassName)) continue;
                var cls = comp.Assembly.GetTypeByMetadataName(info.ClassName);
                if (cls == null || cls.TypeKind != TypeKind.Class) continue;
                if (cls.DeclaringSyntaxReferences.Any(r => r.GetSyntax() is Microsoft.CodeAnalysis.CSharp.Syntax.TypeDeclarationSyntax d
                        && !d.Modifiers.Any(m => m.IsKind(Microsoft.CodeAnalysis.CSharp.SyntaxKind.PartialKeyword)))) continue; // not partial: nothing can be added
                var sb = new StringBuilder();
                sb.AppendLine("// <auto-generated>Generated from " + System.IO.Path.GetFileName(info.Path) + " by the XAML generator stand-in.</auto-generated>");
                sb.AppendLine("#pragma warning disable");
                var ns = cls.ContainingNamespace;
                bool hasNs = ns != null && !ns.IsGlobalNamespace;
                if (hasNs) sb.AppendLine("namespace " + ns.ToDisplayString() + "\n{");
                var bases = "";
                if (cls.BaseType == null || cls.BaseType.SpecialType == SpecialType.System_Object)
                {
                    var rt = Resolve(comp, info.Root);
                    if (rt != null && rt.TypeKind == TypeKind.Class) bases = " : " + Full(rt);
                }
                sb.AppendLine("    partial class " + cls.Name + bases + "\n    {");
                var fields = new List<KeyValuePair<string, ITypeSymbol>>();
                var seen = new HashSet<string>();
                foreach (var n in info.Names)
                {
                    if (!seen.Add(n.Key) || !SyntaxFacts(n.Key)) continue;
                    var t = Resolve(comp, n.Value);
                    var tn = t == null ? "global::System.Object" : Full(t);
                    fields.Add(new KeyValuePair<string, ITypeSymbol>(n.Key, t));
                    if (!cls.GetMembers(n.Key).Any())
                        sb.AppendLine("        private " + tn + " " + n.Key + ";");
                }
                bool hasInit = cls.GetMembers("InitializeComponent").OfType<IMethodSymbol>().Any(m => m.Parameters.Length == 0);
                if (!hasInit)
                {
                    sb.AppendLine("        private void InitializeComponent()\n        {");
                    sb.AppendLine("            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(" + cls.Name + "));");
                    foreach (var f in fields)
                    {
                        var own = cls.GetMembers(f.Key);
                        ITypeSymbol declared = f.Value;
                        if (own.Length == 1 && own[0] is IFieldSymbol fs && !fs.IsReadOnly && !fs.IsConst && !fs.IsStatic) declared = fs.Type;
                        else if (own.Length == 1 && own[0] is IPropertySymbol ps && ps.SetMethod != null && !ps.IsStatic) declared = ps.Type;
                        else if (own.Length != 0) continue;
                        var tn = declared == null ? "global::System.Object" : Full(declared);
                        if (f.Value != null && declared != null && !Derives(f.Value, declared))
                        {
                            sb.AppendLine("            // " + f.Key + ": the XAML element is a " + Full(f.Value) + ", the class declares " + tn + "; left unset.");
                            continue;
                        }
                        sb.AppendLine("            " + f.Key + " = global::Xamarin.Forms.NameScopeExtensions.FindByName<" + tn + ">(this, \"" + f.Key + "\");");
                    }
                    sb.AppendLine("        }");
                }
                sb.AppendLine("    }");
                if (hasNs) sb.AppendLine("}");
                spc.AddSource(Hint(info.ClassName), SourceText.From(sb.ToString(), Encoding.UTF8));
            }
        }

        static bool Derives(ITypeSymbol t, ITypeSymbol baseType)
        {
            if (baseType.SpecialType == SpecialType.System_Object || baseType.TypeKind == TypeKind.Error || t.TypeKind == TypeKind.Error) return true;
            if (t.AllInterfaces.Contains(baseType, SymbolEqualityComparer.Default)) return true;
            for (var b = t; b != null; b = b.BaseType)
                if (SymbolEqualityComparer.Default.Equals(b, baseType)) return true;
            return false;
        }

        static bool SyntaxFacts(string name) =>
            name.Length > 0 && (char.IsLetter(name[0]) || name[0] == '_') && name.All(c => char.IsLetterOrDigit(c) || c == '_');

        static string Full(ITypeSymbol t) => t.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat);

        static string Hint(string cls) => new string(cls.Select(c => char.IsLetterOrDigit(c) || c == '.' || c == '_' ? c : '_').ToArray()) + ".xaml.g.cs";
    }
}
