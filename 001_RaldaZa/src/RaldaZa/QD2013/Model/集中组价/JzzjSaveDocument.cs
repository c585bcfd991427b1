/*
 * Serializable save document for centralized pricing, holding an option object, a hash string, an
 * excluded code string and two XmList1 lists. The constructor fills the option and both lists with
 * fresh instances, so a new document starts with no null members. Load reads an entry of a zip
 * file into memory and runs a header check that decides whether a second entry replaces it. It
 * then rewinds the stream and deserializes the result through XmlSerializerReader.
 */
using System.Xml.Serialization;
using System.IO;

namespace RaldaZa.QD2013.Model.集中组价
{
    public class JzzjSaveDocument : Element
    {
        private JzzjOption jzzjOption;
        private string kzjHash;
        private string shxydm;
        private XmList1 xmList;
        private XmList1 csList;

        public JzzjOption JzzjOption
        {
            get
            {
                return jzzjOption;
            }
            set
            {
                jzzjOption = value;
            }
        }

        public string KZJHash
        {
            get
            {
                return kzjHash;
            }
            set
            {
                kzjHash = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps this value out of both XML writing and reading, so a loaded document
        /// always leaves it at null.
        /// </summary>
        [XmlIgnore]
        public string SHXYDM
        {
            get
            {
                return shxydm;
            }
            set
            {
                shxydm = value;
            }
        }

        public XmList1 XmList
        {
            get
            {
                return xmList;
            }
            set
            {
                xmList = value;
            }
        }

        public XmList1 CsList
        {
            get
            {
                return csList;
            }
            set
            {
                csList = value;
            }
        }

        public JzzjSaveDocument()
        {
            JzzjOption = new JzzjOption();
            XmList = new XmList1();
            CsList = new XmList1();

        }

        public static JzzjSaveDocument Load(string fileName)
        {
            // The qzbjzzj.xml entry is read first, and only its header decides which entry is
            // finally deserialized.
            DZWJWrap.ZipFileToReader(fileName, "qzbjzzj.xml", out MemoryStream ms);

            // When the header check returns false, meaning the stream does start with the standard
            // repertory header, ms is replaced by the pcbj.cs1 entry of the same archive.
            if (!IsPc15(ms))
            {
                DZWJWrap.ZipFileToReader(fileName, "pcbj.cs1", out ms);
            }

            // Rewinding is needed because the header check may have moved the position in the
            // stream, and deserialization must start at byte zero.
            ms.Seek(0, SeekOrigin.Begin);

            JzzjSaveDocument jzzjSaveDocument = (JzzjSaveDocument)new XmlSerializerReader<JzzjSaveDocument>().Deserialize(ms);
            return jzzjSaveDocument;

        }

        private static bool IsPc15(Stream ms)
        {
            // Rewinds first so the header check reads from the first byte, whatever position the
            // zip reader left.
            ms.Seek(0, SeekOrigin.Begin);

            ElementListStringSerializer els = new ElementListStringSerializer();



            // Returns true when the stream does not start with the standard repertory header, and
            // false when it does.
            if (!els.VersionForward.FileStreamStartIsStdRepertory(ms))
                return true;


            return false;
        }
    }
}
