/*
 * Reads and edits the Data section of an existing XML file at path through an XElement copy held
 * in rootE. The constructor requires the file to exist and loads it. The Update overloads only
 * change the text of existing Data children and never add new ones. Save converts rootE to an
 * XmlDocument, writes it to path and reloads rootE. GetDBInfo copies every Data child into a
 * DBInfo as name and value pairs.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;

using RaldaZa.QD2013.Data.Common.Utils;

using RaldaZa.QD2013.Data.Core.Template.Model;
using RaldaZa.QD2013.Data.Core.Utils;

namespace RaldaZa.QD2013.Data.Core.Template
{
    public class DBInfoBll
    {
        /// <summary>
        /// Whole document root, replaced on each Refresh so it reflects the file as last written.
        /// </summary>
        private XElement rootE = null;
        private string path = null;//系统模板存放位置

        /// <summary>
        /// 构造函数，包含元素
        /// </summary>
        /// <param name="path"></param>
        public DBInfoBll(string path)
        {
            // The file must already exist: no default is created, and a missing file throws
            // FileNotFoundException before any load.
            this.path = path;

            //判断TemplateRes文件夹是否存在，如果不存在创建\\\\TemplateRes\\\\5.xml
            if (!File.Exists(path))
            {
                //如果xml不存在那么就报错
                throw new FileNotFoundException("文件："+path+"不存在。");
            }

            //根节点的元素
            rootE = CodeHelper.LoadXElement(path);
        }

        /// <summary>
        /// 仅更新数据库基本信息的字段
        /// </summary>
        /// <param name="dictInfo">数据库信息字段</param>
        public void Update(Dictionary<string,string> dictInfo) {

            // Null or empty input returns without saving.
            if (dictInfo == null || dictInfo.Count == 0)
                return;

            XElement e = rootE;


            foreach (KeyValuePair<string, string> kv in dictInfo)
            {
                // The root must contain Data. A key that is not already a child of Data is
                // skipped, and only the first child with that name is changed. Save runs once
                // after all keys, even when none matched.
                if (e.Element("Data").Element(kv.Key) != null)
                {
                    e.Element("Data").Element(kv.Key).Value = kv.Value;
                }
            }

            Save();
        }

        /// <summary>
        /// 更新一个属性
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Update(string key,string value)
        {

            

            XElement e = rootE;

            // Saves only when key names an existing child of Data; otherwise nothing is written.
            if(e.Element("Data").Element(key)!=null)
            {
                e.Element("Data").Element(key).Value = value;
                Save();
            }
        }

        /// <summary>
        /// 获取数据库信息
        /// </summary>
        /// <returns></returns>
        public DBInfo GetDBInfo()
        {
            DBInfo info = new DBInfo();

            XElement e = rootE;

            // A root without Data gives an empty DBInfo instead of throwing.
            if (e.Element("Data")!=null)
            {
                foreach (XElement item in e.Element("Data").Elements())
                {
                    // Children are added in document order, with the local name as the property
                    // name.
                    info.AddProperty(item.Name.LocalName, item.Value);
                }
            }

            return info;
        }



        /// <summary>
        /// 保存模板数据
        /// </summary>
        private void Save()
        {
            // rootE is written through an XmlDocument and then reloaded by Refresh.
            XmlDocument xmlDoc=CodeHelper.ConvertXmlDoc(this.rootE);
            xmlDoc.Save(path);
            Refresh();
        }

        /// <summary>
        /// 刷新模板数据
        /// </summary>
        private void Refresh()
        {
            // A fresh load replaces rootE, so XElement references taken before a save no longer
            // belong to the current tree.
            rootE = CodeHelper.LoadXElement(path);
        }

    }
}
