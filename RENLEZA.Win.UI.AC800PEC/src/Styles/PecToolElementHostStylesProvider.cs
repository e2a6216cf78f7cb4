/*
 * Supplies WPF element hosts with a style dictionary that is loaded from the PecToolStyles.xaml
 * resource on first request and then reused.
 */
using System;
using System.Windows;
using DRAVEVIO.CT.WPF.Common.Controls;

namespace RENLEZA.Win.UI.AC800PEC.Styles
{
    public class PecToolElementHostStylesProvider : IElementHostStylesProvider
    {
        private ResourceDictionary _dictionary;

        public ResourceDictionary ResourceDictionary { get { return _dictionary ?? (_dictionary = LoadDictionary()); } }

        private ResourceDictionary LoadDictionary()
        {
            // A relative component URI resolves to XAML compiled into the named assembly.
            return new ResourceDictionary { Source = new Uri("AC800PECTOOL;component\\Styles\\PecToolStyles.xaml", UriKind.Relative) };
        }
    }
}
