using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using RENLEZA.Util.Logs;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending.ViewInterfaces
{
    /// <summary>View interface for log browse dialog.</summary>
    internal interface ILogBrowserDialog : IDisposable
    {
        /// <summary>Result of LogGroupInfoHandler delegate.</summary>
        LogGroupInfo Result { get; }

        /// <summary>Setter for RootFolder argument.</summary>
        DirectoryInfo RootFolder { set; }

        bool Merge { get; }

        /// <summary>Shows the dialog.</summary>
        DialogResult ShowDialog();

        /// <summary>Sets the source for search tab.</summary>
        void BindItems(IEnumerable<LogGroupInfo> items);
    }
}
