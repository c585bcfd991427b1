/*
 * Reformats an XML string as indented text by copying its nodes from an XmlTextReader into an
 * XmlTextWriter backed by a StringWriter. Any parse or write failure is swallowed, so null, empty
 * or malformed input returns an empty string instead of throwing.
 */
using System;
using System.Xml;
using System.IO;

namespace RaldaZa.Framework.Helper
{
    public class XmlFormater
    {
        public static string FormatXml(String xmlString)
        {
            String returnStr = "";
            if (xmlString != null && xmlString.Length>0)
            {
                StringReader stringReader = null;
                XmlTextReader xmlReader = null;
                StringWriter stringWriter = null;
                XmlTextWriter xmlWriter = null;
                try
                {
                    stringReader = new StringReader(xmlString);
                    xmlReader = new XmlTextReader(stringReader);
                    // A null resolver keeps the reader from fetching external DTDs or entities.
                    xmlReader.XmlResolver = null;
                    stringWriter = new StringWriter();
                    xmlWriter = new XmlTextWriter(stringWriter);
                    xmlWriter.Formatting = Formatting.Indented;
                    xmlWriter.IndentChar = ' ';
                    while (!xmlReader.EOF)
                    {
                        // WriteNode copies the current node with its subtree and advances the
                        // reader, so the loop ends at EOF.
                        xmlWriter.WriteNode(xmlReader, true);
                    }
                    // Reached only if every node was written; otherwise returnStr stays empty.
                    returnStr = stringWriter.ToString();
                }
                catch
                {
                }

                if (xmlReader!=null)
                {
                    xmlReader.Close();
                }
                if( xmlWriter!=null)
                {
                    xmlWriter.Flush();
                    xmlWriter.Close();
                }

            }
            return returnStr;
        }
    }
}
