/*
 * Drives a two-pane panel: a scan for controllers and service links fills a check-box tree, and
 * the ticked addresses go to a reporting provider whose XML result fills a second tree. All
 * toolbar clicks go through one handler. It disables buttons and starts the work, and an event
 * handler or export method re-enables them. Scan and data events may arrive off the UI thread, so
 * their handlers marshal back with BeginInvoke and unsubscribe after one call. Results are cached
 * per target identification, and UpdateView re-renders from that cache. Only the "Controllers"
 * target can scan or fetch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using DRAVEVIO.CT.Plugins.DeviceReportingXml;
using RENLEZA.Core.Util;
using RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.MainTabs;
using RENLEZA.Win.UI.Modules.DeviceReporting.Properties;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using PECConfigurator.PecScanner.BL;

namespace RENLEZA.Win.UI.Modules.DeviceReporting
{
    internal partial class DeviceReportingControl : UserControl, IPecTargetSink<ICombinedPecTarget>, IPluginTimeStamp
    {
        /// <summary>
        /// Time of the last completed scan or complete-data fetch. It stays at zero ticks, which is
        /// DateTime.MinValue, until one finishes, and GetLastUpdateTime returns the same value.
        /// </summary>
        public DateTime LastUpdateTime => _lastUpdateTime;
        private DateTime _lastUpdateTime = new DateTime(0);

        /// <summary>
        /// Scanner wrapped in the online-controllers decorator. It is built lazily, so the wrapped
        /// scanner and the target list are only touched on first use.
        /// </summary>
        private readonly Lazy<IPecScanner> _lazyPecScannerWithOnlineControllers;
        /// <summary>
        /// Tool keys. Each must match a key given to a ButtonTool in InitializeComponent, or the
        /// lookups in the constructor and the cases in the click handler find nothing.
        /// </summary>
        private const string ScanControllersKey = "ScanControllers";
        private const string GetCompleteDataKey = "GetCompleteData";
        private const string ExpandScanTree = "ExpandScanTree";
        private const string CollapseScanTree = "CollapseScanTree";
        private const string ExpandCompleteDataTree = "ExpandCompleteDataTree";
        private const string CollapseCompleteDataTree = "CollapseCompleteDataTree";
        private const string ExportCompleteDataTree = "ExportCompleteDataTree";
        private const string ExportAllData = "ExportAllData";
        private const string GenerateReportCompleteData = "GenerateReportCompleteData";
        private const string LoadData = "LoadData";
        private readonly Lazy<IDeviceRegistry> _lazyDeviceRegistry;
        private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;
        private readonly ButtonTool _getScanDataButton;
        private readonly ButtonTool _getCompleteDataButton;
        private readonly ButtonTool _getLoadDataButton;
        private readonly ButtonTool _getCollapseScanTreeButton;
        private readonly ButtonTool _getExpandScanTreeButton;
        private readonly ButtonTool _getExportCompleteDataTreeButton;
        private readonly ButtonTool _getGenerateReportCompleteDataButton;
        private readonly ButtonTool _getExpandCompleteDataTreeButton;
        private readonly ButtonTool _getCollapseCompleteDataTreeButton;
        private readonly ButtonTool _getExportAllDataButton;
        /// <summary>
        /// Last complete-data document converted from a provider event. It is cached and rendered
        /// on the UI thread.
        /// </summary>
        private XmlDocument _xmlWorkCompleteData;
        /// <summary>
        /// Target last passed to UpdateView. Its Identification selects cache entries and decides
        /// whether scanning and fetching are allowed.
        /// </summary>
        private ICombinedPecTarget _combinedPecTarget;
        private readonly PecsWithServiceLinksScanner _pecsWithServiceLinksScanner;
        private readonly DRAVEVIO.CT.Plugins.DeviceReportingXml.DeviceReportingProvider _deviceReportingProvider;
        private readonly IReadOnlyPecTargetList _pecTargetList;
        /// <summary>
        /// Addresses ticked in the scan tree at the last fetch request. RenderCompleteDataXml also
        /// reads its count to choose the message it shows for empty data.
        /// </summary>
        private List<string> _checkedPecs = new List<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceReportingControl"/> class.
        /// </summary>
        private DeviceReportingControl()
        {
            // Creates the toolbar manager and its tools, which the public constructor reads right
            // after chaining here.
            InitializeComponent();
        }

        public DeviceReportingControl(Lazy<IDeviceRegistry> lazyDeviceRegistry, AppEnvironmentSettingsProvider appEnvironmentSettings, Lazy<IPecScanner> lazyPecScanner, IReadOnlyPecTargetList pecTargetList)
            : this()
        {
            if (lazyDeviceRegistry == null) { throw new ArgumentNullException(nameof(lazyDeviceRegistry)); }
            if (appEnvironmentSettings == null) { throw new ArgumentNullException(nameof(appEnvironmentSettings)); }
            if (pecTargetList == null) { throw new ArgumentNullException(nameof(pecTargetList)); }
            _lazyDeviceRegistry = lazyDeviceRegistry;
            _appEnvironmentSettings = appEnvironmentSettings;
            // The lambda reads _pecTargetList only when first evaluated, which is after the
            // assignment below, so this statement order works. The service-link scanner and the
            // reporting provider both receive the same lazy device registry through Init.
            _lazyPecScannerWithOnlineControllers = new Lazy<IPecScanner>(() =>
                new PecScannerWithOnlineControllersDecorator(lazyPecScanner.Value, _pecTargetList));
            _pecTargetList = pecTargetList;
            _pecsWithServiceLinksScanner = new PecsWithServiceLinksScanner(_lazyPecScannerWithOnlineControllers);
            _pecsWithServiceLinksScanner.Init(lazyDeviceRegistry);
            _deviceReportingProvider = new DRAVEVIO.CT.Plugins.DeviceReportingXml.DeviceReportingProvider();
            _deviceReportingProvider.Init(lazyDeviceRegistry);
            // Looks up each tool by key once, so later code can toggle its visibility and enabled
            // state directly.
            _getScanDataButton = (ButtonTool)ultraToolbarsManager1.Tools[ScanControllersKey];
            _getCompleteDataButton = (ButtonTool)ultraToolbarsManager1.Tools[GetCompleteDataKey];
            _getExpandScanTreeButton = (ButtonTool)ultraToolbarsManager1.Tools[ExpandScanTree];
            _getCollapseScanTreeButton = (ButtonTool)ultraToolbarsManager1.Tools[CollapseScanTree];
            _getExportCompleteDataTreeButton = (ButtonTool)ultraToolbarsManager1.Tools[ExportCompleteDataTree];
            _getGenerateReportCompleteDataButton = (ButtonTool)ultraToolbarsManager1.Tools[GenerateReportCompleteData];
            _getCollapseCompleteDataTreeButton = (ButtonTool)ultraToolbarsManager1.Tools[CollapseCompleteDataTree];
            _getExpandCompleteDataTreeButton = (ButtonTool)ultraToolbarsManager1.Tools[ExpandCompleteDataTree];
            _getExportAllDataButton = (ButtonTool)ultraToolbarsManager1.Tools[ExportAllData];
            _getLoadDataButton = (ButtonTool)ultraToolbarsManager1.Tools[LoadData];
        }

        /// <summary>
        /// Called when a target is shown. It switches the toolbar between the scan layout for
        /// "Controllers" and an import-only layout for any other target. It then re-renders both
        /// trees from the cache and enables buttons according to what the trees now hold.
        /// </summary>
        public void UpdateView(ICombinedPecTarget combinedPecTarget)
        {
            _combinedPecTarget = combinedPecTarget;
            if (combinedPecTarget.Identification != "Controllers")
            {
                // A non-controller target cannot scan, so the scan pane is collapsed and only
                // loading from file remains.
                _getScanDataButton.SharedProps.Visible = false;
                _getCompleteDataButton.SharedProps.Visible = false;
                splitContainer1.Panel1Collapsed = true;
                _getLoadDataButton.SharedProps.Visible = true;
                _getExpandScanTreeButton.SharedProps.Visible = false;
                _getCollapseScanTreeButton.SharedProps.Visible = false;
                _getExportCompleteDataTreeButton.SharedProps.Visible = false;
                _getExportAllDataButton.SharedProps.Visible = false;
            }
            else
            {
                _getScanDataButton.SharedProps.Visible = true;
                _getCompleteDataButton.SharedProps.Visible = true;
                splitContainer1.Panel1Collapsed = false;
                _getLoadDataButton.SharedProps.Visible = false;
                _getExpandScanTreeButton.SharedProps.Visible = true;
                _getCollapseScanTreeButton.SharedProps.Visible = true;
                _getExportCompleteDataTreeButton.SharedProps.Visible = true;
                _getExportAllDataButton.SharedProps.Visible = true;
            }

            // Both renders always leave at least one root node. Missing scan data becomes a
            // "noData" node, and GetCachedXml never returns a document without a root. The
            // Nodes[0] reads below depend on this.
            RenderScanDataXml(GetCachedScanData());
            RenderCompleteDataXml(GetCachedXml(combinedPecTarget, "CompleteData"));

            // Only real scan results give the root children. Placeholder roots such as "no PECs
            // found" have none, so fetching stays disabled until a scan finds controllers.
            if (scanTree.Nodes[0].HasNodes && combinedPecTarget.Identification == "Controllers")
            {
                _getCompleteDataButton.SharedProps.Enabled = true;
                _getExpandScanTreeButton.SharedProps.Enabled = true;
                _getCollapseScanTreeButton.SharedProps.Enabled = true;
            }
            else
            {
                _getCompleteDataButton.SharedProps.Enabled = false;
                _getExpandScanTreeButton.SharedProps.Enabled = false;
                _getCollapseScanTreeButton.SharedProps.Enabled = false;
            }

            if (completeDataTree.Nodes[0].HasNodes)
            {
                _getCollapseCompleteDataTreeButton.SharedProps.Enabled = true;
                _getExpandCompleteDataTreeButton.SharedProps.Enabled = true;
            }
            else
            {
                _getCollapseCompleteDataTreeButton.SharedProps.Enabled = false;
                _getExpandCompleteDataTreeButton.SharedProps.Enabled = false;
            }

            // The export buttons are enabled for every target, including the import-only layout
            // where they are hidden.
            _getExportAllDataButton.SharedProps.Enabled = true;
            _getExportCompleteDataTreeButton.SharedProps.Enabled = true;
        }

        /// <summary>
        /// Single dispatcher for all toolbar buttons, keyed by the constants above. Keys without a
        /// case do nothing.
        /// </summary>
        private void UltraToolbarsManager1ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case ScanControllersKey:
                    // A new scan makes earlier selections stale. The cached complete data for this
                    // target is dropped, and the data tree shows the fresh "noData" placeholder
                    // while the scan runs.
                    _getScanDataButton.SharedProps.Enabled = false;
                    _getCompleteDataButton.SharedProps.Enabled = false;
                    _getExpandScanTreeButton.SharedProps.Enabled = false;
                    _getCollapseScanTreeButton.SharedProps.Enabled = false;
                    scanTree.Nodes.Clear();
                    RenderCompleteDataXml(ClearCachedXml(_combinedPecTarget, "CompleteData"));
                    GetScanData();
                    break;
                case GetCompleteDataKey:
                    GetData();
                    break;
                case ExpandCompleteDataTree:
                    completeDataTree.ExpandAll();
                    break;
                case CollapseCompleteDataTree:
                    completeDataTree.CollapseAll();
                    break;
                case ExpandScanTree:
                    scanTree.ExpandAll();
                    break;
                case CollapseScanTree:
                    scanTree.CollapseAll();
                    break;
                case ExportCompleteDataTree:
                    // The export buttons stay disabled during the call. ExportXmlData and
                    // GetAllData re-enable them after their export call returns.
                    _getScanDataButton.SharedProps.Enabled = false;
                    _getCompleteDataButton.SharedProps.Enabled = false;
                    _getExportCompleteDataTreeButton.SharedProps.Enabled = false;
                    _getExportAllDataButton.SharedProps.Enabled = false;
                    ExportXmlData();
                    break;
                case ExportAllData:
                    _getScanDataButton.SharedProps.Enabled = false;
                    _getCompleteDataButton.SharedProps.Enabled = false;
                    _getExportCompleteDataTreeButton.SharedProps.Enabled = false;
                    _getExportAllDataButton.SharedProps.Enabled = false;
                    GetAllData();
                    break;
                case LoadData:
                    ImportData();
                    break;
            }
        }

        /// <summary>
        /// Reads the ticked addresses first and does nothing when none are ticked. On success the
        /// completion handler re-enables the UI. On any exception the UI is re-enabled here before
        /// the exception is rethrown, so the panel is not left locked.
        /// </summary>
        private void GetData()
        {
            _checkedPecs = CheckedPecsScanTree();
            if (!_checkedPecs.Any())
            {
                return;
            }

            DisableUiBeforeDataRetrieve();
            try
            {
                GetCompleteData();
            }
            catch (Exception)
            {
                EnableUiAfterDataComplete();
                throw;
            }
        }

        private void GetScanData()
        {
            // Skips scanning quietly when no target is set or the control is hidden. A
            // non-controller target just leaves the scan tree empty.
            if (_combinedPecTarget == null || !Visible) { return; }
            var deviceId = _combinedPecTarget.Identification;
            scanTree.Nodes.Clear();
            if (deviceId != "Controllers") { return; }

            // The handler is subscribed before the scan starts, so a fast completion is not
            // missed. It unsubscribes itself on its first call, so each scan adds exactly one
            // subscription.
            _pecsWithServiceLinksScanner.DeviceReportingScanCompleted += AllScanDataAvailable;
            _pecsWithServiceLinksScanner.StartDeviceReportingScan();
        }

        /// <summary>
        /// Unlike GetScanData, this method throws on unmet preconditions, which lets GetData
        /// restore the UI.
        /// </summary>
        private void GetCompleteData()
        {
            if (!_checkedPecs.Any()) { throw new InvalidOperationException("_checkedPecs is empty"); }
            if (_combinedPecTarget == null) { throw new InvalidOperationException("_combinedPecTarget is null"); }
            if (!Visible) { throw new InvalidOperationException("control is not visible"); }
            var deviceId = _combinedPecTarget.Identification;
            if (deviceId != "Controllers") { throw new InvalidOperationException("PecTarget.identification has different value than 'Controllers'"); }
            completeDataTree.Nodes.Clear();
            // Same one-shot subscription as the scan: the handler removes itself after rendering.
            _deviceReportingProvider.CompleteDataReceived += DeviceReportingProviderCompleteDataReceived;
            try
            {
                _deviceReportingProvider.GetCompleteDataXmlAllPecs(_checkedPecs);
            }
            catch (Exception)
            {
                _deviceReportingProvider.CompleteDataReceived -= DeviceReportingProviderCompleteDataReceived;
                throw;
            }
        }

        /// <summary>
        /// May be raised on a worker thread. BeginInvoke queues the same handler onto the UI thread
        /// with the same arguments, and that second pass does the caching, rendering and
        /// re-enabling.
        /// </summary>
        private void DeviceReportingProviderCompleteDataReceived(object sender, CompleteDataReceivedEventArgs e)
        {
            _xmlWorkCompleteData = e.Entries.ToXmlDocument();
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<CompleteDataReceivedEventArgs>(DeviceReportingProviderCompleteDataReceived), sender, e);
                return;
            }

            // Caches the document under the current target. It renders the new document only when
            // that target is "Controllers", and otherwise shows whatever is cached for the target
            // now displayed.
            CacheXmlDocument(_combinedPecTarget, _xmlWorkCompleteData, "CompleteData");
            RenderCompleteDataXml(_combinedPecTarget.Identification == "Controllers" ? _xmlWorkCompleteData : GetCachedXml(_combinedPecTarget, "CompleteData"));
            _deviceReportingProvider.CompleteDataReceived -= DeviceReportingProviderCompleteDataReceived;
            EnableUiAfterDataComplete();
            _lastUpdateTime = DateTime.Now;
        }

        /// <summary>
        /// Also disables the scan tree, so ticks cannot change while a fetch is running.
        /// </summary>
        private void DisableUiBeforeDataRetrieve()
        {
            _getScanDataButton.SharedProps.Enabled = false;
            _getCompleteDataButton.SharedProps.Enabled = false;
            _getExportCompleteDataTreeButton.SharedProps.Enabled = false;
            _getGenerateReportCompleteDataButton.SharedProps.Enabled = false;
            _getCollapseCompleteDataTreeButton.SharedProps.Enabled = false;
            _getExpandCompleteDataTreeButton.SharedProps.Enabled = false;
            _getExportCompleteDataTreeButton.SharedProps.Enabled = false;
            _getExportAllDataButton.SharedProps.Enabled = false;
            scanTree.Enabled = false;
        }

        /// <summary>
        /// Leaves the expand and collapse buttons of the data tree alone. RenderCompleteDataXml
        /// enables those when it builds a non-empty tree.
        /// </summary>
        private void EnableUiAfterDataComplete()
        {
            _getScanDataButton.SharedProps.Enabled = true;
            _getCompleteDataButton.SharedProps.Enabled = true;
            _getExportCompleteDataTreeButton.SharedProps.Enabled = true;
            _getGenerateReportCompleteDataButton.SharedProps.Enabled = true;
            _getExportCompleteDataTreeButton.SharedProps.Enabled = true;
            _getExportAllDataButton.SharedProps.Enabled = true;
            scanTree.Enabled = true;
        }

        /// <summary>
        /// Writes the data of all controllers to one file in the export folder. When a path comes
        /// back, it opens that folder in the file manager.
        /// </summary>
        private void GetAllData()
        {
            if (_combinedPecTarget == null || !Visible) { return; }
            var deviceId = _combinedPecTarget.Identification;
            if (deviceId != "Controllers") { return; }

            // The file name comes from a resource format string filled with the current time.
            // Characters that are invalid in file names are replaced by "-".
            var exportdate = DateTimeUtil.FormatDateTimeString(DateTime.Now, TargetLocale.Invariant);
            var filename = string.Format(Resources.ExportAllData, exportdate);
            filename = FileUtil.RemoveInvalidChars(filename, "-");
            // The export subfolder is created on demand, so a missing folder does not make the
            // export fail.
            var exportFolder = Path.Combine(_appEnvironmentSettings.GetExportFolder(), Resources.DefaultExportFolder);

            if (!Directory.Exists(exportFolder))
            {
                Directory.CreateDirectory(exportFolder);
            }
            var filenamewithpath = Path.Combine(exportFolder, filename);
            // The utility returns the final path or null. On null no folder is opened, but the
            // buttons are re-enabled either way.
            filenamewithpath = DeviceReportingControlUtil.ExportAllData(filenamewithpath, _lazyDeviceRegistry, _lazyPecScannerWithOnlineControllers);
            _getExportCompleteDataTreeButton.SharedProps.Enabled = true;
            _getExportAllDataButton.SharedProps.Enabled = true;
            _getScanDataButton.SharedProps.Enabled = true;
            _getCompleteDataButton.SharedProps.Enabled = true;
            if (filenamewithpath != null)
            {
                FileUtil.OpenInFileManager(Path.GetDirectoryName(filenamewithpath));
            }
        }

        /// <summary>
        /// Exports the cached complete-data document for the current controller target, which is
        /// the document the data tree was built from. That may be the "noData" placeholder when
        /// nothing was fetched.
        /// </summary>
        private void ExportXmlData()
        {
            if (_combinedPecTarget == null || _combinedPecTarget.Identification != "Controllers") { return; }

            var exportdate = DateTimeUtil.FormatDateTimeString(DateTime.Now, TargetLocale.Invariant);
            var filename = string.Format(Resources.ExportDRCompleteDataTree, exportdate);
            filename = FileUtil.RemoveInvalidChars(filename, "-");
            var exportFolder = Path.Combine(_appEnvironmentSettings.GetExportFolder(), Resources.DefaultExportFolder);

            if (!Directory.Exists(exportFolder))
            {
                Directory.CreateDirectory(exportFolder);
            }
            filename = Path.Combine(exportFolder, filename);
            var xmlCompleteData = GetCachedXml(_combinedPecTarget, "CompleteData");
            filename = DeviceReportingControlUtil.ExportXMl(filename, xmlCompleteData);
            _getExportCompleteDataTreeButton.SharedProps.Enabled = true;
            _getExportAllDataButton.SharedProps.Enabled = true;
            _getScanDataButton.SharedProps.Enabled = true;
            _getCompleteDataButton.SharedProps.Enabled = true;
            if (filename != null)
            {
                FileUtil.OpenInFileManager(Path.GetDirectoryName(filename));
            }
        }

        /// <summary>
        /// Loads a document from the export folder. A null result leaves the cache and the tree
        /// untouched. A loaded document is cached under the current target, so UpdateView shows it
        /// again later.
        /// </summary>
        private void ImportData()
        {
            var exportFolder = Path.Combine(_appEnvironmentSettings.GetExportFolder(), Resources.DefaultExportFolder);
            var xDoc = DeviceReportingControlUtil.Import(exportFolder);
            if (xDoc == null) { return; }

            CacheXmlDocument(_combinedPecTarget, xDoc, "CompleteData");
            RenderCompleteDataXml(xDoc);
        }

        /// <summary>
        /// Runs once per scan, on the UI thread after marshalling. A scan error is reported in a
        /// message box, but the results carried by the same event are still cached and rendered.
        /// </summary>
        private void AllScanDataAvailable(object sender, DeviceReportingScanCompletedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<DeviceReportingScanCompletedEventArgs>(AllScanDataAvailable), sender, e);
                return;
            }

            _pecsWithServiceLinksScanner.DeviceReportingScanCompleted -= AllScanDataAvailable;

            if (e.ScanError != null)
            {
                MessageBox.Show(this, string.Format(Resources.ErrorDuringOperation, e.ScanError.Message),
                                Resources.ErrorDuringScan, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reuses the sequence when it is already a list, so it is enumerated at most once
            // more.
            var scanResults = e.ScanResults as IList<ScanResult> ?? e.ScanResults.ToList();
            CacheScanData(scanResults);
            RenderScanDataXml(_combinedPecTarget.Identification == "Controllers" ? scanResults : GetCachedScanData());

            _getScanDataButton.SharedProps.Enabled = true;
            // Fetching becomes possible again only when the tree's active node, or the root when
            // none is active, has children.
            if ((scanTree.Nodes.Control.ActiveNode ?? scanTree.Nodes[0]).HasNodes)
            {
                _getCompleteDataButton.SharedProps.Enabled = true;
            }
            _lastUpdateTime = DateTime.Now;
        }

        /// <summary>
        /// Rebuilds the scan tree. Null shows "noData" and an empty sequence shows "no PECs found",
        /// both without check boxes. Otherwise a "PECs" root gets one child per controller,
        /// labelled with its address.
        /// </summary>
        private void RenderScanDataXml(IEnumerable<ScanResult> scanResults)
        {
            scanTree.Nodes.Clear();

            if (scanResults == null)
            {
                scanTree.Nodes.Add(new UltraTreeNode("noData"));
                scanTree.Nodes.Override.NodeStyle = NodeStyle.Standard;
                return;
            }

            // Materialized once, so Any and the loop below do not enumerate the source twice.
            scanResults = scanResults.ToArray();

            if (!scanResults.Any())
            {
                scanTree.Nodes.Add(new UltraTreeNode("no PECs found"));
                scanTree.Nodes.Override.NodeStyle = NodeStyle.Standard;
                return;
            }

            UltraTreeNode xmlRootNode = new UltraTreeNode("PECs");
            scanTree.Nodes.Add(xmlRootNode);
            scanTree.Nodes.Override.NodeStyle = NodeStyle.CheckBox;

            foreach (var scanResult in scanResults)
            {
                var controllerNode = new UltraTreeNode(null, scanResult.IpAddress);
                xmlRootNode.Nodes.Add(controllerNode);

                // A controller that cannot return complete data gets an error child. Both the
                // child and the controller are set to standard style, so neither offers a check
                // box.
                if (!scanResult.CanReturnCompleteData)
                {
                    controllerNode.Nodes.Add(null, "ERROR:NoResponse");
                    controllerNode.Nodes.Override.NodeStyle = NodeStyle.Standard;
                    controllerNode.Override.NodeStyle = NodeStyle.Standard;
                }
                else if (scanResult.ServiceLinks.Any())
                {
                    // Only available service links are listed, so when none are available the
                    // "ServiceLinks" node stays empty. CheckedPecsScanTree relies on this node
                    // being the controller's first child.
                    var slRootNode = new UltraTreeNode(null, "ServiceLinks");
                    controllerNode.Nodes.Add(slRootNode);

                    foreach (var sl in scanResult.ServiceLinks.Where(sl => sl.IsAvailable).Select(sl => sl.IpAddress))
                    {
                        slRootNode.Nodes.Add(null, sl);
                    }
                }
            }
            _getExpandScanTreeButton.SharedProps.Enabled = true;
            _getCollapseScanTreeButton.SharedProps.Enabled = true;
            scanTree.ExpandAll();
        }

        /// <summary>
        /// Rebuilds the data tree from a document; a root without children means there is no data.
        /// The "noData" placeholder shows as its own name. Any other empty root shows a message
        /// that depends on whether any controllers were ticked.
        /// </summary>
        private void RenderCompleteDataXml(XmlDocument xmlWorkCompleteData)
        {
            completeDataTree.Nodes.Clear();

            if (xmlWorkCompleteData.DocumentElement == null)
            {
                return;
            }

            if (!xmlWorkCompleteData.DocumentElement.HasChildNodes)
            {
                if (xmlWorkCompleteData.DocumentElement.Name == "noData")
                {
                    completeDataTree.Nodes.Add(new UltraTreeNode(xmlWorkCompleteData.DocumentElement.Name));
                }
                else
                {
                    completeDataTree.Nodes.Add(_checkedPecs.Count == 0
                                                   ? new UltraTreeNode("no Controllers in Scan Tree selected")
                                                   : new UltraTreeNode("no Complete Data available"));
                }
            }
            else
            {
                completeDataTree.Nodes.Add(new UltraTreeNode(xmlWorkCompleteData.DocumentElement.Name));
                var treeNode = completeDataTree.Nodes[0];
                AddNodeCompleteDataTree(xmlWorkCompleteData.DocumentElement, treeNode);
                _getCollapseCompleteDataTreeButton.SharedProps.Enabled = true;
                _getExpandCompleteDataTreeButton.SharedProps.Enabled = true;
            }

            completeDataTree.ExpandAll();
        }

        /// <summary>
        /// Recursively mirrors the XML under intreeNode. Every loop pass adds exactly one child, so
        /// intreeNode.Nodes[i] is always the node just added for child i. Child elements holding
        /// only a value become single lines, and all others become subtrees.
        /// </summary>
        private static void AddNodeCompleteDataTree(XmlNode inxmlNode, UltraTreeNode intreeNode)
        {
            // A childless element only relabels the existing tree node with its own name.
            if (!inxmlNode.HasChildNodes)
            {
                intreeNode.Text = inxmlNode.Name;
                return;
            }

            XmlNodeList nodes = inxmlNode.ChildNodes;
            for (int i = 0; i <= nodes.Count - 1; i++)
            {
                XmlNode xmlnode = inxmlNode.ChildNodes[i];
                // An element whose single child has no children of its own, typically plain text,
                // becomes a leaf line instead of a subtree.
                if (xmlnode.ChildNodes.Count == 1 && !xmlnode.FirstChild.HasChildNodes)
                {
                    if (xmlnode.InnerText.Length > 0 && xmlnode.InnerText == "ERROR:NoResponse")
                    {
                        // The node is labelled with the element's first attribute value, and the
                        // error text is added beneath it.
                        intreeNode.Nodes.Add(new UltraTreeNode(null, xmlnode.Attributes[0].InnerText.Trim()));
                        intreeNode.Nodes[i].Nodes.Add(null, xmlnode.InnerText.Trim());
                    }
                    else if (xmlnode.ParentNode != null && xmlnode.ParentNode.Name.Equals("DeviceTypes", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Under DeviceTypes only the bare value is shown, without the element
                        // name.
                        intreeNode.Nodes.Add(new UltraTreeNode(null, xmlnode.FirstChild.OuterXml.Trim()));
                    }
                    else if (xmlnode.Name == "Licensing")
                    {
                        intreeNode.Nodes.Add(new UltraTreeNode(null, "No licenses installed"));
                    }
                    else
                    {
                        // An element Serial with text X1 becomes "Serial: X1". OuterXml of a text
                        // node keeps XML escaping, so an ampersand shows as &amp;.
                        intreeNode.Nodes.Add(new UltraTreeNode(null, xmlnode.Name + ": " + xmlnode.FirstChild.OuterXml.Trim()));
                    }
                }
                else
                {
                    // Controller elements are labelled with their first attribute value, and all
                    // other elements with their name. Both kinds recurse into their children.
                    if (xmlnode.Attributes.Count > 0 && xmlnode.Name == "controller")
                    {
                        intreeNode.Nodes.Add(new UltraTreeNode(null, xmlnode.Attributes[0].InnerText.Trim()));
                        var children = intreeNode.Nodes[i];
                        AddNodeCompleteDataTree(xmlnode, children);
                    }
                    else
                    {
                        intreeNode.Nodes.Add(new UltraTreeNode(null, xmlnode.Name));
                        var children = intreeNode.Nodes[i];
                        AddNodeCompleteDataTree(xmlnode, children);
                    }
                }
            }
        }

        /// <summary>
        /// Scan results are cached per target identification, so each target keeps its own last
        /// scan.
        /// </summary>
        private void CacheScanData(IEnumerable<ScanResult> scanResults)
        {
            RuntimeCache.SetItem(GetScanDataCacheId(), scanResults);
        }

        private IEnumerable<ScanResult> GetCachedScanData()
        {
            // Returns null when nothing is cached, which RenderScanDataXml shows as "noData".
            return RuntimeCache.GetItem<IEnumerable<ScanResult>>(GetScanDataCacheId(), null);
        }

        private string GetScanDataCacheId()
        {
            return RuntimeCache.CreateID(GetType().FullName, "ScanData", _combinedPecTarget.Identification);
        }

        private void CacheXmlDocument(ICombinedPecTarget combinedPecTarget, object dataToBeCached, string xmlDataType)
        {
            var identification = combinedPecTarget.Identification;
            var cacheid = GetCachedXmlCacheId(identification, xmlDataType);
            RuntimeCache.SetItem(cacheid, dataToBeCached);
        }

        /// <summary>
        /// Never returns null or a rootless document. A missing entry is replaced by a new document
        /// with an empty "noData" root, and that document is also stored in the cache.
        /// </summary>
        private XmlDocument GetCachedXml(ICombinedPecTarget combinedPecTarget, string xmlDataType)
        {
            var identification = combinedPecTarget.Identification;
            var cacheid = GetCachedXmlCacheId(identification, xmlDataType);
            var workCompleteData = (XmlDocument)RuntimeCache.GetItem(cacheid);
            if (workCompleteData == null || workCompleteData.DocumentElement == null)
            {
                workCompleteData = new XmlDocument();
                var newEmptyRootNode = workCompleteData.CreateElement("noData");
                workCompleteData.AppendChild(newEmptyRootNode);
                RuntimeCache.SetItem(cacheid, workCompleteData);
            }
            return workCompleteData;
        }

        /// <summary>
        /// Removes the entry and returns a fresh placeholder, which GetCachedXml stores again.
        /// </summary>
        private XmlDocument ClearCachedXml(ICombinedPecTarget combinedPecTarget, string xmlDataType)
        {
            var identification = combinedPecTarget.Identification;
            var cacheid = GetCachedXmlCacheId(identification, xmlDataType);
            RuntimeCache.RemoveItem(cacheid);
            return GetCachedXml(combinedPecTarget, xmlDataType);
        }

        /// <summary>
        /// The key combines this type's full name, "XML", the target identification and the data
        /// type, so different targets and data kinds never share an entry.
        /// </summary>
        private string GetCachedXmlCacheId(string deviceId, string xmlDataType)
        {
            return RuntimeCache.CreateID(GetType().FullName, "XML", deviceId, xmlDataType);
        }

        /// <summary>
        /// Collects the addresses to fetch from the scan tree. A controller counts when it or the
        /// root is ticked. A service link counts when it, its ServiceLinks node or the root is
        /// ticked, so ticking a controller alone does not include its links. Example: root
        /// unticked, controller A ticked, and link B ticked under an unticked ServiceLinks node
        /// gives A and B. Placeholder roots have no children, so the result is then empty.
        /// </summary>
        private List<string> CheckedPecsScanTree()
        {
            var pecList = new List<string>();

            foreach (UltraTreeNode node in scanTree.Nodes[0].Nodes)
            {
                if (scanTree.Nodes[0].CheckedState == CheckState.Checked)
                {
                    pecList.Add(node.Text);
                }
                else if (node.CheckedState == CheckState.Checked)
                {
                    pecList.Add(node.Text);
                }
                if (node.Nodes.Count > 0)
                {
                    // node.Nodes[0] is the ServiceLinks node, or the error node of a controller
                    // that did not respond. The error node has no children and adds nothing.
                    foreach (UltraTreeNode subnode in node.Nodes[0].Nodes)
                    {
                        if (scanTree.Nodes[0].CheckedState == CheckState.Checked || node.Nodes[0].CheckedState == CheckState.Checked)
                        {
                            pecList.Add(subnode.Text);
                        }
                        else if (subnode.CheckedState == CheckState.Checked)
                        {
                            pecList.Add(subnode.Text);
                        }
                    }
                }
            }
            return pecList;
        }

        /// <summary>
        /// Returns the same value as LastUpdateTime.
        /// </summary>
        public DateTime GetLastUpdateTime()
        {
            return LastUpdateTime;
        }
    }
}
