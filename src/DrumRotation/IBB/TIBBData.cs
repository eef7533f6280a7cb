/*
 * Holds the text of a fixed list of tags: it reads them from an element's children by name and
 * writes them back in the list's order. Subclasses read typed values through the protected
 * getters, which hand null for a missing tag to the TIBB value types. ToXml writes only tags that
 * had an element, so an empty tag stays empty and a missing one stays missing.
 */
using System.Collections.Generic;
using System.Xml;

namespace GalleDor.DrumRotation.IBB
{
    /// <summary>
    /// The data of an IBB packet: the text of each of its tags. A tag that is missing means no change, an empty
    /// one not available (see TIBBValue).
    /// </summary>
    public class TIBBData
    {
        private readonly List<string> fTags;
        private readonly Dictionary<string, string> fValues = new Dictionary<string, string>();

        /// <summary>
        /// With only the tag list, fValues stays empty, so every getter gets null and ToXml writes
        /// nothing.
        /// </summary>
        public TIBBData(List<string> aTags)
        {
            fTags = aTags;
        }

        public TIBBData(XmlNode aRoot, List<string> aTags) : this(aTags)
        {
            foreach (string lTag in aTags)
            {
                // The indexer returns the first child element of that name; later duplicates and
                // tags not in the list are not kept.
                XmlElement lElement = aRoot[lTag];
                if (lElement != null)
                {
                    fValues[lTag] = lElement.InnerText;
                }
            }
        }

        private string Value(string aTag)
        {
            // Null here marks a missing tag, as opposed to an empty string.
            return fValues.TryGetValue(aTag, out string lValue) ? lValue : null;
        }

        protected TIBBDouble GetDouble(string aTag)
        {
            return new TIBBDouble(Value(aTag));
        }

        protected TIBBInt32 GetInt32(string aTag)
        {
            return new TIBBInt32(Value(aTag));
        }

        protected TIBBString GetString(string aTag)
        {
            return new TIBBString(Value(aTag));
        }

        public void ToXml(XmlDocument aDocument, XmlElement aParent)
        {
            foreach (string lTag in fTags)
            {
                string lValue = Value(lTag);
                if (lValue != null)
                {
                    aParent.AppendChild(aDocument.CreateElement(lTag)).InnerText = lValue;
                }
            }
        }
    }
}
