/*
 * Carries a current and a previous string value, both set once in the constructor and read-only
 * afterwards.
 */
namespace RENLEZA.Devices.Opc.OpcClient
{
    using System;

    public class OpcBroswerEventArgs : EventArgs
    {
        public readonly string CurrentValue;

        public readonly string PreviousValue;

        public OpcBroswerEventArgs(string currentValue, string previousValue)
        {
            CurrentValue = currentValue;

            PreviousValue = previousValue;
        }
    }
}
