using System.Drawing;
using System.Windows.Forms;

namespace LansaLin.UI.SharedImageList
{
    /// <summary>
    /// The images of the project tree and the scanner list (target states, licence nodes), shared by key;
    /// blank placeholders of the program's icons.
    /// </summary>
    public static class SharedImageList
    {
        // the tree's category nodes take theirs by index: 4 offline controllers, 9 project, 10 archives,
        // 11 controllers, 16 virtual devices
        private static readonly string[] Keys =
        {
            "read.png", "write.png", "online.png", "offline.png", "offline_controllers.png", "host_changed.png",
            "target_changed.png", "conflict.png", "undefined.png", "project.png", "archives.png", "controllers.png",
            "error.png", "CmCards.png", "CmCard.png", "LicensingServers.png", "virtual_devices.png", "LicensingServer.png"
        };

        private static ImageList _list;

        public static ImageList List
        {
            get
            {
                if (_list == null)
                {
                    var list = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
                    foreach (string key in Keys)
                    {
                        list.Images.Add(key, new Bitmap(16, 16));
                    }
                    _list = list;
                }
                return _list;
            }
        }
    }
}
