/*
 * Validates an XML file against an XSD schema and reports the outcome as a message string instead
 * of throwing. Each way of failing produces its own failure text: a missing file, a failure while
 * loading or adding the schema, or any validation errors or warnings. Only a pass with no events
 * returns the success text.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace QB.Core.Services
{
    [ComVisible(false)]
    public class TestDz
    {
        public static string XmlValidationByXsd(string xmlFile, string xsdFile, string namespaceUrl, string type)
        {
            if (!System.IO.File.Exists(xmlFile))
            {

                return ("当前主XML文件不存在！");
            }
            XmlDocument doc = new XmlDocument();
            // A null resolver stops Load from fetching external resources, such as DTDs or
            // entities referenced by the file.
            doc.XmlResolver = null;
            try
            {
                doc.Load(xmlFile);

                // The schema is registered under namespaceUrl, so it applies to elements in that
                // target namespace.
                XmlSchemaSet sc = new XmlSchemaSet();
                //绑定目标命名空间和架构文件
                sc.Add(namespaceUrl, xsdFile);
                doc.Schemas = sc;
            }
            catch (Exception ex) when (ex is XmlException || ex is XmlSchemaException || ex is System.IO.IOException)
            {
                // Only XML, schema and IO exceptions become a message here; any other exception
                // type still reaches the caller.
                return ($"主XML文件验证失败!\r\n{ex.Message}");
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Every validation event is collected rather than stopping at the first. Each is
            // tagged 【错误】 or 【警告】 with its line and column, and the trailing \r\n keeps one entry
            // per line.
            ValidationEventHandler eventHandler = new ValidationEventHandler((x, y) =>
            {
                switch (y.Severity)
                {
                    case XmlSeverityType.Error:
                        sb.Append("【错误】第" + y.Exception.LineNumber + "行,第" + y.Exception.LinePosition + "列出现问题，" + y.Message + " \r\n ");
                        break;
                    case XmlSeverityType.Warning:
                        sb.Append("【警告】第" + y.Exception.LineNumber + "行,第" + y.Exception.LinePosition + "列出现问题，" + y.Message + " \r\n ");
                        break;
                }
            });
            // With a handler supplied, Validate reports problems through it instead of throwing,
            // so all of them end up in sb.
            doc.Validate(eventHandler);
            // Warnings alone also count as failure, since any appended text makes sb non-empty.
            if (sb.Length > 0)
            {

                return ($"主XML文件验证失败!\r\n{sb}");


            }
            return ("主XML文件验证成功!\r\n");
        }
    }
}
