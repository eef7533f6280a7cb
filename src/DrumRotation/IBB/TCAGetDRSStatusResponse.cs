/*
 * Answer packet for DRS status: the constructor parses the converter's body into a
 * TCADRSStatusOut, and ToXml appends that body under the base packet element.
 */
using System.Xml;

namespace GalleDor.DrumRotation.IBB
{
    public class TCAGetDRSStatusResponse : TIBBBasePacket
    {
        private const TIBBCommandType CommandType = TIBBCommandType.GetDRSStatus;

        public TCADRSStatusOut response = new TCADRSStatusOut();

        public TCAGetDRSStatusResponse(TIBBXmlConverter aConverter) : base(TIBBCommandType.GetDRSStatus, aConverter) 
        {    
            // This replaces the empty default from the field initializer.
            response =  new TCADRSStatusOut(aConverter.Body);
        }

        public override XmlElement ToXml(XmlDocument aDocument)
        {
            XmlElement lBase = base.ToXml(aDocument);
            response.ToXml(aDocument, lBase);
            return lBase;
        }

    }
}
