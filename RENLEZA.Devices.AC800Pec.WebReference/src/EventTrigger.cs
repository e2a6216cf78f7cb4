#pragma warning disable

[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
public enum EventTrigger {
    
    [System.Xml.Serialization.XmlEnumAttribute("SoapEventTrigger-Invalid")]
    SoapEventTriggerInvalid,

    [System.Xml.Serialization.XmlEnumAttribute("SoapEventTrigger-Raising")]
    SoapEventTriggerRaising,

    [System.Xml.Serialization.XmlEnumAttribute("SoapEventTrigger-Falling")]
    SoapEventTriggerFalling,

    [System.Xml.Serialization.XmlEnumAttribute("SoapEventTrigger-Either")]
    SoapEventTriggerEither,
}
