/*
 * Reads preview data for the open project from the file of its "定额工程" child node. One reader
 * returns evaluation items (UID, parent, title, formula, value, type), and the other returns
 * sub-item bill rows. Both public readers create one XmlHelper on first use and reuse it
 * afterwards. Both select every div whose jounsys attribute is "工程编辑模式" and turn each match into
 * objects. ProjectService comes from a MEF import and must hold a project before either reader
 * runs.
 */
using System;
using Newtonsoft.Json;
using QB.Core.Helpers;
using QB.Main.Modules.Domain;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;

namespace QB.Core.Services
{
    [ComVisible(false)]
    public class RviewProService
    {
        /// <summary>
        /// Created on the first call of either reader from the project's "定额工程" file, then kept for
        /// the lifetime of this instance.
        /// </summary>
        private XmlHelper xmlHelper;

        /// <summary>
        /// Filled by MEF composition. The readers dereference its Project, so composition must have
        /// run and a project must be open before they are called.
        /// </summary>
        [Import]
        private ProjectService ProjectService { get; set; }

        public RviewProService()
        {
           
        }
        /// <summary>
        /// 预览项目基本数据(只有计算式)
        /// </summary>
        /// <returns></returns>
        public List<EvalItem> GetEvalItemList()
        {
            // Delegates to GetEvalItems, which shares the cached xmlHelper with GetEvabjpcs.
            return GetEvalItems();
        }

        /// <summary>
        /// 子目清单预览
        /// </summary>
        /// <returns></returns>
        public List<Evabjpc> GetEvabjpcs()
        {
            // Lazy creation: the file path is looked up only while no helper exists.
            // ProjectService.Project must not be null at that point.
            if (xmlHelper == null)
            {
                string FileFullName = ProjectService.Project.FindDocChildNodeFullName("定额工程");
                xmlHelper = new XmlHelper(FileFullName);
            }
            List<Evabjpc> itemlist = new List<Evabjpc>();
            List<string> rowdata = new List<string>();
            // Each div marked with this jounsys value is one bill row. GetEvalItems uses the same
            // selector.
            string xpath = "//div[@jounsys=\"工程编辑模式\"]";

            // The outer markup of each match is copied into rowdata first. Each string is then
            // parsed below as its own small XmlDocument.
            xmlHelper.XmlDoc.SelectNodes(xpath).Cast<XmlNode>().Select(x => x.OuterXml).ToList().ForEach(K =>
            {
                rowdata.Add(K as string);
            });


            foreach (var str in rowdata)
            {
                var document = new XmlDocument();
                document.LoadXml(str);
                Evabjpc itemstr = new Evabjpc();
              
                // Every tag read here must exist in the row: indexing [0] on an empty node list
                // gives null, and InnerText then throws. GetElementsByTagName searches all
                // descendants, so the first match at any depth is taken.
                itemstr.NrXh = document.DocumentElement.GetElementsByTagName("NrXh")[0].InnerText;
                itemstr.NrBm = document.DocumentElement.GetElementsByTagName("NrBm")[0].InnerText;
                itemstr.NrMc = document.DocumentElement.GetElementsByTagName("NrMc")[0].InnerText;
                itemstr.NrDw = document.DocumentElement.GetElementsByTagName("NrDw")[0].InnerText;
                itemstr.NrGcljy = document.DocumentElement.GetElementsByTagName("NrGcljy")[0].InnerText;
                itemstr.NrHl = document.DocumentElement.GetElementsByTagName("NrHl")[0].InnerText;
                itemstr.NrTzsl = document.DocumentElement.GetElementsByTagName("NrTzsl")[0].InnerText;
                itemstr.NrYssgzll = document.DocumentElement.GetElementsByTagName("NrYssgzll")[0].InnerText;
                itemstr.NrYhzl = document.DocumentElement.GetElementsByTagName("NrYhzl")[0].InnerText;
                itemstr.NrYsdj = document.DocumentElement.GetElementsByTagName("NrYsdj")[0].InnerText;
                itemstr.NrYssjsjg = document.DocumentElement.GetElementsByTagName("NrYssjsjg")[0].InnerText;
                itemstr.NrZgf = document.DocumentElement.GetElementsByTagName("NrZgf")[0].InnerText;
                itemstr.NrJxf = document.DocumentElement.GetElementsByTagName("NrJxf")[0].InnerText;
                itemstr.NrGlj = document.DocumentElement.GetElementsByTagName("NrGlj")[0].InnerText;
                itemstr.NrQjzx = document.DocumentElement.GetElementsByTagName("NrQjzx")[0].InnerText;
                itemstr.NrJjfy = document.DocumentElement.GetElementsByTagName("NrJjfy")[0].InnerText;
                itemstr.NrZycl = document.DocumentElement.GetElementsByTagName("NrZycl")[0].InnerText;
                itemstr.NrSbfy = document.DocumentElement.GetElementsByTagName("NrSbfy")[0].InnerText;
                itemstr.NrZl1 = document.DocumentElement.GetElementsByTagName("NrZl1")[0].InnerText;
                itemstr.NrFxj = document.DocumentElement.GetElementsByTagName("NrFxj")[0].InnerText;
                // NrDgfLx is the only optional tag. It is set through the indexer only when
                // present; otherwise the item keeps whatever default it has.
                if (document.DocumentElement.GetElementsByTagName("NrDgfLx").Count > 0)
                {
                    itemstr["NrDgfLx"] = document.DocumentElement.GetElementsByTagName("NrDgfLx")[0].InnerText;
                }

                itemlist.Add(itemstr);

            }
            return itemlist;
        }

