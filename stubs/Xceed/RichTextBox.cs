// Stand-in for the Xceed RichTextBox: a WPF RichTextBox whose Text property is the document as RTF
// (read: the document saved as RTF; written: the RTF loaded into the document, empty text clears it).
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Documents;

namespace Xceed.Wpf.Toolkit
{
    public class RichTextBox : System.Windows.Controls.RichTextBox
    {
        public string Text
        {
            get
            {
                using (var stream = new MemoryStream())
                {
                    new TextRange(Document.ContentStart, Document.ContentEnd).Save(stream, DataFormats.Rtf);
                    return Encoding.Default.GetString(stream.ToArray());
                }
            }
            set
            {
                var range = new TextRange(Document.ContentStart, Document.ContentEnd);
                if (string.IsNullOrEmpty(value))
                {
                    range.Text = string.Empty;
                    return;
                }
                using (var stream = new MemoryStream(Encoding.Default.GetBytes(value)))
                {
                    range.Load(stream, DataFormats.Rtf);
                }
            }
        }
    }
}
