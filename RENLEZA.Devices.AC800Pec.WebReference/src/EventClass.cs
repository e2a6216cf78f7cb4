#pragma warning disable

[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
public enum EventClass {
    
    [System.Xml.Serialization.XmlEnumAttribute("SoapEventClass-Invalid")]
    SoapEventClassInvalid,

    [System.Xml.Serialization.XmlEnumAttribute("SoapEventClass-Event")]
    SoapEventClassEvent,

    [System.Xml.Serialization.XmlEnumAttribute("SoapEventClass-Warning")]
    SoapEventClassWarning,

    [System.Xml.Serialization.XmlEnumAttribute("SoapEventClass-Alarm")]
    SoapEventClassAlarm,

    [System.Xml.Serialization.XmlEnumAttribute("SoapEventClass-Trip")]
    SoapEventClassTrip,
}