        /// <summary>
        /// 编辑文件获取计算式信息
        /// </summary>
        /// <returns></returns>
        private List<EvalItem> GetEvalItems()
        {
            if (xmlHelper == null)
            {
                string FileFullName = ProjectService.Project.FindDocChildNodeFullName("定额工程");
                xmlHelper = new XmlHelper(FileFullName);
            }
            

            List<EvalItem> itemlist = new List<EvalItem>();

            List<string> rowdata = new List<string>();
            string xpath = "//div[@jounsys=\"工程编辑模式\"]";
            // The outer XML of each selected div goes to JsonHelper.ToList, and the result is
            // treated as a list of ';'-separated rows. rowdata is replaced for every div, but rows
            // already added stay in itemlist. The result therefore joins all divs' rows in
            // document order.
            xmlHelper.XmlDoc.SelectNodes(xpath).Cast<XmlNode>().Select(x => x.OuterXml).ToList().ForEach(K =>
            {
               
                string strJson = K as string;
                
                //将类列表字符串转换为列表
                rowdata = JsonHelper.ToList(strJson);
                if (rowdata.Count>0)
                {
                    //当存在数据才转换
                    foreach (var str in rowdata)
                    {
                        // Field order is UID;ParentID;Title;Formule;Value;Type. For example,
                        // "3;1;合计;A+B;120.5;2" gives UID 3, ParentID 1, Value 120.5 and Type 2. At
                        // least six fields are needed and the numeric ones must parse; one bad row
                        // throws and ends the whole read.
                        string[] cellstr = str.Split(';');
                        EvalItem item = new EvalItem();
                        item.UID = int.Parse(cellstr[0]);
                        item.ParentID = int.Parse(cellstr[1]);
                        item.Title = cellstr[2];
                        item.Formule = cellstr[3];
                        item.Value = decimal.Parse(cellstr[4]);
                        item.Type = int.Parse(cellstr[5]);
                        itemlist.Add(item);

                    }
                }
            

            });

            return itemlist;
        }


        /// <summary>
        /// 子目清单预览
        /// </summary>
        /// <returns></returns>
        private List<Evabjpc> GetDefaultitems()
        {
            return null;
        }
    }
}
