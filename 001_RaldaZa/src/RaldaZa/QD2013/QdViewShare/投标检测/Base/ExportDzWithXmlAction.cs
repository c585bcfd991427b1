/*
 * Provides a document workspace action that stores an output path, export options and a result
 * object, and a static helper that checks an XML file against an XSD schema. The action's
 * PerformAction does no work and returns null. XmlValidationByXsd streams the whole XML file
 * through a validating reader, gathers every validation message into one text, and shows it in an
 * error dialog. Only an exception makes the helper return false.
 */
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDBusiness.Utils;
using RaldaZa.QD2013.QDBusiness.Qb;
using RaldaZa.QD2013.QDCommon;
using System;
using System.IO;
using RaldaZa.QD2013.Model;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using RaldaZa.QD2013.DataProcess;
using IWin32Window = System.Windows.Forms.IWin32Window;

namespace RaldaZa.QD2013.QdViewShare.投标检测.Base
{
    public class ExportDzActionResult
    {
        public string Message { get; set; }
        public Exception Error { get; set; }
    }

    class ExportDzWithXmlAction : DocumentWorkspaceAction
    {
        readonly string output;
        readonly FjdzExportOption options;
        readonly QbOptions qbOptions;
        /// <summary>
        /// Created once per action and handed out by Result, so callers all see the same instance.
        /// </summary>
        readonly ExportDzActionResult result = new ExportDzActionResult();

        public ExportDzWithXmlAction(string output, FjdzExportOption options, QbOptions qbOptions)
        {
            this.output = output;
            this.options = options;
            this.qbOptions = qbOptions;
        }

        public ExportDzActionResult Result
        {
            get { return result; }
        }

        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return null;
        }


        /// <summary>
        /// xml通过xsd来验证
        /// xmlFile：xml
        /// xsdFile：xsd文件
        /// </summary>
        public static bool XmlValidationByXsd(IWin32Window window, string xmlFile, string xsdFile, string namespaceUrl = null)
        {
            XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
            XmlReader xmlReader = null;
            try
            {
                var sb = new System.Text.StringBuilder();
                xmlReaderSettings.ValidationType = ValidationType.Schema;

                // When namespaceUrl is null no schema is added, so xsdFile is not read.
                if (namespaceUrl != null) //如果有命名空间，就添加该
                    xmlReaderSettings.Schemas.Add(namespaceUrl, xsdFile);
                // With a handler attached, schema errors are reported here instead of thrown, so
                // reading continues and every message is collected.
                xmlReaderSettings.ValidationEventHandler += (x, y) =>
                {
                    if (!string.IsNullOrEmpty(y.Message))
                    {
                        sb.AppendLine(y.Message);
                    }
                };
                // None turns off inline schemas, schema location hints and warning reports, so
                // only the added schema applies and only errors reach the handler.
                xmlReaderSettings.ValidationFlags = System.Xml.Schema.XmlSchemaValidationFlags.None;

                xmlReader = XmlReader.Create(xmlFile, xmlReaderSettings);
                // Reading every node to the end is what drives validation of the whole document.
                while (xmlReader.Read()) { }
                if (sb.Length > 0)
                {
                    window.ShowErrorDialog(sb.ToString());
                }
                // Returns true even when validation messages were shown.
                return true;
            }
            catch (Exception ex)
            {
                window.ShowErrorDialog(ex.ToString());
                return false;
            }
            finally
            {
                // Runs on both the success and exception paths so the file is always closed.
                if (xmlReader != null)
                    xmlReader.Close();
            }
        }
    }
}
