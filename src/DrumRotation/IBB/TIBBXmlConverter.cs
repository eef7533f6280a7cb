using System.Xml;

namespace GalleDor.DrumRotation.IBB
{
    /// <summary>
    /// An IBB packet as XML: &lt;Packet&gt;&lt;DsMain&gt; holding one &lt;Request&gt; or &lt;Answer&gt;, which holds the
    /// &lt;Command&gt;, the &lt;RequestID&gt; when there is one, and the packet's data (the body).
    /// </summary>
    public class TIBBXmlConverter
    {
        public TIBBPacketType PacketType { get; }
        public string Command { get; }
        public string RequestID { get; }
        public XmlNode Body { get; }

        private TIBBXmlConverter(TIBBPacketType aPacketType, XmlNode aBody)
        {
            PacketType = aPacketType;
            Body = aBody;
            Command = aBody[TIBBHeaderTags.CommandTag]?.InnerText;
            RequestID = aBody[TIBBHeaderTags.RequestIDTag]?.InnerText;
        }

        /// <summary>
        /// The packet in aValue; null when aValue is no IBB packet.
        /// </summary>
        public static TIBBXmlConverter Parse(string aValue)
        {
            XmlDocument lDocument = new XmlDocument();
            try
            {
                lDocument.LoadXml(aValue);
            }
            catch (XmlException)
            {
                return null;
            }

            XmlNode lBody = lDocument.SelectSingleNode(TIBBHeaderTags.AnswerPath);
            if (lBody != null)
            {
                return new TIBBXmlConverter(TIBBPacketType.Answer, lBody);
            }
            lBody = lDocument.SelectSingleNode(TIBBHeaderTags.RequestPath);
            if (lBody != null)
            {
                return new TIBBXmlConverter(TIBBPacketType.Request, lBody);
            }
            return null;
        }

        public static XmlDocument ToXmlDocument(TIBBBasePacket aPacket)
        {
            XmlDocument lDocument = new XmlDocument();
            XmlElement lPacket = lDocument.CreateElement(TIBBHeaderTags.PacketTag);
            XmlElement lMain = lDocument.CreateElement(TIBBHeaderTags.DsMainTag);
            lDocument.AppendChild(lPacket);
            lPacket.AppendChild(lMain);
            lMain.AppendChild(aPacket.ToXml(lDocument));
            return lDocument;
        }
    }
}
