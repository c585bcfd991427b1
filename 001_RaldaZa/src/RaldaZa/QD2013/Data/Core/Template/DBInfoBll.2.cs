/*
 * Reads the root element of an XML file at construction and, only when it is named DBInfo, copies
 * its attributes into template.DBInfo. A root with another name leaves DBInfo unset.
 */
using System.Xml.Linq;
using RaldaZa.QD2013.Data.Core.Template.Model;

namespace RaldaZa.QD2013.Data.Core.Template
{
    /// <summary>
    /// DBInfoBll 的摘要说明
    /// </summary>
    public class DBInfoBll
    {
        private XElement dbInfoXml = null;
        private string dbInfoPath = "";
        private Model.Template template = new Model.Template();

        public DBInfoBll(string filePath)
        {
            this.dbInfoPath = filePath;

            this.dbInfoXml = XElement.Load(this.dbInfoPath);

            FillDBInfo(this.dbInfoXml);
        }

        private void FillDBInfo(XElement node)
        {
            if (!node.Name.ToString().Equals("DBInfo"))
            {
                return;
            }

            // Attribute names match case-sensitively as written, for example filePath and
            // QDVerion. A missing string attribute yields null, while a missing QDVerion,
            // PrintRate or MatRate, or one that does not parse, makes the int or decimal cast
            // throw and the constructor fail.
            this.template.DBInfo = new Data.Common.Utils.DBInfo
                                        {
                                            TName = (string) node.Attribute("Name"),
                                            TFilePath = (string) node.Attribute("filePath"),
                                            TKind = (string) node.Attribute("Kind"),
                                            QDVerion = (int) node.Attribute("QDVerion"),
                                            PrintRate = (decimal) node.Attribute("PrintRate"),
                                            MatRate = (decimal) node.Attribute("MatRate"),
                                            MatPath = (string) node.Attribute("MatPath")
                                        };
        }
    }
}
