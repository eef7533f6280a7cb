using System.Xml;

namespace GalleDor.DrumRotation.IBB
{
    public class TCAGetDRSStatusResponse : TIBBBasePacket
    {
        private const TIBBCommandType CommandType = TIBBCommandType.GetDRSStatus;

        public TCADRSStatusOut response = new TCADRSStatusOut();

        public TCAGetDRSStatusResponse(TIBBXmlConverter aResponse) : base(TIBBCommandType.GetDRSStatus, aResponse) 
        {    
            response =  new TCADRSStatusOut(aResponse.Body);
        }

        public override XmlElement ToXml(XmlDocument aDocument)
        {
            XmlElement lBase = base.ToXml(aDocument);
            response.ToXml(aDocument, lBase);
            return lBase;
        }

    }
}
