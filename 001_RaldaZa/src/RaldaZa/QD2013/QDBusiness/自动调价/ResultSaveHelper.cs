/*
 * Static helpers in two steps, by their signatures: three public methods turn the adjustment
 * parameters, a run's OneKeyResult and a Document into string-keyed dictionaries, with two private
 * lookups on the document. The XML methods then take the document, parameter and result
 * dictionaries, in that order. One starts a new XmlDocument and the other appends to an existing
 * one.
 */
using System.Collections.Generic;
using System.Xml;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    public static class ResultSaveHelper
    {
        #region 信息收集
        public static Dictionary<string, object> GetAdjustParas()
        {
            return null;
        }

        public static Dictionary<string, object> GetAdjustResult(OneKeyResult result)
        {
            return null;
        }

        public static Dictionary<string, object> GetDocumentSummary(Document doc)
        {
            return null;
        }

        private static string GetZylb(Document doc)
        {
            return null;
        }

        private static string FindInGcgk(Document doc, string name)
        {
            return null;
        }
        #endregion

        #region 生成记录文件
        public static XmlDocument GetXmlRootDocument(Dictionary<string, object> doc, Dictionary<string, object> paras, Dictionary<string, object> result)
        {
            return null;
        }

        public static void AppendXmlRootElement(XmlDocument xmlDocument, Dictionary<string, object> doc, Dictionary<string, object> paras, Dictionary<string, object> result)
        {
        }
        #endregion
    }
}
