/*
 * Holds typed shapes for the license server's JSON replies and the JsonCall methods that fetch
 * them. Each JsonCall method appends an endpoint file name to urlServer, builds a form query from
 * its arguments, posts it through Communication.doWebRequest and, unless that reports a transport
 * or format failure, deserializes the same reply body into the matching Json class. JSON keys must
 * match the public field names, because JavaScriptSerializer fills fields by name. The returned
 * JsonReturnType comes from doWebRequest, except UnknownError when the typed deserialization
 * throws.
 */
using System;
using CodeMeter;
using System.Web.Script.Serialization;

namespace WibuLcGatewayApi
{
    #region GetTicketInformation

    /// <summary>
    /// Reply to getTicketInformation; its Result tree is what JsonHelper.getFirmCodes walks to
    /// collect firm codes.
    /// </summary>
    public class JsonGetTicketInformation : JsonMessage
    {
        public JsonGetTicketInformationResult Result;

        public class JsonGetTicketInformationResult
        {
            public string clientIdentification;
            public string creationDate;
            public string customerIdentification;
            public long orderId;
            public string orderIdentification;
            public bool tempBlocked;
            public string ticketIdentification;
            /// <summary>
            /// getFirmCodes enumerates this array and each entry's licensingSystem array, so when
            /// Result is present both must be present too.
            /// </summary>
            public JsonTicketLicense[] ticketLicense;

            public class JsonTicketLicense
            {
                public JsonActivation[] activation;
                public int activationCountCurrent;
                public string activationType;
                public bool canBeActivated;
                public string itemIdentification;
                public JsonLicensingSystem[] licensingSystem;
                public bool licensingSystemSwitchAllowed;
                public string name;
                public string nextActivation;
                public bool returnAllowed;
                public string returnType;
                public bool splitAllowed;
                public int splitLicenseQuantity;
                public int ticketLicenseId;

                public class JsonActivation
                {
                    public string activationDate;
                    public int activationId;
                    public string activationStatus;
                    public string cmBoxSerial;
                    public string comment;
                    public long firmCode;
                    public string kind;
                }

                public class JsonLicensingSystem
                {
                    public int activationCountCurrent;
                    public int activationCountMax;
                    /// <summary>
                    /// When exactly one scheme is listed, getFirmCodes takes its cmActId; with none
                    /// or several the id stays empty.
                    /// </summary>
                    public JsonActivationScheme[] activationScheme;
                    public string canBeActivated;
                    /// <summary>
                    /// Passed unchanged into CmContainerTypeDetails, whose FirmCode is also uint;
                    /// JsonHelper.getLicenseType picks the container type from its size.
                    /// </summary>
                    public uint firmCode;
                    public int id;
                    public string name;
                    public string telephoneId;
                    public class JsonActivationScheme
                    {
                        public string activationMethod;
                        public string cmActId;
                        public string name;
                        public string operatingSystem;
                    }
                }
            }
            public int ticketLicenseCount;
        }
    }
    #endregion

    #region GetLicenses
    /// <summary>
    /// Reply to getLicenses; the return code is checked by doWebRequest, which parses the same body
    /// as a plain JsonMessage.
    /// </summary>
    public class JsonGetLicenses : JsonMessage
    {
        public JsonGetLicensesResult Result;

        public class JsonGetLicensesResult
        {
            public UInt32 length;
            public string md5;
            public string updateContext;
        }
    }

    #endregion

    #region ReturnLicenses
    /// <summary>
    /// Reply to returnLicenses; its Result has the same three fields as JsonGetLicensesResult.
    /// </summary>
    public class JsonReturnLicenses : JsonMessage
    {
        public JsonReturnLicensesResult Result;

        public class JsonReturnLicensesResult
        {
            public uint length;
            public string md5;
            public string updateContext;
        }
    }
    #endregion

    #region SendReceipt
    /// <summary>
    /// Reply to sendReceipt; Status is filled from the JSON key of that name.
    /// </summary>
    public class JsonSendReceipt : JsonMessage
    {
        public JsonSendReceiptResult Result;

