#pragma warning disable

[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
public enum ErrorCode {
    
    SoapNoModule,

    SoapPseModule,

    SoapSignalModule,

    SoapEventModule,

    SoapTransRecModule,

    SoapApplicationModule,

    SoapControllerModule,

    SoapTrendRecModule,

    SoapRecorderManagerModule,

    SoapDeviceDiagnosticsModule,

    SoapDeviceReportingModule,
}
