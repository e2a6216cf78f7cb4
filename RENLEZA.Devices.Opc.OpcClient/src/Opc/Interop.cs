/*
 * Moves OPC data that a COM server returns in unmanaged memory into managed arrays and objects,
 * and helps create and release the COM objects themselves. Each converter takes a pointer by ref,
 * reads elements one after another at fixed strides, and optionally frees the unmanaged memory.
 * When it frees, it sets the caller's pointer to IntPtr.Zero, so that memory cannot be freed a
 * second time. GetConditions, GetItemValues, GetItemResults and GetServerStatus use
 * FileTimeToDateTime and GetType for single fields. GetConditions and EnumStringToStringArray
 * reuse GetVariants, GetIntArray and GetUnicodeStrings to release or read nested arrays.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using COMTYPES = OpcRcw.Comn;
using DA = OpcRcw.Da;
using RENLEZA.Devices.Opc.OpcClient.Opc.Da;
using RENLEZA.Devices.Opc.OpcClient.Opc.Ae;

namespace RENLEZA.Devices.Opc.OpcClient.Opc
{
    using AE = OpcRcw.Ae;

    /// <summary>
    /// Declares all of the function signatures used in the OPC interop.
    /// </summary>
    internal static class Interop
    {
        #region External Functions Signatures
        /// <summary>
        /// The Win32 function that releases memory allocated by the server.
        /// </summary>
        /// <param name="pVariant"></param>
        [DllImport("oleaut32.dll", EntryPoint = "VariantClear")]
        public static extern void VariantClear(IntPtr pVariant);

        /// <summary>
        /// Drops every runtime reference to a COM object by calling ReleaseComObject until the
        /// count reaches zero, so the server can shut down even when the wrapper was handed out
        /// several times.
        /// </summary>
        public static void ReleaseServer(object server)
        {
            // A null server and a plain managed object are both ignored, because ReleaseComObject
            // only accepts COM wrappers.
            if (server == null || !(server.GetType().IsCOMObject)) return;
            while (Marshal.ReleaseComObject(server) != 0) { };
        }
        #endregion

        #region Private Static Members
        /// <summary>
        /// Returns the size of a VARIANT with the appropriate packing.
        /// </summary>
        private static int VariantSize
        {
            get
            {
                // A native VARIANT takes 16 bytes in a 32-bit process and 24 bytes in a 64-bit
                // one, where pointers are 8 bytes wide. GetVariants uses this size as the stride
                // between elements.
                if (4 >= IntPtr.Size)
                {
                    return 16;
                }

                return 24;
            }
        }
        #endregion

        #region Public Static Methods
        /// <summary>
        /// Converts an array of VARIANTs from an unmanaged memory pointer to a managed object.
        /// </summary>
        /// <param name="pArray">A pointer to the unmanaged array.</param>
        /// <param name="size">The number of elements in the array.</param>
        /// <param name="deallocate">Whether the unmanaged memory should be released.</param>
        /// <returns>The VARIANTs as .NET objects.</returns>
        public static object[] GetVariants(ref IntPtr pArray, int size, bool deallocate)
        {
            // An empty or missing array gives null rather than an empty array, so callers must
            // check for null.
            if (pArray == IntPtr.Zero || size <= 0)
            {
                return null;
            }

            object[] values = new object[size];

            IntPtr pos = pArray;

            byte[] pData = new byte[size * VariantSize];
            Marshal.Copy(pos, pData, 0, pData.Length);

            for (int ii = 0; ii < size; ii++)
            {
                try
                {
                    // A VARIANT that cannot be converted does not stop the loop. Its slot becomes
                    // null and is still cleared, so the remaining elements are read and freed.
                    values[ii] = Marshal.GetObjectForNativeVariant(pos);

                    if (deallocate)
                    {
                        VariantClear(pos);
                    }
                }
                catch (Exception)
                {
                    values[ii] = null;

                    if (deallocate)
                    {
                        VariantClear(pos);
                    }
                }

                // Steps to the next element. For example, with three elements in a 64-bit process
                // the offsets are 0, 24 and 48.
                pos = (IntPtr)(pos.ToInt64() + VariantSize);
            }

            // The individual VARIANTs are cleared first and the block that holds them is freed
            // last, because clearing reads from that block.
            if (deallocate)
            {
                Marshal.FreeCoTaskMem(pArray);
                pArray = IntPtr.Zero;
            }

            return values;
        }

        // conditions (AE)
        internal static Condition[] GetConditions(ref IntPtr pInput, int count, bool deallocate)
        {
            Condition[] conditions = null;
            // Returns null when there is no input. Otherwise each OPCCONDITIONSTATE is read in
            // turn at a stride of Marshal.SizeOf of that structure.
            if (pInput != IntPtr.Zero && count > 0)
            {
                conditions = new Condition[count];
                
                IntPtr pos = pInput;
                for (int i = 0; i < count; i++)
                {
                    // marshal the state.
                    AE.OPCCONDITIONSTATE state = (AE.OPCCONDITIONSTATE)Marshal.PtrToStructure(pos, typeof(AE.OPCCONDITIONSTATE));

                    conditions[i] = new Condition();
                    conditions[i].State = state.wState;
                    conditions[i].Quality = state.wQuality;
                    conditions[i].Comment = state.szComment;
                    conditions[i].AcknowledgerId =state.szAcknowledgerID;
                    conditions[i].CondLastActive = FileTimeToDateTime(state.ftCondLastActive);
                    conditions[i].CondLastInactive = FileTimeToDateTime(state.ftCondLastInactive);
                    conditions[i].SubCondLastActive = FileTimeToDateTime(state.ftSubCondLastActive);
                    conditions[i].LastAckTime = FileTimeToDateTime(state.ftLastAckTime);
                    conditions[i].ActiveSubConditionName = state.szActiveSubCondition;
                    conditions[i].ActiveSubConditionDefinition = state.szASCDefinition;
                    conditions[i].ActiveSubConditionSeverity = state.dwASCSeverity;
                    conditions[i].ActiveSubConditionDescription = state.szASCDescription;

                    // These calls read the sub-condition arrays and event attribute values and,
                    // when deallocate is true, free them. Their returned arrays are not stored in
                    // the Condition. Because state is a copy, the zeroed pointers only affect the
                    // copy.
                    GetUnicodeStrings(ref state.pszSCNames, state.dwNumSCs, deallocate);
                    GetIntArray(ref state.pdwSCSeverities, state.dwNumSCs, deallocate);
                    GetUnicodeStrings(ref state.pszSCDefinitions, state.dwNumSCs, deallocate);
                    GetUnicodeStrings(ref state.pszSCDescriptions, state.dwNumSCs, deallocate);
                    GetVariants(ref state.pEventAttributes, state.dwNumEventAttrs, deallocate);
                    GetIntArray(ref state.pErrors, state.dwNumEventAttrs, deallocate);

                    // DestroyStructure frees the memory that the structure's own fields point to,
                    // and it runs before pos moves on.
                    if (deallocate)
                    {
                        Marshal.DestroyStructure(pos,typeof(AE.OPCCONDITIONSTATE));
                    }

                    pos = (IntPtr)(pos.ToInt64() + Marshal.SizeOf(typeof(AE.OPCCONDITIONSTATE)));
                }

                // The outer array is freed only after every element has been read and destroyed.
                if (deallocate)
                {
                    Marshal.FreeCoTaskMem(pInput);
                    pInput = IntPtr.Zero;
                }
            }
            return conditions;
        }

        /// <summary>
        /// errors must hold at least count entries. Its i-th value is paired with the i-th
        /// OPCITEMSTATE, and a shorter array throws IndexOutOfRangeException partway through.
        /// </summary>
        internal static ManagedItemState[] GetItemValues(ref IntPtr pInput, int count, bool deallocate, int[] errors)
        {
            ManagedItemState[] itemValues = null;
            if (pInput != IntPtr.Zero && count > 0)
            {
                itemValues = new ManagedItemState[count];

                IntPtr pos = pInput;

                for (int i = 0; i < count; i++)
                {
                    DA.OPCITEMSTATE itemState = (DA.OPCITEMSTATE)Marshal.PtrToStructure(pos, typeof(DA.OPCITEMSTATE));

                    // The timestamp is converted to local time by FileTimeToDateTime. vDataValue
                    // is already a managed object, so it is passed on as is.
                    itemValues[i] = new ManagedItemState(
                        itemState.hClient,
                        Interop.FileTimeToDateTime(itemState.ftTimeStamp),
                        itemState.vDataValue,
                        itemState.wQuality,
                        errors[i]);

                    if (deallocate)
                    {
                        Marshal.DestroyStructure(pos,typeof(DA.OPCITEMSTATE));
                    }

                    pos = (IntPtr)(pos.ToInt64() + Marshal.SizeOf(typeof(DA.OPCITEMSTATE)));
                }

                if (deallocate)
                {
                    Marshal.FreeCoTaskMem(pInput);
                    pInput = IntPtr.Zero;
                }
            }
            return itemValues;
        }

        internal static DateTime FileTimeToDateTime(DA.FILETIME ft)
        {
            // The low word is cast to uint so that it is not sign-extended. For example, high 1
            // and low -1 (0xFFFFFFFF) give 4294967296 + 4294967295 = 8589934591.
            long fileTime = (((long)ft.dwHighDateTime) << 32) + (uint)ft.dwLowDateTime;

            // Zero or negative file times, including an unset timestamp, map to DateTime.MinValue
            // instead of the 1601 epoch.
            if (fileTime <= DateTime.MinValue.Ticks)
            {
                return DateTime.MinValue;
            }

            // Values at or above DateTime.MaxValue.Ticks are clamped rather than passed to
            // FromFileTime.
            if (fileTime >= DateTime.MaxValue.Ticks)
            {
                return DateTime.MaxValue;
            }

            // FromFileTime treats the value as UTC and returns local time.
            return DateTime.FromFileTime(fileTime);
        }

        internal static DateTime FileTimeToDateTime(AE.FILETIME ft)
        {
            // Does the same as the DA overload, for the AE FILETIME structure.
            long fileTime = (((long)ft.dwHighDateTime) << 32) + (uint)ft.dwLowDateTime;

            if (fileTime <= DateTime.MinValue.Ticks)
            {
                return DateTime.MinValue;
            }

            if (fileTime >= DateTime.MaxValue.Ticks)
            {
                return DateTime.MaxValue;
            }

            return DateTime.FromFileTime(fileTime);
        }

        internal static ServerStatus GetServerStatus(ref IntPtr pInput, bool deallocate)
        {
            // Unlike the array converters, a missing status pointer throws an exception instead of
            // returning null.
            if (pInput == IntPtr.Zero)
            {
                throw new ArgumentNullException("pInput");
            }
            DA.OPCSERVERSTATUS status = (DA.OPCSERVERSTATUS)Marshal.PtrToStructure(pInput, typeof(DA.OPCSERVERSTATUS));
            // The version parts are joined with dots. For example, major 3, minor 0 and build 12
            // give "3.0.12". StatusInfo is always set to null here.
            ServerStatus ss = new ServerStatus()
            {
                VendorInfo = status.szVendorInfo,
                ProductVersion = string.Format("{0}.{1}.{2}", status.wMajorVersion, status.wMinorVersion, status.wBuildNumber),
                ServerState = status.dwServerState,
                StatusInfo = null,
                StartTime = FileTimeToDateTime(status.ftStartTime),
                CurrentTime = FileTimeToDateTime(status.ftCurrentTime),
                LastUpdateTime = FileTimeToDateTime(status.ftLastUpdateTime),
            };

            if (deallocate)
            {
                // DestroyStructure frees the strings inside the structure, and then FreeCoTaskMem
                // frees the structure itself, in that order.
                Marshal.DestroyStructure(pInput, typeof(DA.OPCSERVERSTATUS));
                Marshal.FreeCoTaskMem(pInput);
                pInput = IntPtr.Zero;
            }
            return ss;
        }

        internal static Type GetTypeFromProgId(string progid, string host)
        {
            // An empty host, ".", "localhost" in any case, or a name equal to MachineName in the
            // same case creates the object locally. Any other value, for example a machine name in
            // different case, uses the remote overload with that host.
            if (String.IsNullOrEmpty(host) || host == "." || String.Compare(host, "localhost", true) == 0 || host == System.Environment.MachineName)
            {
                return Type.GetTypeFromProgID(progid);
            }
            return Type.GetTypeFromProgID(progid, host);
        }

        /// <summary>
        /// Converts an array of Int32s from an unmanaged memory pointer to a managed object.
        /// </summary>
        /// <param name="pArray">A pointer to the unmanaged array.</param>
        /// <param name="size">The number of elements in the array.</param>
        /// <param name="deallocate">Whether the unmanaged memory should be released.</param>
        /// <returns>The Int32 array.</returns>
        internal static int[] GetIntArray(ref IntPtr pArray, int size, bool deallocate)
        {
            // Returns null for no input. Otherwise Marshal.Copy copies size 32-bit values, and
            // then the block is freed if requested.
            if (pArray == IntPtr.Zero || size <= 0)
            {
                return null;
            }

            int[] values = new int[size];

            Marshal.Copy(pArray, values, 0, size);

            if (deallocate)
            {
                Marshal.FreeCoTaskMem(pArray);
                pArray = IntPtr.Zero;
            }

            return values;
        }

        /// <summary>
        /// Converts an array of OPCITEMRESULTs from an unmanaged memory pointer to a managed object.
        /// </summary>
        /// <param name="pInput">A pointer to the unmanaged array.</param>
        /// <param name="count">The number of elements in the array.</param>
        /// <param name="deallocate">Whether the unmanaged memory should be released.</param>
        /// <param name="errors">Error per item.</param>
        /// <returns>The item results.</returns>
        internal static ItemResult[] GetItemResults(ref IntPtr pInput, int count, bool deallocate, int[] errors)
        {
            // Unlike the other converters, no input gives an empty array rather than null.
            if (pInput == IntPtr.Zero || count <= 0)
            {
                return new ItemResult[0];
            }

            ItemResult[] results = new ItemResult[count];

            IntPtr pos = pInput;

            for (int ii = 0; ii < count; ii++)
            {
                // For a failed item the server's structure is not read or freed. Only the error
                // code is kept, but pos still moves on so that later items stay aligned.
                if (errors[ii] != 0)
                {
                    results[ii] = new ItemResult(errors[ii]);
                }
                else
                {
                    DA.OPCITEMRESULT result = (DA.OPCITEMRESULT)Marshal.PtrToStructure(pos, typeof(DA.OPCITEMRESULT));
                    // The canonical VARTYPE becomes a .NET Type through GetType, so unsupported
                    // types show up as typeof(Type).
                    results[ii] = new ItemResult(Interop.GetType((VarEnum)result.vtCanonicalDataType), result.dwAccessRights, result.hServer, errors[ii]);
                    if (deallocate)
                    {
                        // pBlob is freed separately before DestroyStructure, because it is a raw
                        // pointer field that the structure's marshaling does not release.
                        Marshal.FreeCoTaskMem(result.pBlob);
                        result.pBlob = IntPtr.Zero;
                        Marshal.DestroyStructure(pos,typeof(DA.OPCITEMRESULT));
                    }
                }

                pos = (IntPtr)(pos.ToInt64() + Marshal.SizeOf(typeof(DA.OPCITEMRESULT)));
            }

            if (deallocate)
            {
                Marshal.FreeCoTaskMem(pInput);
                pInput = IntPtr.Zero;
            }
            return results;
        }

        /// <summary>
        /// Maps a VARTYPE to the matching .NET type. Array variants carry the VT_ARRAY flag
        /// combined with the element type, which is why they are written as a bitwise OR.
        /// </summary>
        internal static Type GetType(VarEnum input)
        {
            switch (input)
            {
                // VT_EMPTY gives null. Any VARTYPE not listed falls through to the end and gives
                // typeof(Type), so the two cases can be told apart.
                case VarEnum.VT_EMPTY: return null;
                case VarEnum.VT_I1: return typeof(sbyte);
                case VarEnum.VT_UI1: return typeof(byte);
                case VarEnum.VT_I2: return typeof(short);
                case VarEnum.VT_UI2: return typeof(ushort);
                case VarEnum.VT_I4: return typeof(int);
                case VarEnum.VT_UI4: return typeof(uint);
                case VarEnum.VT_I8: return typeof(long);
                case VarEnum.VT_UI8: return typeof(ulong);
                case VarEnum.VT_R4: return typeof(float);
                case VarEnum.VT_R8: return typeof(double);
                // VT_CY (currency) maps to decimal.
                case VarEnum.VT_CY: return typeof(decimal);
                case VarEnum.VT_BOOL: return typeof(bool);
                case VarEnum.VT_DATE: return typeof(DateTime);
                case VarEnum.VT_BSTR: return typeof(string);

                case VarEnum.VT_ARRAY | VarEnum.VT_I1: return typeof(sbyte[]);
                case VarEnum.VT_ARRAY | VarEnum.VT_UI1: return typeof(byte[]);
                case VarEnum.VT_ARRAY | VarEnum.VT_I2: return typeof(short[]);
                case VarEnum.VT_ARRAY | VarEnum.VT_UI2: return typeof(ushort[]);
                case VarEnum.VT_ARRAY | VarEnum.VT_I4: return typeof(int[]);
                case VarEnum.VT_ARRAY | VarEnum.VT_UI4: return typeof(uint[]);
                case VarEnum.VT_ARRAY | VarEnum.VT_I8: return typeof(long[]);
                case VarEnum.VT_ARRAY | VarEnum.VT_UI8: return typeof(ulong[]);
                case VarEnum.VT_ARRAY | VarEnum.VT_R4: return typeof(float[]);
                case VarEnum.VT_ARRAY | VarEnum.VT_R8: return typeof(double[]);
                case VarEnum.VT_ARRAY | VarEnum.VT_CY: return typeof(decimal[]);
                case VarEnum.VT_ARRAY | VarEnum.VT_BOOL: return typeof(bool[]);
                case VarEnum.VT_ARRAY | VarEnum.VT_DATE: return typeof(DateTime[]);
                case VarEnum.VT_ARRAY | VarEnum.VT_BSTR: return typeof(string[]);
                case VarEnum.VT_ARRAY | VarEnum.VT_VARIANT: return typeof(object[]);
            }

            return typeof(Type);
        }

        /// <summary>
        /// Converts an array of UNICODE strings from an unmanaged memory pointer to a managed array.
        /// </summary>
        /// <param name="pArray">A pointer to the unmanaged array.</param>
        /// <param name="size">The number of elements in the array.</param>
        /// <param name="deallocate">Whether the unmanaged memory should be released.</param>
        /// <returns>The array of strings.</returns>
        internal static string[] GetUnicodeStrings(ref IntPtr pArray, int size, bool deallocate)
        {
            if (pArray == IntPtr.Zero || size <= 0)
            {
                return null;
            }

            // The unmanaged block is an array of pointers, each one pointing to a separate
            // null-terminated UTF-16 string. The pointers are copied out first.
            IntPtr[] pStrings = new IntPtr[size];

            Marshal.Copy(pArray, pStrings, 0, size);

            string[] strings = new string[size];

            for (int ii = 0; ii < size; ii++)
            {
                IntPtr pString = pStrings[ii];
                // A zero pointer in the array becomes a null string.
                strings[ii] = Marshal.PtrToStringUni(pString);

                // Each string is freed right after it is copied, and the pointer array is freed
                // only after the loop.
                if (deallocate)
                {
                    Marshal.FreeCoTaskMem(pString);
                }
            }

            if (deallocate)
            {
                Marshal.FreeCoTaskMem(pArray);
                pArray = IntPtr.Zero;
            }

            return strings;
        }

        /// <summary>
        /// Reads an IEnumString in batches of ten. The loop goes on while a batch comes back full,
        /// so 23 names are read as 10, 10 and 3 and then the loop stops.
        /// </summary>
        internal static string[] EnumStringToStringArray(COMTYPES.IEnumString enumString)
        {
            int numElements = 10;
            List<string> itemNames = new List<string>();

            while (numElements == 10)
            {
                // A fresh buffer of ten pointers is allocated for every batch. GetUnicodeStrings
                // frees it and zeroes ptrArray, so finally only frees it when that did not happen.
                IntPtr ptrArray = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(IntPtr)) * 10);
                try
                {
                    // RemoteNext overwrites numElements with the number of names actually
                    // returned, and that number controls the while condition.
                    enumString.RemoteNext(numElements, ptrArray, out numElements);
                    string[] toAdd = GetUnicodeStrings(ref ptrArray, numElements, true);
                    itemNames.AddRange(toAdd);
                }
                catch
                {
                    // Any exception, including the one AddRange throws for the null array that an
                    // empty batch produces, ends the enumeration. Names already gathered are kept.
                    numElements = 0;
                }
                finally
                {
                    if (ptrArray != IntPtr.Zero)
                    {
                        Marshal.FreeCoTaskMem(ptrArray);
                    }
                }
            }
            return itemNames.ToArray();
        }
        #endregion
    }
}
