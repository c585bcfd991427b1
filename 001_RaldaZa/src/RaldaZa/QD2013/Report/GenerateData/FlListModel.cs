/*
 * Holds the report field configuration read from an XML file and answers lookups on it. Load
 * deserializes the file into a TableField tree: FLList, then one FL per table matched by TABLEMC,
 * then one ITEM per field matched by FIELDMC. The tree sits in a static field, so every user of
 * the single instance from GetInstance sees the last file loaded, and GetFL and GetJSSByField need
 * Load to have run first.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Report.GenerateData
{
    public class TableField
    {

        /// <summary>
        /// 字段列表
        /// </summary>
        public FLList flList;

        /// <summary>
        /// 报表类型
        /// </summary>
        public BBlxList bblxList;
    }
    public class FLList
    {
        /// <summary>
        /// 字段元素列表
        /// </summary>
        public List<FL> childItem;
    }
    public class FL
    {
        /// <summary>
        /// 分类标准名称
        /// </summary>
        public string MC;

        /// <summary>
        /// 分类标准名称
        /// </summary>
        public string TABLEMC;

        /// <summary>
        /// 字段子元素
        /// </summary>
        public List<ITEM> childItem;
    }
    public class ITEM
    {
        /// <summary>
        /// 字段名称
        /// </summary>
        public string FIELDMC;

        /// <summary>
        /// 字段类型
        /// </summary>
        public string TYPE;

        /// <summary>
        /// 选项名称
        /// </summary>
        public string XJMC;

        /// <summary>
        /// 区域中文名称
        /// </summary>
        public string WIDTH;
        /// <summary>
        /// 报表生成中使用的别名名称
        /// </summary>
        public string CHINESE;
        /// <summary>
        /// 列名称
        /// </summary>
        public string COL;

        public string JSS;

        public string XJ;
    }
    public class ReportInfoManager
    {
        /// <summary>
        /// Static, so it is shared by all instances and replaced on each Load.
        /// </summary>
        static TableField _TableField;

        static ReportInfoManager _ReportInfoManager;

        /// <summary>
        /// Creates the instance on the first call and returns that same one afterwards.
        /// </summary>
        public static ReportInfoManager GetInstance()
        {
            if (_ReportInfoManager == null)
                _ReportInfoManager = new ReportInfoManager();
            return _ReportInfoManager;
        }

        public void Load(string filePath)
        {
            _TableField = LorraLor.XmlHelper.Deserialize<TableField>(filePath);
        }

        /// <summary>
        /// Finds the FL whose TABLEMC equals pTableName, then its ITEM whose FIELDMC equals
        /// pFieldName, and returns that item's JSS; if Load has not run or either lookup finds
        /// nothing, a null is dereferenced and the call throws.
        /// </summary>
        public string GetJSSByField(string pTableName, string pFieldName)
        {
            FL fl = _TableField.flList.childItem.Find(p => p.TABLEMC == pTableName);
            ITEM field = fl.childItem.Find(p => p.FIELDMC == pFieldName);
            return field.JSS.ToString();
        }

        /// <summary>
        /// Returns the first FL with a matching TABLEMC, or null when none matches.
        /// </summary>
        public FL GetFL(string pTableName)
        {
            return _TableField.flList.childItem.Find(p => p.TABLEMC == pTableName);
        }

        /// <summary>
        /// Each attribute read here must exist on the node, because SelectSingleNode returns null
        /// for a missing one and reading Value on it throws.
        /// </summary>
        private void AppendChild(FL pFL, System.Xml.XmlNode pXmlNode)
        {
                ITEM field = new ITEM();
                field.FIELDMC = pXmlNode.SelectSingleNode("@FIELDMC").Value;
                field.CHINESE = pXmlNode.SelectSingleNode("@CHINESE").Value;
                field.JSS = pXmlNode.SelectSingleNode("@JSS").Value;
                field.XJ = pXmlNode.SelectSingleNode("@XJ").Value;
                field.TYPE = pXmlNode.SelectSingleNode("@TYPE").Value;
                field.COL = pXmlNode.SelectSingleNode("@COL").Value;
                field.WIDTH = pXmlNode.SelectSingleNode("@WIDTH").Value;
                pFL.childItem.Add(field);
        }
        private void AppendChild(BBLX pBBLX, System.Xml.XmlNode pXmlNode)
        {
            CONDITION field = new CONDITION();
            field.MC = pXmlNode.SelectSingleNode("@MC").Value;
            field.DEFAULT = pXmlNode.SelectSingleNode("@DEFAULT").Value;
            field.LIST = pXmlNode.SelectSingleNode("@LIST").Value;
            field.TYPE = pXmlNode.SelectSingleNode("@TYPE").Value;
            field.USEREDIT = pXmlNode.SelectSingleNode("@USEREDIT").Value;
            // SHOWMC is the only optional attribute: when it is absent the field keeps its default
            // and nothing throws.
            if (pXmlNode.SelectSingleNode("@SHOWMC") != null)
                field.SHOWMC = pXmlNode.SelectSingleNode("@SHOWMC").Value;
            pBBLX.childItem.Add(field);
        }
    }
}
