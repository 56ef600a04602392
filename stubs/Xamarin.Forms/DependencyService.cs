// Stands in for Xamarin.Forms: DependencyService and the [assembly: Dependency] attribute (one instance per implementation type).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class DependencyAttribute : Attribute
    {
        public DependencyAttribute(Type implementorType) { Implementor = implementorType; }
        internal Type Implementor { get; }
    }

    public static class DependencyService
    {
        static readonly object Gate = new object();
        static readonly List<KeyValuePair<Type, Type>> Registrations = new List<KeyValuePair<Type, Type>>();
        static readonly Dictionary<Type, object> Instances = new Dictionary<Type, object>();
        static readonly HashSet<Assembly> Scanned = new HashSet<Assembly>();

        public static void Register<T>() where T : class => Add(typeof(T), typeof(T));

        public static void Register<T, TImpl>() where T : class where TImpl : class, T => Add(typeof(T), typeof(TImpl));

        static void Add(Type key, Type impl)
        {
            lock (Gate) Registrations.Add(new KeyValuePair<Type, Type>(key, impl));
        }

        /// <summary>Reads the [assembly: Dependency] attributes of the given assemblies (every loaded one when none is given).</summary>
        public static void Initialize(params Assembly[] assemblies)
        {
            if (assemblies == null || assemblies.Length == 0) assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var asm in assemblies)
            {
                lock (Gate)
                {
                    if (!Scanned.Add(asm)) continue;
                }
                DependencyAttribute[] attrs;
                try { attrs = asm.GetCustomAttributes<DependencyAttribute>().ToArray(); }
                catch (Exception) { continue; }
                foreach (var a in attrs)
                    if (a.Implementor != null) Add(a.Implementor, a.Implementor);
            }
        }

        static Type FindImplementation(Type wanted)
        {
            lock (Gate)
            {
                foreach (var kv in Registrations.AsEnumerable().Reverse())
                    if (kv.Key == wanted) return kv.Value;
                foreach (var kv in Registrations.AsEnumerable().Reverse())
                    if (wanted.IsAssignableFrom(kv.Value)) return kv.Value;
            }
            return null;
        }

        /// <summary>
        /// This stub takes no DependencyFetchTarget, so every call shares one cached instance per
        /// implementation type. In Xamarin.Forms, callers can ask for a new instance on each call
        /// instead.
        /// </summary>
        public static T Get<T>() where T : class
        {
            var impl = FindImplementation(typeof(T));
            if (impl == null)
            {
                Initialize();
                impl = FindImplementation(typeof(T));
            }
            if (impl == null) return null;
            lock (Gate)
            {
                if (!Instances.TryGetValue(impl, out var instance))
                {
                    instance = Activator.CreateInstance(impl, true);
                    Instances[impl] = instance;
                }
                return (T)instance;
            }
        }
    }
}
