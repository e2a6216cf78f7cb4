/*
 * Chooses the SOAP client by firmware major release: releases up to and including 4 get
 * PecSoapClientV1, and higher ones get PecSoapClientV2. For example, 3 and 4 give V1 and 5 gives
 * V2. Callers receive only the IPecSoapClient interface, so on V1 they get
 * TargetServiceNotAvailableException for calls that only V2 implements.
 */
namespace LansaLin.DA.PecSoap
{
    public class PecSoapClientFactory
    {
        public static IPecSoapClient CreatePecSoapClient(string ip, int majorRelease)
        {
            int usedSoapInterfaceMajorRelease;
            if (majorRelease < 4)
            {
                // SOAP major release V1 if FW major release is smaller than 4.
                usedSoapInterfaceMajorRelease = 1;
            }
            else if (majorRelease == 4)
            {
                // SOAP major release V1 if FW major release is 4.
                usedSoapInterfaceMajorRelease = 1;
            }
            else
            {
                // SOAP major release V2 if FW major release is higher than 4.
                usedSoapInterfaceMajorRelease = 2;
            }

            switch (usedSoapInterfaceMajorRelease)
            {
                case 1:
                    return new PecSoapClientV1(ip);
                case 2:
                    return new PecSoapClientV2(ip);
                default:
                    return new PecSoapClientV2(ip);
            }
        }
    }
}
