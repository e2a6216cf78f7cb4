using System.ComponentModel;

namespace LansaLin.DA.IpConfiguration
{
    /// <summary>
    /// Address, netmask and MAC of one Ethernet port; IpConfig listens to its changes (a value set anew is no change).
    /// </summary>
    public class IpPortConfig : IIpPortConfig, INotifyPropertyChanged
    {
        private int _port;
        private string _ipAddr;
        private string _netmask;

        public event PropertyChangedEventHandler PropertyChanged;

        public IpPortConfig(int port, string ipAddr, string netmask, string macAddr)
        {
            _port = port;
            _ipAddr = ipAddr;
            _netmask = netmask;
            MacAddr = macAddr;
        }

        public int Port
        {
            get { return _port; }
            set { if (_port == value) return; _port = value; OnPropertyChanged("Port"); }
        }

        public string IpAddr
        {
            get { return _ipAddr; }
            set { if (_ipAddr == value) return; _ipAddr = value; OnPropertyChanged("IpAddr"); }
        }

        public string Netmask
        {
            get { return _netmask; }
            set { if (_netmask == value) return; _netmask = value; OnPropertyChanged("Netmask"); }
        }

        public string MacAddr { get; private set; }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
