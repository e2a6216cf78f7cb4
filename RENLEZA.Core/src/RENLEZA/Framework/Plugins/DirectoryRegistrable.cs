using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Autofac;

namespace RENLEZA.Framework.Plugins
{
    /// <summary>
    /// Registers the <see cref="Plugin"/> modules of the assemblies found in the application folder or, when
    /// given, in the folders of the private probing path (";"-separated, relative to the application folder).
    /// </summary>
    public class DirectoryRegistrable : IRegistrable
    {
        private readonly string _privateProbingPath;

        public DirectoryRegistrable(string privateProbingPath)
        {
            _privateProbingPath = privateProbingPath ?? string.Empty;
        }

        public void Register(ContainerBuilder builder)
        {
            var assemblies = new List<Assembly>();
            string[] folders = _privateProbingPath.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string folder in folders.Length == 0 ? new[] { string.Empty } : folders)
            {
                AddAssemblies(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder.Trim()), assemblies);
            }
            foreach (Assembly assembly in assemblies)
            {
                foreach (Type type in GetLoadableTypes(assembly))
                {
                    try
                    {
                        if (type != null && !type.IsAbstract && typeof(Plugin).IsAssignableFrom(type))
                        {
                            builder.RegisterModule((Plugin)Activator.CreateInstance(type));
                        }
                    }
                    catch (TypeLoadException)
                    {
                        // needs an assembly this runtime lacks (WPF under Mono)
                    }
                }
            }
        }

        private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types;
            }
        }

        private static void AddAssemblies(string folder, List<Assembly> assemblies)
        {
            if (!Directory.Exists(folder))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(folder, "*.dll"))
            {
                try
                {
                    assemblies.Add(Assembly.LoadFrom(file));
                }
                catch (BadImageFormatException)
                {
                    // not a managed assembly
                }
                catch (FileLoadException)
                {
                    // cannot be loaded here
                }
            }
        }
    }
}
