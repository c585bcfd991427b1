/*
 * Creates XML files that hold just an empty root element, writing the declaration by hand in UTF-8
 * or GB2312, and appends text elements to documents in memory. The returned documents are not tied
 * to the files, so later changes must be saved separately.
 */
using System.Text;
using System.Xml;
using System.IO;

namespace QB.Core.Helpers
{
    /// <summary>
    /// XML帮助器
    /// </summary>
    public  class XmlHelper
    {
        /// <summary>
        /// 生成默认模式
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="RootName">根节点名字</param>
        /// <returns></returns>
        public XmlDocument CreateXml(string path, string RootName)
        {
            XmlDocument xmldoc = new XmlDocument();
            XmlNode RootNode = xmldoc.CreateElement(RootName);//在XmlDocument下创建根节点
            xmldoc.AppendChild(RootNode);//添加根节点

            // The in-memory document has no declaration node, so the header is prepended as text.
            // For a root named "Run", the file gets the declaration, a line break and "<Run />".
            string XMLdoc = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + "\r\n" + xmldoc.InnerXml;

            // The file is always RunInfo.xml under path and is overwritten; Encoding.UTF8 also
            // writes a byte-order mark.
            StreamWriter sw = new StreamWriter(path + "/RunInfo.xml",false,Encoding.UTF8);//写入路径
            sw.WriteLine(XMLdoc);//初始化RunInfo.xml
            sw.Close();
            return xmldoc;
        }

        /// <summary>
        /// 生成gb2312格式
        /// </summary>
        /// <param name="path"></param>
        /// <param name="RootName"></param>
        /// <returns></returns>
        public  XmlDocument CreteXmlByGB2312(string path, string RootName)
        {
            //文档
            XmlDocument xmldoc = new XmlDocument();
            //XML文档就是用文档对象来创建。
            //在XmlDocument下创建根节点
            XmlNode RootNode = xmldoc.CreateElement(RootName);

            //添加根节点
            xmldoc.AppendChild(RootNode);

            string XMLdoc = "<?xml version=\"1.0\" encoding=\"gb2312\"?>" + "\r\n" + xmldoc.InnerXml;
            //初始化RunInfo.xml
            StreamWriter sw = new StreamWriter(path + "/RunInfo.xml", false, Encoding.GetEncoding("GB2312"));
            //写入路径
            sw.WriteLine(XMLdoc);
            //StreamWriter流对象负责往目标写入字符。
            sw.Close();

            return xmldoc;
        }

        /// <summary>
        /// 生成节点
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="parentNode"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void CreateNode(XmlDocument xmlDoc, XmlNode parentNode, string name, string value)
        {
            // InnerText escapes markup, so a value such as "a<b" is saved as text and not as a
            // child element.
            XmlNode node = xmlDoc.CreateNode(XmlNodeType.Element, name, null);
            node.InnerText = value;
            parentNode.AppendChild(node);
        }

        /// <summary>
        /// 创建历史XML
        /// </summary>
        /// <param name="path"></param>
        /// <param name="RootName"></param>
        /// <param name="RootName2"></param>
        public  void CreateHistoryXML(string path, string RootName, string RootName2)
        {
            //为了多项目打开要求，由于每次打开软件是后台初始化一个RunInfo.xml这样就把之前项目打开的记录给覆盖了，为此生成一个RunInfoHistory.xml
            //进行存储记录。
            if (File.Exists(path + "/" + RootName2)==false)
            {
                // The file named RootName2 is created with an empty RootName root only when it is
                // absent; an existing history file is left untouched.
                XmlDocument xmldoc = new XmlDocument();
                XmlNode RootNode = xmldoc.CreateElement(RootName);//在XmlDocument下创建根节点
                xmldoc.AppendChild(RootNode);//添加根节点
                //记录项目位置
                string XMLdoc = "<?xml version=\"1.0\" encoding=\"gb2312\"?>" + "\r\n" + xmldoc.InnerXml;
                // Here the caller chooses the file name, unlike the fixed RunInfo.xml of the other
                // methods.
                StreamWriter sw = new StreamWriter(path + "/" + RootName2, false, Encoding.GetEncoding("GB2312"));//写入路径
                sw.WriteLine(XMLdoc);//初始化RunInfoHistory.xml
                sw.Close();   
            }
        }
    }
}
