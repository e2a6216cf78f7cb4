using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using RENLEZA.Framework.Plugins.Validators;

namespace DRAVEVIO.Licensing
{
    /// <summary>Validates an XML text against an XSD.</summary>
    public interface ISchemaValidator : IValidator<string>
    {
    }

    public class XsdSchemaValidator : ISchemaValidator
    {
        private readonly string _schema;

        public XsdSchemaValidator(string schema)
        {
            _schema = schema;
        }

        public ValidationResult Validate(string subject)
        {
            var errors = new List<string>();
            var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            settings.Schemas.Add(null, XmlReader.Create(new StringReader(_schema)));
            settings.ValidationEventHandler += (sender, e) => errors.Add(e.Message);
            try
            {
                using (var reader = XmlReader.Create(new StringReader(subject), settings))
                {
                    while (reader.Read()) { }
                }
            }
            catch (XmlException exception)
            {
                errors.Add(exception.Message);
            }
            return errors.Count == 0 ? ValidationResult.NoErrors : new ValidationResult(errors.ToArray());
        }
    }

    /// <summary>Schemas of the licensing files.</summary>
    public static class LicenseValidationSchema
    {
        public const string FeatureListSchema =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"FeatureList\" /></xs:schema>";
    }
}