        public class JsonSendReceiptResult
        {
            public bool Status;
        }
    }

    #endregion

    # region GetLicenseInformationFile
    /// <summary>
    /// Reply to getLicenseInformationFile, whose Result carries the file content as a string
    /// together with its length and md5 fields.
    /// </summary>
    public class JsonGetLicenseInformationFile : JsonMessage
    {
        public JsonGetLicenseInformationFileResult Result;

        public class JsonGetLicenseInformationFileResult
        {
            public uint length;
            public string licenseInformationFile;
            public string md5;
        }
    }
    #endregion

    #region JsonCall

    public static class JsonCall
    {
        /// <summary>
        /// Endpoint names are appended to urlServer by plain concatenation, so urlServer must end
        /// with a path separator.
        /// </summary>
        static string UrlGetTicketInformation = "getTicketInformation.php";

        /// <summary>
        /// Fetches details for one ticket id; ticketInformation stays null on every early return
        /// and on deserialization failure.
        /// </summary>
        public static JsonReturnType GetTicketInformation(string ticket, string urlServer, 
            out JsonGetTicketInformation ticketInformation)
        {
            string u = urlServer + UrlGetTicketInformation;
            // The ticket goes in unescaped apart from doWebRequest turning '+' into %2B, e.g.
            // ticket "A+B" is sent as id=A%2BB&lang=en.
            string q = String.Format("id={0}&lang=en", ticket);
            string resp; string msg;
            ticketInformation = null;

            // WAN Web Request
            JsonReturnType retType = Communication.doWebRequest(u, q, out resp, out msg);
            // Only these three outcomes stop here; Ok, ServerError and ClientError fall through,
            // so a server-side error reply is still deserialized and returned alongside its non-Ok
            // code.
            if (retType == JsonReturnType.ServerNotFound || retType == JsonReturnType.TemporarilyUnreachable || retType == JsonReturnType.ServerFormatError)
            {
                return retType;
            }

            try
            {
                JavaScriptSerializer ser = new JavaScriptSerializer();
                // Parses the body that doWebRequest already checked, this time into the full typed
                // reply.
                ticketInformation = ser.Deserialize<JsonGetTicketInformation>(resp);
            }
            catch
            { 
                // A body that parsed as JsonMessage but not as this type ends here with
                // ticketInformation left null.
                return JsonReturnType.UnknownError;
            }
           
            return retType;

        }

        static string UrlGetLicenses = "getLicenses.php";
        /// <summary>
        /// Requests licenses for one firm code; e.g. ticket T1, firmCode 5000, context c and ids
        /// 1,2 give id=T1&amp;firmcode=5000&amp;context=c&amp;ticketlicenseids=1,2&amp;lang=en.
        /// </summary>
        public static JsonReturnType GetLicenses(string ticket, uint firmCode, string context, string ticketLicenseIds, string urlServer,
            out JsonGetLicenses getLicenses)
        {
            string u = urlServer + UrlGetLicenses;
            string q = String.Format("id={0}&firmcode={1}&context={2}&ticketlicenseids={3}&lang=en", ticket, firmCode, context, ticketLicenseIds);
            string resp; string msg;
            getLicenses = null;

            // WAN Web Request
            JsonReturnType retType = Communication.doWebRequest(u, q, out resp, out msg);
            // Same early-return rule as GetTicketInformation, leaving getLicenses null.
            if (retType == JsonReturnType.ServerNotFound || retType == JsonReturnType.TemporarilyUnreachable || retType == JsonReturnType.ServerFormatError)
            {
                return retType;
            }

            try
            {
                JavaScriptSerializer ser = new JavaScriptSerializer();
                getLicenses = ser.Deserialize<JsonGetLicenses>(resp);
            }
            catch
            {
                return JsonReturnType.UnknownError;
            }

            return retType;

        }


