/*
 * Keeps a most-recent-first list of entries in a combo box and persists it to an XML file, with a
 * subclass limited to IP addresses. Setting HistoryFile loads the saved entries, Add moves an
 * entry to the top and trims the list, and SaveHistory rewrites the whole file. Saving happens
 * only when called explicitly or after an entry is deleted from the right-click menu. IpComboBox
 * filters typed keys, accepts pasted text only when it parses as an address, and records each
 * address it returns.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace RENLEZA.Win.UI.Common
{
    public class HistoryComboBox : ComboBox
    {
        private readonly ContextMenuStrip contextMenuStrip1;
        private readonly ToolStripMenuItem toolStripMenuItem1;
        private string historyFile;
        /// <summary>
        /// Add drops at most one item per call and SaveHistory writes at most this many entries;
        /// lowering the value does not trim items already in the list.
        /// </summary>
        private int numberMaxHistoryItems = 10;

        public int NumberMaxHistoryItems 
        { 
            get 
            { 
                return numberMaxHistoryItems;
            }
            set 
            { 
                numberMaxHistoryItems = value;
            } 
        }

        public HistoryComboBox()
        {
            contextMenuStrip1 = new ContextMenuStrip();
            toolStripMenuItem1 = new ToolStripMenuItem();
            ContextMenuStrip = contextMenuStrip1;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { toolStripMenuItem1 });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(153, 48);
            contextMenuStrip1.ItemClicked += contextMenuStrip1_ItemClicked;
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(152, 22);
            toolStripMenuItem1.Text = "Delete from list";
        }

        public string HistoryFile
        {
            get { return historyFile; }
            set
            {
                historyFile = value;
                // Assigning the path loads at once, merging saved entries into any already
                // present.
                LoadHistory();
            }
        }

        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Removes the entry matching the current text, shows the first remaining entry or
            // clears the text, then rewrites the file.
            Items.Remove(Text);
            if(Items.Count>0)
            {
                Text = Items[0] as string;
            }
            else
            {
                Text = string.Empty;
            }
            SaveHistory();
        }

        private void LoadHistory()
        {
            if (File.Exists(HistoryFile))
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external resources referenced from the file are not fetched
                // while loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(HistoryFile);
                XmlElement root = xmlDoc.DocumentElement;
                XmlNodeList nodeList = root.ChildNodes;

                //get all entries under the wanted combobox
                for (int comboBoxIndex = 0, k = 0; k < nodeList.Item(comboBoxIndex).ChildNodes.Count; k++)
                {
                    string entry = nodeList.Item(comboBoxIndex).ChildNodes.Item(k).InnerText;

                    if (!Items.Contains(entry))
                    {
                        Items.Add(entry);
                    }
                }

                if (Items.Count > 0)
                {
                    Text = Items[0].ToString();
                }
            }
        }

        public void Add(string item)
        {
            // Removing first moves an existing entry to the top instead of listing it twice:
            // re-adding the fifth of ten entries keeps ten, while a new entry makes eleven and the
            // last one is dropped.
            Items.Remove(item);
            Items.Insert(0, item);
            SelectedItem = item;

            if (Items.Count > NumberMaxHistoryItems)
            {
                Items.RemoveAt(Items.Count - 1);
            }
        }

        public void SaveHistory()
        {
            if (HistoryFile == null) return;

            string path = System.IO.Path.GetDirectoryName(HistoryFile);
            if (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // Overwrites the file with a single combobox element named after the control, holding
            // one entry element per item in list order.
            using (var writer = new XmlTextWriter(HistoryFile, Encoding.UTF8))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("comboboxes");
                writer.WriteStartElement("combobox");
                writer.WriteStartAttribute("name", string.Empty);
                writer.WriteString(Name);
                writer.WriteEndAttribute();

                for (int j = 0; j < Items.Count && j < numberMaxHistoryItems; j++)
                {
                    writer.WriteStartElement("entry");
                    writer.WriteString(Items[j].ToString());
                    writer.WriteEndElement(); //end entry
                }

                writer.WriteEndElement(); //end combobox
                writer.WriteEndElement(); //end comboboxes
            }
        }
    }

    public class IpComboBox : HistoryComboBox
    {
        const string ValidChar = "0123456789.";
        public IpComboBox()
        {
            KeyDown+= IpComboBoxKeyDown;
            KeyPress+= IPComboBoxKeyPress;
        }

        private void IpComboBoxKeyDown(object sender, KeyEventArgs e)
        {
            //Catch specifically Ctrl-v and shift-ins for paste, and check that the pasted value is a valid IP address.
            if (IsPaste(e) && Clipboard.ContainsText())
            {
                e.SuppressKeyPress = true;
                string potentialIp = Clipboard.GetText();

                System.Net.IPAddress address;
                // Only clipboard text that parses as an address replaces Text.
                if (System.Net.IPAddress.TryParse(potentialIp, out address))
                {
                    Text = potentialIp;
                }
            }
        }

        // Determines if the keydown event was ctrl-v or shift-insert
        private static bool IsPaste(KeyEventArgs e)
        {
            return (e.Control && e.KeyCode == Keys.V) || (e.Shift && e.KeyCode == Keys.Insert);
        }

        public System.Net.IPAddress SelectedIPAddress
        {
            get
            {
                System.Net.IPAddress parsedIPAddress;

                // Reading this has side effects: the address moves to the top of the history and
                // the file is saved, while unparsable text throws.
                if (!System.Net.IPAddress.TryParse(Text, out parsedIPAddress))
                    throw new Exception("Invalid IP address");

                // Stored in the parsed address's own string form, not as typed.
                Add(parsedIPAddress.ToString());
                SaveHistory();

                return parsedIPAddress;
            }
        }

        private void IPComboBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            // The key is swallowed unless it is a digit, a dot or the character with code 8, since
            // IndexOf returns -1 for anything else.
            e.Handled = (ValidChar + Convert.ToChar(8)).IndexOf(e.KeyChar) <= -1;
        }
    }
}
