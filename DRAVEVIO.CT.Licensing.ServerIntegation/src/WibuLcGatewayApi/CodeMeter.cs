/*
 * Wraps the CodeMeter runtime API to list local containers, register CmAct license files, create
 * remote context files, apply remote updates and run a phone-style activation exchange. Each
 * operation builds a CmAccess2 request with option flags, opens a local system entry, makes one
 * API call on it and then releases the entry. Most failures come back as false or an empty string,
 * not as exceptions. Containers are named by "mask-serial" strings: GetCmContainer and
 * SetRemoteUpdateBuffer produce them, and StringToSerial parses them back.
 * RegisterCmActContainerBuffer finds the container it created by comparing the matching CmAct
 * serials before and after the update, and the file methods only read or write a file around their
 * buffer counterparts.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace WibuLcGatewayApi
{
    public static class CodeMeter
    {
        /// <summary>
        /// Selects what GetCmContainer lists: boxes that report no CmAct license info (CmDongle),
        /// or CmAct containers matching a firm code and product id (CmActLicense).
        /// </summary>
        public enum CmContainerType
        {
            CmDongle = 0,
            CmActLicense = 1
        }

        public static class Phone
        {
            /// <summary>
            /// Opens the container named by Serial, asks for its activation info and returns the
            /// InstallationId from it. Returns "" if the entry cannot be opened, the control call
            /// returns false or the call throws.
            /// </summary>
            public static string GetInstallationId(string Serial)
            {
                global::CodeMeter.Api api = new global::CodeMeter.Api();
                global::CodeMeter.CmAccess2 ca2 = new global::CodeMeter.CmAccess2();

                bool rc = false;
                // Both fields come from the same parse, e.g. "3-1234567" gives mask 3 and serial
                // 1234567. A non-numeric part throws here, outside the try below.
                ca2.BoxMask = CodeMeter.StringToSerial(Serial).Mask;
                ca2.SerialNumber = CodeMeter.StringToSerial(Serial).Serial;

                // The same two access flags are set by each method here that addresses one
                // container by its serial.
                ca2.Ctrl |= global::CodeMeter.CmAccess.Option.UseAnyContainer;
                ca2.Ctrl |= global::CodeMeter.CmAccess.Option.AllowProtectedCmAct;

                global::CodeMeter.HCMSysEntry SEntry = api.CmAccess2(global::CodeMeter.CmAccessOption.Local, ca2);
                if (SEntry != null)
                {
                    try
                    {
                        global::CodeMeter.CmActActivation aAct = new global::CodeMeter.CmActActivation();
                        // aAct is passed in and also receives the filled activation info through
                        // the out parameter.
                        rc = api.CmActLicenseControl(SEntry, global::CodeMeter.CmActLicenseControlOption.GetActivationInfo, aAct, out aAct);
                        if (rc)
                        {
                            // The success path releases the entry before returning, and the
                            // release after the catch covers the false and exception paths.
                            api.CmRelease(SEntry);
                            return aAct.InstallationId;
                        }
                    }
                    catch
                    {
                    }
                    api.CmRelease(SEntry);
                }
                return "";
            }

            /// <summary>
            /// Sends ActivationCode to the container named by Serial and returns the result of the
            /// control call. Returns false if the entry cannot be opened or the call throws.
            /// </summary>
            public static bool ActivateLicense(string Serial, string ActivationCode)
            {
                global::CodeMeter.Api api = new global::CodeMeter.Api();
                global::CodeMeter.CmAccess2 ca2 = new global::CodeMeter.CmAccess2();

                bool rc = false;
                ca2.BoxMask = CodeMeter.StringToSerial(Serial).Mask;
                ca2.SerialNumber = CodeMeter.StringToSerial(Serial).Serial;

                ca2.Ctrl |= global::CodeMeter.CmAccess.Option.UseAnyContainer;
                ca2.Ctrl |= global::CodeMeter.CmAccess.Option.AllowProtectedCmAct;

                global::CodeMeter.HCMSysEntry SEntry = api.CmAccess2(global::CodeMeter.CmAccessOption.Local, ca2);
                if (SEntry != null)
                {
                    try
                    {
                        // Encoding.ASCII turns any non-ASCII character into '?', so the code is
                        // expected to be plain ASCII text.
                        byte[] bValue = System.Text.Encoding.ASCII.GetBytes(ActivationCode);
                        rc = api.CmActLicenseControl(SEntry, global::CodeMeter.CmActLicenseControlOption.SendActivationCode, bValue);
                        api.CmRelease(SEntry);
                        return rc;
                    }
                    catch
                    {
                    }
                    api.CmRelease(SEntry);
                }
                return false;
            }
        }
        
#region Public functions

        /// <summary>
        /// The firm code 0 and the empty id are not read on the dongle branch of GetCmContainer.
        /// </summary>
        public static string[] GetCmDongles()
        {
            return GetCmContainer(CmContainerType.CmDongle, 0, "");
        }

        /// <summary>
        /// Returns the sorted "mask-serial" names of CmAct containers whose product id string
        /// equals CodeMeterActId and whose firm code equals FirmCode.
        /// </summary>
        public static string[] GetCmActLicenses(uint FirmCode, string CodeMeterActId)
        {
            return GetCmContainer(CmContainerType.CmActLicense, FirmCode, CodeMeterActId);
        }

        /// <summary>
        /// LicenseInformationFile holds base64 text that is decoded and applied with
        /// UpdateContainer. The method succeeds only if the update returns true and a serial
        /// appears that was not listed before. Example: before [3-100], after [3-100, 3-101] gives
        /// NewSerial "3-101". A successful update that adds no new serial returns false and leaves
        /// NewSerial null.
        /// </summary>
        public static bool RegisterCmActContainerBuffer(string LicenseInformationFile, uint FirmCode, string CodeMeterActId, out string NewSerial)
        {
            NewSerial = null;

            global::CodeMeter.Api api = new global::CodeMeter.Api();
            global::CodeMeter.CmAccess2 ca2 = new global::CodeMeter.CmAccess2();

            bool rc = false;
            ca2.Ctrl |= global::CodeMeter.CmAccess.Option.UseAnyContainer;
            ca2.Ctrl |= global::CodeMeter.CmAccess.Option.AllowProtectedCmAct;
            // Unlike the serial-addressed calls, this request leaves BoxMask and SerialNumber
            // unset and adds AllowHighVersion.
            ca2.Ctrl |= global::CodeMeter.CmAccess.Option.AllowHighVersion;


            global::CodeMeter.HCMSysEntry SEntry = api.CmAccess2(global::CodeMeter.CmAccessOption.Local, ca2);
            if (SEntry != null)
            {
                // The snapshot has to be taken before the update so the later diff can tell which
                // container the update added.
                string[] OldSerials = GetCmActLicenses(FirmCode, CodeMeterActId);

                try
                {

                    // Text that is not valid base64 throws FormatException here, which is caught,
                    // so rc stays false.
                    byte[] bValue = Convert.FromBase64String(LicenseInformationFile);
                    rc = api.CmActLicenseControl(SEntry, global::CodeMeter.CmActLicenseControlOption.UpdateContainer, bValue);
                }
                catch
                {
                }

                // The entry is released whatever the update result, before the second listing
                // opens its own entries.
                api.CmRelease(SEntry);

                if (rc == true)
                {
                    string[] NewSerials = GetCmActLicenses(FirmCode, CodeMeterActId);

                    // Picks the first serial, in the list's sort order, that has no match among
                    // the old ones. If several are new, only that one is reported.
                    foreach (String CandidateSerial in NewSerials)
                    {
                        bool IsOldSerial = false;
                        foreach (String OldSerial in OldSerials)
                        {
                            if (OldSerial == CandidateSerial)
                            {
                                IsOldSerial = true;
                                break;
                            }
                        }
                        if (IsOldSerial == false)
                        {
                            NewSerial = CandidateSerial;
                            break;
                        }
                    }
                }

                // NewSerial is still null here when the update failed or no new serial was found.
                if (NewSerial == null)
                    return false;

                return rc;
            }
            return false;
        }

        /// <summary>
        /// Reads the whole file, base64-encodes it and passes it to RegisterCmActContainerBuffer,
        /// which decodes it again. Any exception, such as a missing file, gives false.
        /// </summary>
        public static bool RegisterCmActContainerFile(string FileName, uint FirmCode, string CodeMeterActId, out string newSerial)
        {
            newSerial = null;
            try
            {
                using (FileStream s = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                {
                    Byte[] b = new Byte[s.Length];
                    s.Read(b, 0, (int)s.Length);
                    bool rc = RegisterCmActContainerBuffer(Convert.ToBase64String(b), FirmCode, CodeMeterActId, out newSerial);
                    return rc;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Asks the container named by Serial for an ASCII remote context covering one firm code.
        /// If the entry cannot be opened, CmRemoteContext is set to "" so the out parameter is
        /// assigned on every path.
        /// </summary>
        public static bool GetRemoteContextBuffer(string Serial, uint FirmCode, out string CmRemoteContext)
        {
            global::CodeMeter.Api api = new global::CodeMeter.Api();
            global::CodeMeter.CmAccess2 ca2 = new global::CodeMeter.CmAccess2();

            bool rc = false;
            ca2.BoxMask = CodeMeter.StringToSerial(Serial).Mask;
            ca2.SerialNumber = CodeMeter.StringToSerial(Serial).Serial;

            ca2.Ctrl |= global::CodeMeter.CmAccess.Option.UseAnyContainer;
            ca2.Ctrl |= global::CodeMeter.CmAccess.Option.AllowProtectedCmAct;

            global::CodeMeter.HCMSysEntry SEntry = api.CmAccess2(global::CodeMeter.CmAccessOption.Local, ca2);
            if (SEntry != null)
            {
                // The API takes an array of firm codes; this method always sends exactly one.
                UInt32[] FirmCodes = new UInt32[1];
                FirmCodes[0] = FirmCode;
                rc = api.CmGetRemoteContextBuffer(SEntry, global::CodeMeter.CmGetContextFileOption.AsciiBuffer, FirmCodes, out CmRemoteContext);
                api.CmRelease(SEntry);
                return rc;
            }
            CmRemoteContext = "";
            return false;
        }

        /// <summary>
        /// On success, writes the context text to FileName as ASCII, replacing any existing file. A
        /// write failure turns the result into false, but a parse error in Serial still throws.
        /// </summary>
        public static bool GetRemoteContextFile(string Serial, uint FirmCode, string FileName)
        {
            string CmRemoteContext = "";
            bool rc = GetRemoteContextBuffer(Serial, FirmCode, out CmRemoteContext);
            if (rc)
            {
                try
                {
                    // Only this one identifier is rewritten from lowercase to uppercase; the rest
                    // of the text is written unchanged.
                    CmRemoteContext = CmRemoteContext.Replace("00020006-0001-1100-8005-0000c06b5161", "00020006-0001-1100-8005-0000C06B5161");
                    File.WriteAllText(FileName, CmRemoteContext, Encoding.ASCII);
                }
                catch
                {
                    rc = false;
                }
            }
            return rc;
        }

        /// <summary>
        /// Applies the update text with DoNotReadContainer and returns the update result. newSerial
        /// is set only when exactly one container is reported in retFas; otherwise it stays "".
        /// </summary>
        public static bool SetRemoteUpdateBuffer(string CmRemoteUpdate, out string newSerial)
        {
            newSerial = "";
            global::CodeMeter.Api api = new global::CodeMeter.Api();
            global::CodeMeter.CmAccess2 ca2 = new global::CodeMeter.CmAccess2();

            bool rc = false;
            ca2.Ctrl |= global::CodeMeter.CmAccess.Option.UseAnyContainer;
            ca2.Ctrl |= global::CodeMeter.CmAccess.Option.AllowProtectedCmAct;
            ca2.Ctrl |= global::CodeMeter.CmAccess.Option.AllowHighVersion;

            global::CodeMeter.HCMSysEntry SEntry = api.CmAccess2(global::CodeMeter.CmAccessOption.Local, ca2);
            if (SEntry != null)
            {
                // The call replaces this empty array through its out parameter.
                global::CodeMeter.CmFas[] retFas = new global::CodeMeter.CmFas[0];
                rc = api.CmExecuteRemoteUpdate(SEntry, global::CodeMeter.CmExecuteRemoteUpdateOption.DoNotReadContainer, CmRemoteUpdate, null, out retFas);

                if (retFas.Length == 1)
                {
                    // Uses the same "mask-serial" form as GetCmContainer, e.g. mask 3 and serial
                    // 101 give "3-101".
                    newSerial = String.Format("{0}-{1}", retFas[0].Mask, retFas[0].Serial);
                }

                api.CmRelease(SEntry);
                return (rc);
            }      
            return false;
        }

        /// <summary>
        /// Reads the whole file as text and applies it. The reported serial is discarded, and any
        /// exception gives false.
        /// </summary>
        public static bool SetRemoteUpdateFile(string FileName)
        {
            bool rc = false;
            string CmRemoteUpdate = "";

            try
            {
                CmRemoteUpdate = File.ReadAllText(FileName);
                string newSerial;
                rc = SetRemoteUpdateBuffer(CmRemoteUpdate, out newSerial);
            }
            catch (Exception)
            {
                rc = false;
            }

            return rc;
        }

        /// <summary>
        /// Runs OverwriteZero with argument 1 on the container named by Serial and returns that
        /// call's result. Returns false if the entry cannot be opened or the call throws.
        /// </summary>
        public static bool RemoveCmActContainer(string Serial)
        {
            global::CodeMeter.Api api = new global::CodeMeter.Api();
            global::CodeMeter.CmAccess2 ca2 = new global::CodeMeter.CmAccess2();

            bool rc = false;
            ca2.BoxMask = CodeMeter.StringToSerial(Serial).Mask;
            ca2.SerialNumber = CodeMeter.StringToSerial(Serial).Serial;

            ca2.Ctrl |= global::CodeMeter.CmAccess.Option.UseAnyContainer;
            ca2.Ctrl |= global::CodeMeter.CmAccess.Option.AllowProtectedCmAct;

            global::CodeMeter.HCMSysEntry SEntry = api.CmAccess2(global::CodeMeter.CmAccessOption.Local, ca2);
            if (SEntry != null)
            {
                try
                {
                    rc = api.CmActLicenseControl(SEntry, global::CodeMeter.CmActLicenseControlOption.OverwriteZero, 1);
                }
                catch
                {
                }
                api.CmRelease(SEntry);
                return rc;
            }
            return false;
        }

#endregion Public functions

#region private functions

       
        /// <summary>
        /// Opens one entry to list the boxes on all ports, then opens each box by mask and serial
        /// to read its CmAct license info. A box with that info counts as a CmAct container and one
        /// without it counts as a dongle. Names are collected as keys of a SortedList and returned
        /// in sorted order; a failed open or enumeration returns an empty array.
        /// </summary>
        private static string[] GetCmContainer(CmContainerType cmType, uint FirmCode, string CodeMeterActId)
        {
            global::CodeMeter.Api api = new global::CodeMeter.Api();
            global::CodeMeter.CmAccess2 ca2 = new global::CodeMeter.CmAccess2();

            ca2.Ctrl |= global::CodeMeter.CmAccess.Option.AllowHighVersion;
            ca2.Ctrl |= global::CodeMeter.CmAccess.Option.AllowProtectedCmAct;

            global::CodeMeter.HCMSysEntry SEntry = api.CmAccess2(global::CodeMeter.CmAccessOption.Local, ca2);
            if (SEntry == null)
                return new string[0];
            global::CodeMeter.CmBoxInfo[] Boxes = (global::CodeMeter.CmBoxInfo[])api.CmGetBoxes(SEntry, global::CodeMeter.CmGetBoxesOption.AllPorts);
            // The listing entry is released before the loop, which opens and releases its own
            // entry for each box.
            api.CmRelease(SEntry);
            if (Boxes == null)
                return new string[0];

            SortedList<string, string> list = new SortedList<string, string>();

            for (int i = 0; i < Boxes.Length; i++)
            {
                ca2.SerialNumber = Boxes[i].SerialNumber;
                ca2.BoxMask = Boxes[i].BoxMask;

                // Assignment, not |=, so AllowHighVersion and AllowProtectedCmAct from the listing
                // request are dropped for the per-box access.
                ca2.Ctrl = global::CodeMeter.CmAccess.Option.UseAnyContainer;

                global::CodeMeter.HCMSysEntry HandleEntry = api.CmAccess2(global::CodeMeter.CmAccessOption.Local, ca2);
                global::CodeMeter.CmBoxStatus boxStatus = (global::CodeMeter.CmBoxStatus)api.CmGetInfo(HandleEntry, global::CodeMeter.CmGetInfoOption.MyBox);
                // A non-null result marks a CmAct container; null sends the box to the dongle
                // branch below.
                global::CodeMeter.CmActLicenseInfo cmActLicenseInfo = (global::CodeMeter.CmActLicenseInfo)api.CmGetInfo(HandleEntry,
                    global::CodeMeter.CmGetInfoOption.MyActLicenseInfo);
                api.CmRelease(HandleEntry);

                if (cmActLicenseInfo != null)
                {
                    if (cmType == CmContainerType.CmActLicense)
                    {
                        // The compared id is the major id alone when the minor id is 0, otherwise
                        // "major-minor": major "1000" with minor 2 gives "1000-2", and with minor
                        // 0 it gives "1000".
                        string ProductIdMajor = cmActLicenseInfo.ProductIdMajor;
                        if (cmActLicenseInfo.ProductIdMinor != 0)
                        {

                            ProductIdMajor = String.Format("{0}-{1}", cmActLicenseInfo.ProductIdMajor,
                                cmActLicenseInfo.ProductIdMinor);
                        }

                        // The non-short-circuit & evaluates both comparisons, but the result is
                        // still a logical AND.
                        if ((ProductIdMajor == CodeMeterActId) & (cmActLicenseInfo.FirmCode == FirmCode))
                        {

                            // SortedList.Add throws ArgumentException if the same "mask-serial"
                            // key is added twice.
                            list.Add(String.Format("{0}-{1}",
                                Boxes[i].BoxMask,
                                Boxes[i].SerialNumber), "");
                        }
                    }
                }
                else
                {
                    if (cmType == CmContainerType.CmDongle)
                    {
                        list.Add(String.Format("{0}-{1}",
                            Boxes[i].BoxMask,
                            Boxes[i].SerialNumber), "");
                    }
                }
            }
            // Copies the keys out in the SortedList's order, which uses the default string
            // comparer.
            string[] StringList = new string[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                StringList[i] = list.Keys[i];
            }
            return StringList;
        }

        private struct CmSerial
        {
            public UInt16 Mask;
            public UInt32 Serial;
        }

        /// <summary>
        /// Splits on '-'. Exactly two parts are parsed as UInt16 mask and UInt32 serial, and any
        /// other part count yields 0 and 0. For example, "3-1234567" gives 3 and 1234567, while "3"
        /// or "3-1-2" give 0 and 0. A non-numeric part throws FormatException, and an out-of-range
        /// one such as "70000-1" throws OverflowException.
        /// </summary>
        private static CmSerial StringToSerial(string serial)
        {
            // Both fields are assigned on each path before return, as definite assignment of a
            // local struct requires.
            CmSerial Serial;

            string[] serialSplit = serial.Split('-');
            if (serialSplit.Length == 2)
            {
                Serial.Mask = UInt16.Parse(serialSplit[0]);
                Serial.Serial = UInt32.Parse(serialSplit[1]);
                return Serial;
            }
            Serial.Mask = (UInt16)0;
            Serial.Serial = (UInt32)0;
            return Serial;
        }

#endregion private functions

    }
}
