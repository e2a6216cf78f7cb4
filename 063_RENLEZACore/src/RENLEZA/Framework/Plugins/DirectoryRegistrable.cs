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
            builder.RegisterAssemblyModules(typeof(Plugin), assemblies.ToArray());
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
