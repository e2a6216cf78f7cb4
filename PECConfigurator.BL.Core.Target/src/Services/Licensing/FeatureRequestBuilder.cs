using System.Linq;
using PECConfigurator.BL.Core.Target.Licensing;
using System.IO;
using System.Xml.Serialization;

namespace PECConfigurator.BL.Core.Target.Services.Licensing {
    /// <summary>
    /// Builds a request from a <see cref="FeatureList"/> and sends it to a text writer as an xml document.
    /// </summary>
    public class FeatureRequestBuilder {
        private readonly TextWriter _destination;
        private readonly FeatureListRequest _featureList;

        public FeatureRequestBuilder(FeatureListRequest featureList, TextWriter destination) {
            _featureList = featureList;
            _destination = destination;
            if (featureList == null) {
                throw new System.ArgumentNullException("featureList");
            }
            if (destination == null) {
                throw new System.ArgumentNullException("destination");
            }
        }

        public void Execute() {
            // Create the base object to send.
            var request = new FeatureRequest {
                Application = new FeatureRequestApplication {
                    Name = _featureList.FeatureList.Name,
                    Version = _featureList.FeatureList.Version
                },
                Contact = new FeatureRequestContact {
                    Address = _featureList.FeatureList.Contact.Address,
                    Email = _featureList.FeatureList.Contact.Email,
                    LicensingServer = _featureList.FeatureList.Contact.LicensingServer,
                    Phonenumber = _featureList.FeatureList.Contact.Phonenumber,
                },
                // Request the same features as were defined in the FeatureList.
                Feature = _featureList.Requests.Select(f =>
                    new FeatureRequestFeature {
                        FeatureMap = f.FeatureMap,
                        LicenseQuantity = f.Quantity,
                        ProductCode = f.ProductCode,
                        Text = f.Text
                    }).ToArray()
            };

            // Serialize the request into the _destination, which might be the console or perhaps a file.
            var serializer = new XmlSerializer(typeof(FeatureRequest));
            serializer.Serialize(_destination, request);
        }
    }
}
