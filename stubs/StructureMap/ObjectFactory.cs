// Stands in for the StructureMap 2.x static API (ObjectFactory and attribute scanning), handing the work to StructureMap 4.7.1.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace StructureMap
{
    /// <summary>Marks an interface (or class) as a plugin family whose default instance has the given key.</summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, Inherited = false)]
    public class PluginFamilyAttribute : Attribute
    {
        public PluginFamilyAttribute(string defaultKey)
        {
            DefaultKey = defaultKey;
        }

        public string DefaultKey { get; private set; }

        public bool IsSingleton { get; set; }
    }

    /// <summary>Marks a class as the concrete instance with the given key.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class PluggableAttribute : Attribute
    {
        public PluggableAttribute(string concreteKey)
        {
            ConcreteKey = concreteKey;
        }

        public string ConcreteKey { get; private set; }
    }

    /// <summary>Collects the assemblies that ObjectFactory scans for families and pluggable classes.</summary>
    public static class StructureMapConfiguration
    {
        private static readonly ScanAssembliesExpression scanner = new ScanAssembliesExpression();

        /// <summary>Whether a StructureMap.config file is read; no configuration file is read by this stand-in.</summary>
        public static bool UseDefaultStructureMapConfigFile { get; set; }

        public static ScanAssembliesExpression ScanAssemblies()
        {
            return scanner;
        }
    }

    public class ScanAssembliesExpression
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScanAssembliesExpression IncludeTheCallingAssembly()
        {
            ObjectFactory.AddAssembly(Assembly.GetCallingAssembly());
            return this;
        }

        public ScanAssembliesExpression IncludeAssemblyContainingType<T>()
        {
            ObjectFactory.AddAssembly(typeof(T).Assembly);
            return this;
        }
    }

    /// <summary>Builds the container lazily from the scanned assemblies and resolves instances from it.</summary>
    public static class ObjectFactory
    {
        private static readonly object sync = new object();
        private static readonly List<Assembly> assemblies = new List<Assembly>();
        private static Container container;

        internal static void AddAssembly(Assembly assembly)
        {
            lock (sync)
            {
                if (!assemblies.Contains(assembly))
                {
                    assemblies.Add(assembly);
                    container = null;
                }
            }
        }

        public static T GetInstance<T>()
        {
            Container c;
            lock (sync)
            {
                c = container ?? (container = Build());
            }
            return c.GetInstance<T>();
        }

        private static Container Build()
        {
            List<Type> types = assemblies.SelectMany(LoadableTypes).ToList();
            return new Container(config =>
            {
                foreach (Type family in types)
                {
                    PluginFamilyAttribute attr = family.GetCustomAttribute<PluginFamilyAttribute>();
                    if (attr == null)
                    {
                        continue;
                    }
                    Type concrete = types.FirstOrDefault(t => t.IsClass && !t.IsAbstract && family.IsAssignableFrom(t)
                        && t.GetCustomAttribute<PluggableAttribute>() != null
                        && t.GetCustomAttribute<PluggableAttribute>().ConcreteKey == attr.DefaultKey);
                    if (concrete == null && family.IsClass && !family.IsAbstract)
                    {
                        concrete = family;
                    }
                    if (concrete == null)
                    {
                        continue;
                    }
                    var use = config.For(family).Use(concrete);
                    if (attr.IsSingleton)
                    {
                        use.Singleton();
                    }
                }
            });
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }
}
