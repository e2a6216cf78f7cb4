/*
 * Declares the status enums that the web service in the urn:pecv1-webservices namespace sends and
 * receives, and an extension method that turns the service's ReturnType into the parser's
 * CTReturnValue. The XML serializer reads and writes each enum member by its own name, so renaming
 * a member changes the values expected on the wire.
 */
using System;
using System.Xml.Serialization;
using DRAVEVIO.CT.Devices.Virtual.Parser;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy
{
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "urn:pecv1-webservices")]
    public enum ReturnType
    {
        okay,

        invalid,

        readerror,

        writeerror,

        error,

        tryagain,

        writewarning,

        warning,

        nopermission,

        notsupported,
    }

    public static class ReturnTypeBehavior
    {
        /// <summary>
        /// Folds the ten service codes into five results. Invalid, error, readerror, writeerror and
        /// tryagain all become Error, and warning and writewarning both become Warning. For
        /// example, writewarning gives Warning and nopermission gives SignalNoAccess.
        /// </summary>
        public static CTReturnValue GetCTReturnValue(this ReturnType returnType)
        {
            switch (returnType)
            {
                case ReturnType.writeerror:
                case ReturnType.readerror:
                case ReturnType.error:
                case ReturnType.invalid:
                    return CTReturnValue.Error;
                case ReturnType.okay:
                    return CTReturnValue.OK;
                case ReturnType.warning:
                    return CTReturnValue.Warning;
                case ReturnType.nopermission:
                    return CTReturnValue.SignalNoAccess;
                case ReturnType.notsupported:
                    return CTReturnValue.SignalNotSupported;
                // A tryagain reply is reported as a plain Error, so callers get no hint to retry.
                case ReturnType.tryagain:
                    return CTReturnValue.Error;
                case ReturnType.writewarning:
                    return CTReturnValue.Warning;
                // Only integers cast into ReturnType that match no declared member reach this
                // branch, and they count as errors.
                default:
                    return CTReturnValue.Error;
            }
        }
    }

    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "urn:pecv1-webservices")]
    public enum RecResult
    {
        OK,

        NOTCONFIGURED,

        READERROR,

        BUFFERNOTCREATED,
    }

    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "urn:pecv1-webservices")]
    public enum ConfigResult
    {
        OK,

        INVALID,

        ERROR,

        TOOFEWCHANNELS,
    }

    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "urn:pecv1-webservices")]
    public enum RecorderState
    {
        STOPPED,

        STARTED,
    }

    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "urn:pecv1-webservices")]
    public enum SigWriteResult
    {
        OK,

        INVALID,

        ERROR,

        WARNING,

        NOPERMISSION,
    }
}
