using System;
using System.Xml;
using GalleDor.DataClasses;
using GalleDor.Enumerations;
using GalleDor.USCulture;

namespace GalleDor.DrumRotation.IBB
{
    /// <summary>
    /// An IBB message that a client passes on: an IBB packet whose data tags are named as the IBB values' SPNs
    /// without their "SPNFC" prefix (IBBDrumRPM, IBBYield, AirContent, ProbeSelfDiagnosticState...). A tag's number
    /// or text becomes its SPN's value, an empty tag makes the value not available; other tags are left alone.
    /// </summary>
    internal static class TIBBMessage
    {
        private const string SPNPrefix = "SPNFC";

        /// <summary>
        /// Updates the values of the message's tags; returns the name of the message's command, under which the
        /// last message of each command is kept, or null when aMessage is no IBB packet.
        /// </summary>
        public static string Process(string aMessage, Action<ushort, TFCVARIANT> anUpdate)
        {
            TIBBXmlConverter lConverter = TIBBXmlConverter.Parse(aMessage);
            if (lConverter == null)
            {
                return null;
            }

            foreach (XmlNode lNode in lConverter.Body.ChildNodes)
            {
                if (lNode is XmlElement && Enum.TryParse(SPNPrefix + lNode.Name, out TJBusSPN lSPN)
                    && TJBusSPNUtilities.IsAllowNotAvailableReset((ushort)lSPN))
                {
                    anUpdate((ushort)lSPN, Value(new TIBBString(lNode.InnerText)));
                }
            }
            return lConverter.Command ?? TIBBConstants.UnknownCommand;
        }

        private static TFCVARIANT Value(TIBBString aValue)
        {
            if (!aValue.HasValue)
            {
                return new TFCVARIANT(TFCType.Unknown);
            }
            return USInfo.TryParseDouble(aValue.Value, out double lNumber) ? new TFCVARIANT(lNumber) : new TFCVARIANT(aValue.Value);
        }
    }
}
