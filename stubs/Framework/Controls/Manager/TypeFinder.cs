// Stand-in for the maker's UI framework (Talretec.Controls.Manager): finds an app's actor and updater
// classes by name in the loaded assemblies.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Talretec.Controls.Manager
{
    internal static class TypeFinder
    {
        private static readonly Dictionary<string, Type> found = new Dictionary<string, Type>();
        private static readonly HashSet<string> missing = new HashSet<string>();

        static TypeFinder()
        {
            AppDomain.CurrentDomain.AssemblyLoad += (sender, e) =>
            {
                lock (found)
                {
                    missing.Clear();
                }
            };
        }

        /// <summary>The class of this simple name (nested classes too) that can be made and is a baseType; null when none.</summary>
        public static Type Find(string typeName, Type baseType)
        {
            Type type;
            lock (found)
            {
                if (found.TryGetValue(typeName, out type) || missing.Contains(typeName))
                {
                    return type;
                }
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (Type candidate in types)
                {
                    if (candidate != null && candidate.Name == typeName && !candidate.IsAbstract && baseType.IsAssignableFrom(candidate))
                    {
                        lock (found)
                        {
                            found[typeName] = candidate;
                        }
                        return candidate;
                    }
                }
            }
            lock (found)
            {
                missing.Add(typeName);
            }
            return null;
        }
    }
}
