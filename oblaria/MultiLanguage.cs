/*
 * Loads a language lexicon from an XML file into a string-to-string dictionary, along with four
 * metadata values taken from the root element's attributes. The constructor builds the file name
 * and loads it at once, falling back to English.xml when no postfix is given.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace oblaria
{
    public class MultiLanguage
    {
        public String strFileName = "";
        public Dictionary<String, String> dict = new Dictionary<String, String>();
        // Name from xml file
        public String strName = "";
        public String strName2 = "";
        public String strShortName = "";
        public String strVersion = "";

        /// <summary>
        /// A postfix of "German" loads German.xml, resolved against the current directory; an empty
        /// postfix leaves strFileName empty so English.xml is used.
        /// </summary>
        public MultiLanguage(String FileNamePostfix)
        {
            dict = new Dictionary<String, String>();
            if (FileNamePostfix.Length > 0)
            {
                strFileName = FileNamePostfix + ".xml"; 
            }
            InitDictionaries();
        }

        public void InitDictionaries()
        {
            if (strFileName == "") // For english dictionary only
            {
                strFileName = "English.xml";
            }
            InitDictionarie(dict);
        }

        public void InitDictionarie(Dictionary<String, String> dict)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(strFileName);
            XmlNode node = doc.DocumentElement;
            // Metadata is read only when the root has exactly four attributes, and each one is
            // matched by position as well as name, so reordered attributes leave that field empty.
            if (node.Attributes.Count == 4)
            {
                if (node.Attributes[0].Name == "name") // "name" is name of file
                {
                    strName = node.Attributes[0].Value;
                }
                if (node.Attributes[1].Name == "LongName") // "LongName" is the long name of the language
                {
                    strName2 = node.Attributes[1].Value;
                }
                if (node.Attributes[2].Name == "ShortName") // "ShortName" Name without exstension
                {
                    strShortName = node.Attributes[2].Value;
                }
                if (node.Attributes[3].Name == "version") // "version" Version of lexicon file
                {
                    strVersion = node.Attributes[3].Value;
                }
            }

            node = doc.DocumentElement;
            // Only the first Strings element under the root is read.
            XmlNodeList nodeList = node.SelectNodes("Strings");
            XmlElement xeBase = (XmlElement)nodeList.Item(0);
            foreach (XmlNode nBase in xeBase.ChildNodes)
            {
                // Comments and elements with no content are skipped; the element name becomes the
                // key and its first child's value becomes the text.
                if (nBase.Name != "#comment" && nBase.FirstChild != null)
                {
                    // Add throws if an element name repeats.
                    dict.Add(nBase.Name, nBase.FirstChild.Value);
                }
            }
        }
    }
}
