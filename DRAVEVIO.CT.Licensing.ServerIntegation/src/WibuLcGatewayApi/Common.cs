/*
 * Sends form-encoded POST requests to the license server and sorts each reply into a
 * JsonReturnType, and turns ticket information into distinct firm code and activation id pairs.
 * doWebRequest is the one transport the JsonCall methods use; CmContainerTypeDetails gives those
 * pairs value equality so getFirmCodes can drop repeats, and getLicenseType maps a firm code to a
 * CodeMeter container type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Web.Script.Serialization;

namespace WibuLcGatewayApi
{
    class Communication
    {
        /// <summary>
        /// Returns ServerNotFound when sending fails or an HTTP error other than 503 comes back,
        /// TemporarilyUnreachable on 503, ServerFormatError when no ReturnMessage can be parsed,
        /// else Ok, ServerError or ClientError from the return code; Response holds the body,
        /// Message any error text.
        /// </summary>
        internal static JsonReturnType doWebRequest(string Url, string Query, out string Response, out string Message)
        {
            Response = "";
            Message = "";    
          
            // necessary, as '+' is interpreted to ' ' (empty) instead of '%20'
            Query = Query.Replace("+", "%2B");

            // Set the request up
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(Url);
            request.Method = "POST";
            request.ContentLength = Query.Length;
            request.ContentType = "application/x-www-form-urlencoded";

            request.Proxy = System.Net.WebRequest.GetSystemWebProxy();

            // Send the request
            try
            {
                // ASCII gives one byte per character, so the written length matches the
                // ContentLength taken from Query.Length.
                request.GetRequestStream().Write(UTF8Encoding.ASCII.GetBytes(Query), 0, Query.Length);
                request.GetRequestStream().Close();
            }
            catch (Exception ex)
            {
                Message = ex.Message;
                // Any failure while connecting or writing counts as ServerNotFound, with the
                // exception text in Message.
                return JsonReturnType.ServerNotFound;
            }
            // Get back the response
            try
            {
                StreamReader Response_r = new StreamReader(request.GetResponse().GetResponseStream());
                Response = Response_r.ReadToEnd();
                Response_r.Close();
                request.GetResponse().Close();

                try
                {
                    JavaScriptSerializer deSerial = new JavaScriptSerializer();
                    // Only the shared ReturnMessage part is read here; callers parse the same
                    // Response again into their own types.
                    JsonMessage jsonResult = deSerial.Deserialize<JsonMessage>(Response);
                    if (jsonResult.ReturnMessage == null)
                    {
                        return JsonReturnType.ServerFormatError;
                    }
                    if (jsonResult.ReturnMessage.ReturnCode == 0)
                    {
                        return JsonReturnType.Ok;
                    }
                    // This one return code is singled out as ServerError; every other non-zero
                    // code counts as ClientError.
                    if (jsonResult.ReturnMessage.ReturnCode == 403046401)
                    {
                        return JsonReturnType.ServerError;
                    }
                    return JsonReturnType.ClientError;
                }
                catch
                {
                    return JsonReturnType.ServerFormatError;
                }
            }
            catch (WebException webExp)
            {
                // GetResponse throws a WebException for HTTP error statuses; other exception types
                // are not caught here and reach the caller.
                if (webExp.Response != null)
                {
                    try
                    {
                        // A failed cast or status read is swallowed and falls through to reading
                        // the error body.
                        HttpWebResponse httpWebResponse = (HttpWebResponse)webExp.Response;
                        if (httpWebResponse.StatusCode == HttpStatusCode.ServiceUnavailable)
                        {
                            return JsonReturnType.TemporarilyUnreachable;
                        }
                    }
                    catch
                    {
                    }
                    // The error body becomes Message, yet the result is still ServerNotFound.
                    StreamReader Error_r = new StreamReader(webExp.Response.GetResponseStream());
                    Message = Error_r.ReadToEnd();

                }
                else
                {
                    Message = "Error: Reading response from Server failed!";
                }
                return JsonReturnType.ServerNotFound;
            }
        }
    }

    /// <summary>
    /// Pairs a firm code with an activation id and compares by both, so Distinct can collapse
    /// repeats.
    /// </summary>
    public class CmContainerTypeDetails
    {
        public uint FirmCode;
        public string CodeMeterActId;
        public CmContainerTypeDetails(uint firmCode, string codeMeterActId)
        {
            this.FirmCode = firmCode;
            this.CodeMeterActId = codeMeterActId;

            // A null id becomes empty so Equals and GetHashCode never meet null.
            if (this.CodeMeterActId == null)
                this.CodeMeterActId = "";
        }

        //Check content is same or not
        public override bool Equals(object obj)
        {
            CmContainerTypeDetails another_obj = obj as CmContainerTypeDetails;
            return (another_obj != null) && (this.FirmCode.Equals(another_obj.FirmCode)) && (this.CodeMeterActId.Equals(another_obj.CodeMeterActId));
        }

        //Check hash code
        public override int GetHashCode()
        {
            // Concatenation can collide, e.g. firm code 12 with id "3" and firm code 1 with id
            // "23" both hash "123"; Equals still tells them apart.
            string strContent = String.Format("{0}{1}", FirmCode, CodeMeterActId);
            return (strContent.GetHashCode());
        }
    }

    public class JsonHelper
    {
        /// <summary>
        /// Match Code meter license type. 
        /// </summary>
        public static CodeMeter.CmContainerType getLicenseType(CmContainerTypeDetails cmContainerTypeDetails)
        {
            // product license type choosed here
            if (cmContainerTypeDetails.FirmCode >= 5000000)
            {
                return CodeMeter.CmContainerType.CmActLicense;
            }
            // Reached only below 5000000; e.g. 200000 gives CmDongle, 6000 gives CmActLicense and
            // 10 gives CmDongle.
            if (cmContainerTypeDetails.FirmCode >= 100000)
            {
                return CodeMeter.CmContainerType.CmDongle;
            }
            // dongle license type choosed here
            if (cmContainerTypeDetails.FirmCode >= 5000)
            {
                return CodeMeter.CmContainerType.CmActLicense;
            }
            return CodeMeter.CmContainerType.CmDongle;
        }

        /// <summary>
        /// Returns null when the reply has no Result, otherwise each licensing system's firm code
        /// and activation id with duplicates removed.
        /// </summary>
        public static CmContainerTypeDetails[] getFirmCodes(JsonGetTicketInformation TicketInformation)
        {
            List<CmContainerTypeDetails> SelectedFirmCodes = new List<CmContainerTypeDetails>();


            if (TicketInformation.Result != null)
            {
                foreach (JsonGetTicketInformation.JsonGetTicketInformationResult.JsonTicketLicense ticketLicense in
                    TicketInformation.Result.ticketLicense)
                {
                    foreach (JsonGetTicketInformation.JsonGetTicketInformationResult.JsonTicketLicense.JsonLicensingSystem licensingSystem in
                            ticketLicense.licensingSystem)
                    {
                        String cmActId = "";
                        // Systems sharing a firm code and lacking a single scheme all get an empty
                        // id, so they merge into one entry.
                        if ((licensingSystem.activationScheme != null) &&
                            (licensingSystem.activationScheme.Count() == 1))
                        {
                            cmActId = licensingSystem.activationScheme[0].cmActId;
                        }

                            SelectedFirmCodes.Add(new CmContainerTypeDetails(licensingSystem.firmCode, cmActId));
                        
                    }
                }
                return SelectedFirmCodes.Distinct().ToArray();
            }
            return null;
        }
    }
}
