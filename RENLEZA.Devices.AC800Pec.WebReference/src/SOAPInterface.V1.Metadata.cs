/*
 * Defines serializable XML enum types for transient recorders: the recording mode, the recorder
 * state from idle through full, and the trigger or cancel channel.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;

[Serializable(), System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1"), System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
public enum TransRecMode
{
    
    StandardMode,
    
    ConfigurableMode,
}

[Serializable(), System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1"), System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
public enum TransRecState
{
    
    TransRecStateIdle,
    
    TransRecSateLogging,
    
    TransRecSateRecording,
    
    TransRecSateFull,
}

/// <summary>
/// Passed to GetTransRecTriggerChannel to pick whether the trigger or the cancel channel's signal
/// ID is returned.
/// </summary>
[Serializable(), System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1"), System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
public enum TransRecTriggerChannel
{
    
    TrigRecChannel,
    
    CancelRecChannel,
}
