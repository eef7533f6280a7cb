/*
 * Passes PGN lookup and SPN value decoding straight through to TCommonNetworkUtilities, returning
 * its results unchanged.
 */
using GalleDor.DataClasses;
using GalleDor.Enumerations;

namespace GalleDor.Utilities;
static class TOtherNetworkUtilities
{
    public static TJBusPGN DeterminePGN(ushort aSPN)
    {
        return TCommonNetworkUtilities.DeterminePGN(aSPN);
    }

    public static TFCValue DecodeSPNValue(TECUNetwork aNetwork, ushort aSPN, TFCByteArray Data)
    {
        return TCommonNetworkUtilities.DecodeValue(aSPN, Data);
    }
}