        static string UrlReturnLicenses = "returnLicenses.php";
        /// <summary>
        /// Built like GetLicenses with the same four parameters but posted to returnLicenses.php;
        /// the reply fills returnLicenses.
        /// </summary>
        public static JsonReturnType ReturnLicenses(string ticket, uint firmCode, string context, string ticketLicenseIds, string urlServer,
            out JsonReturnLicenses returnLicenses)
        {
            string u = urlServer + UrlReturnLicenses;
            string q = String.Format("id={0}&firmcode={1}&context={2}&ticketlicenseids={3}&lang=en", ticket, firmCode, context, ticketLicenseIds);
            string resp; string msg;
            returnLicenses = null;

            // WAN Web Request
            JsonReturnType retType = Communication.doWebRequest(u, q, out resp, out msg);
            if (retType == JsonReturnType.ServerNotFound || retType == JsonReturnType.TemporarilyUnreachable || retType == JsonReturnType.ServerFormatError)
            {
                return retType;
            }

            try
            {
                JavaScriptSerializer ser = new JavaScriptSerializer();
                returnLicenses = ser.Deserialize<JsonReturnLicenses>(resp);
            }
            catch
            {
                return JsonReturnType.UnknownError;
            }

            return retType;

        }

        static string UrlGetSendReceipt = "sendReceipt.php";
        /// <summary>
        /// Posts the same four parameters to sendReceipt.php; a parsed reply exposes the server's
        /// Status flag even when retType is ClientError or ServerError.
        /// </summary>
        public static JsonReturnType SendReceipt(string ticket, uint firmCode, string context, string ticketLicenseIds, string urlServer,
            out JsonSendReceipt sendReceipt)
        {
            string u = urlServer + UrlGetSendReceipt;
            string q = String.Format("id={0}&firmcode={1}&context={2}&ticketlicenseids={3}&lang=en", ticket, firmCode, context, ticketLicenseIds);
            string resp; string msg;
            sendReceipt = null;

            // WAN Web Request
            JsonReturnType retType = Communication.doWebRequest(u, q, out resp, out msg);
            if (retType == JsonReturnType.ServerNotFound || retType == JsonReturnType.TemporarilyUnreachable || retType == JsonReturnType.ServerFormatError)
            {
                return retType;
            }

            try
            {
                JavaScriptSerializer ser = new JavaScriptSerializer();
                sendReceipt = ser.Deserialize<JsonSendReceipt>(resp);
            }
            catch
            {
                return JsonReturnType.UnknownError;
            }

            return retType;
        }

        static string UrlGetLicenseInformationFile = "getLicenseInformationFile.php";
        /// <summary>
        /// Unlike the other calls this one sends no context, so its query has only id, firmcode,
        /// ticketlicenseids and lang.
        /// </summary>
        public static JsonReturnType GetLicenseInformationFile(string ticket, uint firmCode, string ticketLicenseIds, string urlServer, 
            out JsonGetLicenseInformationFile getLicenseInformationFile)
        {
            string u = urlServer + UrlGetLicenseInformationFile;
            string q = String.Format("id={0}&firmcode={1}&ticketlicenseids={2}&lang=en", ticket, firmCode, ticketLicenseIds);
            string resp; string msg;
            getLicenseInformationFile = null;

            // WAN Web Request
            JsonReturnType retType = Communication.doWebRequest(u, q, out resp, out msg);
            if (retType == JsonReturnType.ServerNotFound || retType == JsonReturnType.TemporarilyUnreachable || retType == JsonReturnType.ServerFormatError)
            {
                return retType;
            }

            try
            {
                JavaScriptSerializer ser = new JavaScriptSerializer();
                getLicenseInformationFile = ser.Deserialize<JsonGetLicenseInformationFile>(resp);
            }
            catch
            {
                return JsonReturnType.UnknownError;
            }

            // Reaching here means the body deserialized; retType may still be a non-Ok code.
            return retType;

        }

    }

    #endregion

}
