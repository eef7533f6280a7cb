/*
 * Builds and reads the header of IBB packets. Parse lets TIBBXmlConverter read the XML, turns the
 * command text into a TIBBCommandType through CommandNames, and returns a TCAGetDRSStatusResponse
 * for a GetDRSStatus answer, otherwise a plain base packet. ToXml goes the other way: it produces
 * the Request or Answer element with the command and optional request ID, which overrides can
 * extend. TIBBXmlConverter.ToXmlDocument then wraps it in Packet and DsMain.
 */
using System.Xml;

namespace GalleDor.DrumRotation.IBB
{
    /// <summary>
    /// The header of an IBB packet: its command, request ID and whether it is a request or an answer.
    /// </summary>
    public class TIBBBasePacket
    {
        /// <summary>
        /// One table serves both directions, so an entry added here is both written and recognized.
        /// Lookups are linear and the first match wins.
        /// </summary>
        private static readonly (TIBBCommandType Type, string Name)[] CommandNames =
        {
            (TIBBCommandType.GetCAInfo, TIBBConstants.GetCAInfoCommand),
            (TIBBCommandType.SetNewLoad, TIBBConstants.SetNewLoadCommand),
            (TIBBCommandType.SetDrumParameters, TIBBConstants.SetDrumParametersCommand),
            (TIBBCommandType.SetSystemParameters, TIBBConstants.SetSystemParametersCommand),
            (TIBBCommandType.SetLink, TIBBConstants.SetLinkCommand),
            (TIBBCommandType.GetSystemInformation, TIBBConstants.GetSystemInformationCommand),
            (TIBBCommandType.SetMaximumAllowedWater, TIBBConstants.SetMaximumAllowedWaterCommand),
            (TIBBCommandType.GetDRSStatus, TIBBConstants.GetDRSStatusCommand),
        };

        /// <summary>
        /// Null means no RequestID element is written.
        /// </summary>
        private readonly string fRequestID;

        public TIBBCommandType Command { get; }
        public TIBBPacketType PacketType { get; }

        public TIBBBasePacket(TIBBCommandType aCommand, string aRequestID, TIBBPacketType aPacketType)
        {
            Command = aCommand;
            fRequestID = aRequestID;
            PacketType = aPacketType;
        }

        public TIBBBasePacket(TIBBCommandType aCommand, TIBBXmlConverter aConverter)
            : this(aCommand, aConverter.RequestID, aConverter.PacketType)
        {
        }

        public virtual XmlElement ToXml(XmlDocument aDocument)
        {
            // Any packet type other than Answer is written with the request tag.
            XmlElement lBase = aDocument.CreateElement(PacketType == TIBBPacketType.Answer ? TIBBHeaderTags.AnswerTag : TIBBHeaderTags.RequestTag);
            lBase.AppendChild(aDocument.CreateElement(TIBBHeaderTags.CommandTag)).InnerText = CommandName(Command);
            if (fRequestID != null)
            {
                lBase.AppendChild(aDocument.CreateElement(TIBBHeaderTags.RequestIDTag)).InnerText = fRequestID;
            }
            return lBase;
        }

        /// <summary>
        /// The packet in aValue, as its command's packet class where there is one; null when aValue is no IBB packet.
        /// </summary>
        public static TIBBBasePacket Parse(string aValue)
        {
            TIBBXmlConverter lConverter = TIBBXmlConverter.Parse(aValue);
            if (lConverter == null)
            {
                return null;
            }
            TIBBCommandType lCommand = CommandType(lConverter.Command);
            // Only GetDRSStatus answers get their own class. A GetDRSStatus request or any other
            // command becomes a base packet that keeps just command, request ID and packet type,
            // not the body.
            if (lCommand == TIBBCommandType.GetDRSStatus && lConverter.PacketType == TIBBPacketType.Answer)
            {
                return new TCAGetDRSStatusResponse(lConverter);
            }
            return new TIBBBasePacket(lCommand, lConverter);
        }

        private static string CommandName(TIBBCommandType aCommand)
        {
            foreach (var lCommand in CommandNames)
            {
                if (lCommand.Type == aCommand)
                {
                    return lCommand.Name;
                }
            }
            // A type missing from the table, including Unknown, is written as UnknownCommand.
            return TIBBConstants.UnknownCommand;
        }

        private static TIBBCommandType CommandType(string aName)
        {
            foreach (var lCommand in CommandNames)
            {
                if (lCommand.Name == aName)
                {
                    return lCommand.Type;
                }
            }
            // A command text not in the table parses to Unknown.
            return TIBBCommandType.Unknown;
        }
    }
}
