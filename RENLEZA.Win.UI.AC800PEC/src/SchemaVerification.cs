using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace RENLEZA.Win.UI.AC800PEC
{
	
	internal class SchemaVerification 
	{ 
		private bool valid = true;
		private string validationErrors;
		
		/// <summary>
		/// Validate method validates xml file against TALDAZA XSD.
		/// </summary>
		/// <param name="xmlFile">Xml file to be validated</param>
		/// <returns>True when xml file is validated against TALDAZA XSD successfully otherwise false if validation failed.</returns>
        public bool Validate(string xmlFile)
		{
                        
            try 
			{
                var xsd = GetSchema();
                                
                // read the xml file into an XML textreader
                using (XmlTextReader xmlReader = new XmlTextReader(xmlFile))
                {

				// do not resolve external entities
				xmlReader.XmlResolver = null;

				// create reader settings
				XmlReaderSettings settings = new XmlReaderSettings();

				// set type
				settings.ValidationType = ValidationType.Schema;

				// add schema
				settings.Schemas.Add(xsd);

				// add ValidationEventHandler callback method.
				settings.ValidationEventHandler += MyValidationEventHandler;

				// create xmlreader
				XmlReader reader = XmlReader.Create(xmlReader, settings);

				// read the whole file
				while(reader.Read()){} 

				// done...
				reader.Close();               
                }
			}
			catch(Exception ex)
			{
				RENLEZA.Core.Log.CTLog.Instance.Log(ex);

				MessageBox.Show(ex.Message, "SchemaVerification Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}

			return valid;
		}

		/// <summary>
		/// GetSchema method gets the TALDAZA XSD from manifest resource.
		/// </summary>
		/// <returns>XmlSchema</returns>
		private XmlSchema GetSchema()
		{
            string xsdResourceNamespace = "CT.Win.UI.AC800PEC.XmlSchema.taldaza-configuration.xsd";

			Assembly a = Assembly.GetExecutingAssembly();
            var stream = a.GetManifestResourceStream(xsdResourceNamespace);


			XmlSerializer serializer = new XmlSerializer(typeof(XmlSchema));
			XmlSchema xmlSchema = (XmlSchema)serializer.Deserialize(stream);

			return xmlSchema;
		}


		/// <summary>
		///  MyValidationEventHandler method is callback method for XmlReader.
		/// </summary>
		/// <param name="sender">Reader that raised this event.</param>
		/// <param name="args">Arguments passed while raising event.</param>
		private void MyValidationEventHandler(object sender, System.Xml.Schema.ValidationEventArgs args) 
		{
			// set status flag
			valid = false;

			// append the message to error log buffer so it can be viewed after validating the xml file.
			this.validationErrors += args.Message + "\n";
		} 

		public string ValidationErrors
		{
			get
			{
				return validationErrors;
			}
		}
	}
}
