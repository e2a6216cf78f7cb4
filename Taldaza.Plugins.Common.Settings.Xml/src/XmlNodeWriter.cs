namespace Taldaza.Plugins.Common.Settings.Xml {

    #region using statements

    using System;
    using System.Xml;

    #endregion

    /// <summary>
    /// Writes directly into an <see cref="XmlNode"/> (element or document) as the calls come in;
    /// nothing needs to be flushed or closed.
    /// </summary>
    public class XmlNodeWriter : XmlWriter
    {
        private const string XmlnsNamespace = "http://www.w3.org/2000/xmlns/";

        private readonly XmlDocument _document;
        private XmlNode _current;
        private XmlAttribute _attribute;
        private WriteState _state = WriteState.Start;

        /// <param name="node">The node that receives the written content.</param>
        /// <param name="clean">if set to <b>true</b> the existing children of <paramref name="node"/> are removed first.</param>
        public XmlNodeWriter (XmlNode node, bool clean)
        {
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }

            _document = node as XmlDocument ?? node.OwnerDocument;
            _current = node;

            while (clean && node.FirstChild != null)
            {
                node.RemoveChild(node.FirstChild);
            }
        }

        public override WriteState WriteState
        {
            get { return _state; }
        }

        public override void WriteStartElement (string prefix, string localName, string ns)
        {
            if (prefix == null)
            {
                prefix = string.IsNullOrEmpty(ns) ? string.Empty : LookupPrefix(ns) ?? string.Empty;
            }

            var element = _document.CreateElement(prefix, localName, ns ?? _current.GetNamespaceOfPrefix(prefix));
            _current.AppendChild(element);
            _current = element;
            _state = WriteState.Element;
        }

        public override void WriteEndElement ()
        {
            _current = _current.ParentNode;
            _state = WriteState.Content;
        }

        public override void WriteFullEndElement ()
        {
            ((XmlElement)_current).IsEmpty = false;
            WriteEndElement();
        }

        public override void WriteStartAttribute (string prefix, string localName, string ns)
        {
            if (prefix == "xmlns" || (string.IsNullOrEmpty(prefix) && localName == "xmlns"))
            {
                ns = XmlnsNamespace;
            }
            else if (prefix == null)
            {
                prefix = string.IsNullOrEmpty(ns) ? string.Empty : LookupPrefix(ns) ?? string.Empty;
            }

            _attribute = _document.CreateAttribute(prefix, localName, ns);
            ((XmlElement)_current).SetAttributeNode(_attribute);
            _state = WriteState.Attribute;
        }

        public override void WriteEndAttribute ()
        {
            _attribute = null;
            _state = WriteState.Element;
        }

        public override void WriteString (string text)
        {
            if (_attribute != null)
            {
                _attribute.Value += text;
            }
            else
            {
                Append(_document.CreateTextNode(text));
            }
        }

        public override void WriteCData (string text)
        {
            Append(_document.CreateCDataSection(text));
        }

        public override void WriteComment (string text)
        {
            Append(_document.CreateComment(text));
        }

        public override void WriteProcessingInstruction (string name, string text)
        {
            Append(_document.CreateProcessingInstruction(name, text));
        }

        public override void WriteWhitespace (string ws)
        {
            Append(_document.CreateWhitespace(ws));
        }

        public override void WriteEntityRef (string name)
        {
            Append(_document.CreateEntityReference(name));
        }

        public override void WriteCharEntity (char ch)
        {
            WriteString(ch.ToString());
        }

        public override void WriteSurrogateCharEntity (char lowChar, char highChar)
        {
            WriteString(new string(new[] { highChar, lowChar }));
        }

        public override void WriteChars (char[] buffer, int index, int count)
        {
            WriteString(new string(buffer, index, count));
        }

        public override void WriteRaw (char[] buffer, int index, int count)
        {
            WriteString(new string(buffer, index, count));
        }

        public override void WriteRaw (string data)
        {
            WriteString(data);
        }

        public override void WriteBase64 (byte[] buffer, int index, int count)
        {
            WriteString(Convert.ToBase64String(buffer, index, count));
        }

        public override string LookupPrefix (string ns)
        {
            var prefix = _current.GetPrefixOfNamespace(ns);

            return prefix.Length > 0 || _current.GetNamespaceOfPrefix(string.Empty) == ns ? prefix : null;
        }

        public override void WriteStartDocument ()
        {
        }

        public override void WriteStartDocument (bool standalone)
        {
        }

        public override void WriteEndDocument ()
        {
        }

        public override void WriteDocType (string name, string pubid, string sysid, string subset)
        {
        }

        public override void Flush ()
        {
        }

        private void Append (XmlNode node)
        {
            _current.AppendChild(node);
            _state = WriteState.Content;
        }
    }
}
