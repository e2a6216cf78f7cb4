/*
 * Pairs a FeatureList with the feature requests made for it, rejecting null for either at
 * construction, and derives an XML file name from the list's name.
 */
using System;
using RENLEZA.Core.Util;
using PECConfigurator.BL.TargetConfiguration.FeatureLists;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace PECConfigurator.BL.Core.Target.Services.Licensing {
    /// <summary>
    /// A Feature list request for a <see cref="FeatureList"/>.
    /// </summary>
    public class FeatureListRequest {
        public FeatureList FeatureList { get; private set; }
        public IEnumerable<IFeatureRequest> Requests { get; set; }

        public FeatureListRequest(FeatureList featureList, IEnumerable<IFeatureRequest> requests) {
            if (featureList == null) throw new ArgumentNullException("featureList");
            if (requests == null) throw new ArgumentNullException("requests");

            FeatureList = featureList;
            Requests = requests;
        }

        public string FileName {
            get {
                // The list name goes through FileUtil.RemoveInvalidChars with "_" as its second
                // argument, then "_FeatureRequest.xml" is appended, so a list named Demo that
                // needs no changes gives Demo_FeatureRequest.xml.
                return string.Format("{0}_FeatureRequest.xml", FileUtil.RemoveInvalidChars(FeatureList.Name, "_"));
            }
        }
    }
}
