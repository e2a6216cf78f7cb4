/*
 * Builds the Simulink signal tree of a PEC device from the signal list returned over SOAP. Browse
 * creates a root group, InitSimulinkData fetches the signals with retries, and
 * PopulateSimulinkBaseGroup turns each signal's group and subgroup numbers into a two-level group
 * hierarchy before attaching one descriptor per signal. Every group and descriptor it creates is
 * tagged with SourceId 'M/S'.
 */
using System;
using System.Collections.Generic;
using System.Net;

using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;

using RENLEZA.Devices.AC800Pec.Net.Properties;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace RENLEZA.Devices.AC800Pec
{
    /// <summary>
    /// Cit data browser.
    /// </summary>
    public class SimulinkDataBrowser : IGroupBrowser
    {
        private readonly IPecSoapSignalsProvider _pecSoapSignalsProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="SimulinkDataBrowser"/> class.
        /// </summary>
        /// <param name="pecSoapSignalsProvider">Pec server soap interface.</param>
        public SimulinkDataBrowser(IPecSoapSignalsProvider pecSoapSignalsProvider)
        {
            if (pecSoapSignalsProvider == null)
            {
                throw new ArgumentNullException("pecSoapSignalsProvider");
            }
            _pecSoapSignalsProvider = pecSoapSignalsProvider;
        }

        /// <summary>
        /// Browse the group tree.
        /// </summary>
        /// <returns></returns>
        public IDataPointGroup Browse()
        {
            //set default web proxy to null if not done it will try to find proxy for the targeted pec and slows down retrieval of data  
            WebRequest.DefaultWebProxy = null;

            PecGroup results = new PecGroup(-6)
            {
                GroupName = Strings.SimulinkLabel,
                SourceId = "M/S"
            };

            // If the SOAP call returns null or an empty list, the root is returned with no child
            // groups.
            InitSimulinkData(results);

            return results;
        }

        #region Methods for building simulink group

        private void InitSimulinkData(PecGroup parentGroup)
        {
            // The first call plus up to four retries are made with no pause: attempts goes 0 to 3
            // on the first four WebExceptions, and the fifth is rethrown. Exceptions of any other
            // type propagate at once.
            int attempts = 0;
            bool connected = false;
            IList<FullSignalInfo> signalList = null;
            do
            {
                try
                {
                    signalList = _pecSoapSignalsProvider.GetAllSignals();
                    connected = true;
                }
                catch (WebException)
                {
                    if (attempts++ > 3)
                    {
                        throw;
                    }
                }
            }
            while (!connected);
            if (signalList == null)
            {
                return;
            }
            if (signalList.Count > 0)
            {
                PopulateSimulinkBaseGroup(parentGroup, signalList);
            }
        }

        /// <summary>
        /// Builds all groups first and all descriptors second, so every group a signal needs exists
        /// before the second loop looks it up with GetGroup.
        /// </summary>
        private void PopulateSimulinkBaseGroup(IDataPointGroup parentGroup, IList<FullSignalInfo> signalList)
        {
            int groupId;
            //List of already used group id's
            List<int> list = new List<int>();

            //Create list of unique group id's (eq. 1001, 2001, 2002,...)
            foreach (FullSignalInfo ls in signalList)
            {
                // The id is group*100 + subgroup + 100000, so group 2, subgroup 0 gives 100200 and
                // group 2, subgroup 1 gives 100201; subgroup 0 marks a first-level group, any
                // other a second-level one.
                groupId = ((int)(ls.uiGroup)) * 100 + ((int)(ls.uiSubGroup)) + 100000;
                if (!list.Contains(groupId))
                {
                    list.Add(groupId);
                }
            }

            //Sort the list
            list.Sort();

            //Go through the list and create basic subgroups
            int sgIndex;
            PecGroup sg;

            // The list is distinct and sorted, so a first-level id such as 100200 is handled
            // before its children such as 100201 when both occur.
            foreach (int sgId in list)
            {
                if (sgId % 100 == 0)        //subgroups with only one "."		  
                {
                    // First-level groups are named by their group number: (100200 - 100000) / 100
                    // = 2 gives the name '2'.
                    sgIndex = (sgId - 100000) / 100;
                    sg = new PecGroup(sgId, sgIndex.ToString()) { SourceId = "M/S" };

                    if (!parentGroup.ChildGroups.Contains(sg))
                    {
                        parentGroup.AddChildGroup(sg);
                    }
                }
                else
                {
                    // Dropping the last two digits gives the parent id, e.g. 100201 / 100 * 100 =
                    // 100200.
                    int pgId = sgId / 100;
                    pgId *= 100;
                    PecGroup pg;
                    try
                    {
                        // A null from GetGroup is turned into the same exception a missing group
                        // raises, so both cases reach the catch, which creates the first-level
                        // parent when no signal had subgroup 0.
                        pg = (PecGroup)parentGroup.GetGroup(pgId) ?? throw new InvalidDataPointGroupException(pgId.ToString());
                    }
                    catch (InvalidDataPointGroupException)
                    {
                        // Parent group does not exists, create it
                        int pgIndex = (sgId - 100000) / 100;
                        pg = new PecGroup(pgId, pgIndex.ToString()) { SourceId = "M/S" };
                        parentGroup.AddChildGroup(pg);
                    }

                    // Second-level groups are named by the subgroup number alone, e.g. 100201 %
                    // 100 = 1 gives '1'.
                    int sgIndex2 = sgId % 100;
                    sg = new PecGroup(sgId, sgIndex2.ToString()) { SourceId = "M/S" };
                    if (!pg.ChildGroups.Contains(sg))
                    {
                        pg.AddChildGroup(sg);
                    }
                }
            }

            // Now create the data points
            int parentGroupId;
            string SignalId;
            PecGroup pGroup;
            PecDPDescriptor descriptor;
            foreach (FullSignalInfo pt in signalList)
            {
                // The id is recomputed with the same formula as above so the lookup finds the
                // group built for this signal, and the descriptor's GroupName gets the dotted
                // form, e.g. '2.1'.
                parentGroupId = ((int)pt.uiGroup) * 100 + ((int)pt.uiSubGroup) + 100000;
                SignalId = pt.uiGroup + "." + pt.uiSubGroup;
                if (parentGroupId % 100 == 0)
                {
                    pGroup = (PecGroup)parentGroup.GetGroup(parentGroupId);
                    descriptor = CreateDescriptor(pt, pGroup);
                    descriptor.GroupName = SignalId;
                    pGroup.DataPointDescriptors.Add(descriptor);
                }
                else
                {
                    int pGroupId = parentGroupId / 100;
                    pGroupId *= 100;
                    // Second-level groups are reached through their first-level parent, since they
                    // were added as its children rather than the root's.
                    PecGroup pGroup1 = (PecGroup)parentGroup.GetGroup(pGroupId);
                    PecGroup pGroup2 = (PecGroup)pGroup1.GetGroup(parentGroupId);
                    descriptor = CreateDescriptor(pt, pGroup2);
                    descriptor.GroupName = SignalId;

                    pGroup2.DataPointDescriptors.Add(descriptor);
                }
            }
        }

        /// <summary>
        /// Maps one SOAP signal to a descriptor whose id and qualified name both come from the
        /// signal's global id, and whose access is read-write only when the signal is writeable.
        /// </summary>
        private static PecDPDescriptor CreateDescriptor(FullSignalInfo datapoint, PecGroup parentGroup)
        {
            PecDPDescriptor results = new PecDPDescriptor((int)datapoint.uiGlobalId)
            {
                SourceId = "M/S",
                GroupId = parentGroup.GroupId,
                Name = datapoint.sName,
                DataType = ConvertToCtEnum(datapoint.eType),
                Unit = datapoint.sUnit,
                MaxValue = datapoint.dMax,
                MinValue = datapoint.dMin,
                QualifiedName = datapoint.uiGlobalId.ToString(),
                DefaultValue = datapoint.dDefaultValue,
                Access = datapoint.bWriteable ? DPAccess.ReadWrite : DPAccess.ReadOnly
            };
            return results;
        }

        /// <summary>
        /// Maps SOAP data types one to one onto the platform's types; any other type is logged as
        /// an error and thrown as ArgumentOutOfRangeException, which aborts the whole Browse.
        /// </summary>
        private static CTDataType ConvertToCtEnum(DataTypes dataType)
        {
            switch (dataType)
            {
                case DataTypes.SoapDtBoolean:
                    return CTDataType.Boolean;
                case DataTypes.SoapDtDouble:
                    return CTDataType.Double;
                case DataTypes.SoapDtSingle:
                    return CTDataType.Single;
                case DataTypes.SoapDtUnsignedInt8:
                    return CTDataType.Byte;
                case DataTypes.SoapDtUnsignedInt16:
                    return CTDataType.UInt16;
                case DataTypes.SoapDtUnsignedInt32:
                    return CTDataType.UInt32;
                case DataTypes.SoapDtInt8:
                    return CTDataType.SByte;
                case DataTypes.SoapDtInt16:
                    return CTDataType.Int16;
                case DataTypes.SoapDtInt32:
                    return CTDataType.Int32;
                default:
                    string errorMessage = PecSoapSignals.UnsupportedSoapDataTypeReceivedMessage;
                    errorMessage = string.Format(errorMessage, dataType);
                    CTLog.Instance.Log(errorMessage, System.Diagnostics.TraceEventType.Error);
                    throw new ArgumentOutOfRangeException("dataType", errorMessage);
            }
        }
        #endregion
    }
}
