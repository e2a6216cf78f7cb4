/*
 * Configures the shared generation pipeline for FIG. It supplies fixed XML, schema, XSL and HWD
 * file names, uses the FIG combo box as the spreadsheet source, and calls the FIG business-logic
 * use cases for folder lookup and XML generation.
 */
using System.Windows.Forms;
using RENLEZA.Win.UI.Common;
using ComConfig.FIG.BL;

namespace ComConfig.UI
{
    class FigHandler : ComConfigHandler
    {
        protected override string Id
        {
            get { return "FIG"; }
        }

        protected override string XmlFilename
        {
            get { return "FIG_CIT_IO.xml"; }
        }

        protected override string XsdFilename
        {
            get { return "spec_fig_cit_io.xsd"; }
        }

        protected override string HwdXslFilename
        {
            get { return "CreateFIGhwd.xsl"; }
        }

        protected override string HwdFilename
        {
            get { return "FIG.hwd"; }
        }

        protected override HistoryComboBox FileNameSource
        {
            get { return Module.cmbFIGConfigFile; }
        }

        public FigHandler(ComConfigControl module)
            : base(module)
        {
        }

        /// <summary>
        /// UseCases resolves to ComConfig.FIG.BL through the using directive. The returned folder
        /// is concatenated directly with XmlFilename, so it needs a trailing separator.
        /// </summary>
        protected override string GetXmlWorkingFolder()
        {
            return UseCases.GetXMLWorkingFolder();
        }

        protected override void GenerateXml(string workingDirectory)
        {
            UseCases.GenerateXML(workingDirectory);
        }

        protected override string GetXmlSourceDirectory()
        {
            return UseCases.GetXMLSourceFolder();
        }
    }
}
