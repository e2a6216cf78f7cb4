#pragma warning disable

[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
public enum DataTypes {
    
    SoapDtUndefined,

    SoapDtUnsignedInt8,

    SoapDtInt8,

    SoapDtUnsignedInt16,

    SoapDtInt16,

    SoapDtUnsignedInt32,

    SoapDtInt32,

    SoapDtSingle,

    SoapDtDouble,

    SoapDtBoolean,
}
