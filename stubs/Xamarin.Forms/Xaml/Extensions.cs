// Stands in for Xamarin.Forms.Xaml.Extensions.LoadFromXaml: finds the embedded .xaml of a class and builds it onto the object.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    public static class Extensions
    {
        // assembly -> (x:Class full name -> manifest resource name)
        static readonly ConcurrentDictionary<Assembly, Dictionary<string, string>> index = new ConcurrentDictionary<Assembly, Dictionary<string, string>>();
        static readonly ConcurrentDictionary<string, XDocument> documents = new ConcurrentDictionary<string, XDocument>();

        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            if (view == null || callingType == null) return view;
            var asm = callingType.Assembly;
            var map = index.GetOrAdd(asm, BuildIndex);
            // A class with no embedded .xaml carrying that x:Class is only traced, and the view
            // comes back unchanged. Xamarin.Forms throws a XamlParseException in this case.
            if (!map.TryGetValue(callingType.FullName, out var resource))
            {
                XamlLoader.Trace("no embedded .xaml with x:Class " + callingType.FullName);
                return view;
            }
            var doc = documents.GetOrAdd(asm.FullName + "|" + resource, _ =>
            {
                using (var s = asm.GetManifestResourceStream(resource))
                    return XDocument.Load(s);
            });
            new XamlLoader(asm, view).Load(doc.Root);
            return view;
        }

        static Dictionary<string, string> BuildIndex(Assembly asm)
        {
            var map = new Dictionary<string, string>();
            string[] names;
            try { names = asm.GetManifestResourceNames(); } catch (Exception) { return map; }
            foreach (var name in names)
            {
                if (!name.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase)) continue;
                try
                {
                    using (var s = asm.GetManifestResourceStream(name))
                    using (var r = XmlReader.Create(s))
                    {
                        r.MoveToContent();
                        var cls = r.GetAttribute("Class", XamlLoader.XUri) ?? r.GetAttribute("Class", XamlLoader.XUri2006);
                        if (!string.IsNullOrWhiteSpace(cls) && !map.ContainsKey(cls.Trim())) map[cls.Trim()] = name;
                    }
                }
                catch (Exception e) { XamlLoader.Trace("unreadable resource " + name + ": " + e.Message); }
            }
            return map;
        }
    }
}
