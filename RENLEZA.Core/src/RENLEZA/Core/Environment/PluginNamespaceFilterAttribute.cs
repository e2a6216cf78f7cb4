using System;

namespace RENLEZA.Core.Environment
{
    /// <summary>
    /// Names the namespaces ("Namespace.*::Type") whose plugins a class works with.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PluginNamespaceFilterAttribute : Attribute
    {
        public PluginNamespaceFilterAttribute(string filter)
        {
            Filter = filter;
        }

        public string Filter { get; private set; }
    }
}
