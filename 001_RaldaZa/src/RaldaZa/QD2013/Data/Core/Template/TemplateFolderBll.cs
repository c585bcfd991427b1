/*
 * Edits Folder elements in one XML file through an in-memory tree. The constructor loads the file
 * into rootE, and each public method finds a Folder by its ID attribute among all descendants,
 * changes the tree, and calls Save to write the whole tree back to path. Insert, InsertAt, Copy
 * and Delete then call Refresh, which reloads the file into a new rootE, so elements taken earlier
 * no longer belong to the current tree. Update saves without reloading. Lookups take the first
 * match with ToList()[0], so an unknown ID throws ArgumentOutOfRangeException.
 */
using RaldaZa.Common;
using RaldaZa.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013;
using System.Xml.Linq;
using RaldaZa.QD2013.Data.Core.Template.Model;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;
using RaldaZa.QD2013.Data.Core.Template.Entity;
using RaldaZa.Entity;
using RaldaZa.QD2013.Data.Core.Template.Dal;
using RaldaZa.QD2013.Data.DbTemplate.Dal;
using RaldaZa.QD2013.Data.DbTemplate.Entity;

namespace RaldaZa.QD2013.Data.Core.Template
{
    public class TemplateFolderBll
    {
        XElement rootE;
        string path;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="path">路径</param>
        public TemplateFolderBll(string path)
        {
            this.path = path;
            rootE = XElement.Load(path);
        }

        #region 模版文件节点
        /// <summary>
        /// 创建模版文件夹
        /// </summary>
        /// <returns>XML节点对象</returns>
        private XElement CreateTemplateFolder()
        {
            // Defaults are PID 0, Name default, Alias and Version 0, an empty Remark and the local
            // time as CreateDate; callers overwrite ID and Name.
            XElement folderEle = new XElement("Folder");
            XAttribute idAttr = new XAttribute("ID", Guid.NewGuid());
            XAttribute pidAttr = new XAttribute("PID", "0");
            XAttribute nameAttr = new XAttribute("Name", "default");
            XAttribute aliasAttr = new XAttribute("Alias", "0");
            XAttribute versionAttr = new XAttribute("Version", "0");
            XAttribute createDateAttr = new XAttribute("CreateDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            XAttribute remarkAttr = new XAttribute("Remark", "");
            folderEle.Add(idAttr);
            folderEle.Add(pidAttr);
            folderEle.Add(nameAttr);
            folderEle.Add(aliasAttr);
            folderEle.Add(versionAttr);
            folderEle.Add(createDateAttr);
            folderEle.Add(remarkAttr);
            return folderEle;
        }
        #endregion

        #region 模版文件夹的操作
        /// <summary>
        /// 新增一个模版文件夹
        /// </summary>
        /// <returns>新增的ID</returns>
        public string Insert(string name)
        {
            XElement folderEle = CreateTemplateFolder();
            // This Guid replaces the one set by CreateTemplateFolder, so the returned id is the
            // stored one; the folder goes directly under the root with PID 0.
            string id = Guid.NewGuid().ToString();
            folderEle.Attribute("ID").Value = id;
            folderEle.Attribute("Name").Value = name;
            rootE.Add(folderEle);
            Save();
            Refresh();
            return id;
        }

        public string InsertAt(string id)
        {
            XElement folderEle = CreateTemplateFolder();
            string ID_new = Guid.NewGuid().ToString();
            // id names an existing folder whose PID the new one takes, which makes it a logical
            // sibling, though the element is appended directly under the root.
            var temp = from p in rootE.Descendants("Folder") where (p.Attribute("ID").Value == id) select p;
            XElement folderEle1 = temp.ToList()[0];
            folderEle.Attribute("ID").Value = ID_new;
            folderEle.Attribute("PID").Value = folderEle1.Attribute("PID").Value;
            folderEle.Attribute("Name").Value = "Folder_New" + ID_new;
            rootE.Add(folderEle);
            Save();
            Refresh();
            return ID_new;
        }

        /// <summary>
        /// 修改ID为id的模版文件夹
        /// </summary>
        /// <param name="fieldName">值字段</param>
        /// <param name="fieldValue">修改后的值</param>
        /// <param name="id">修改的模版文件夹的ID值</param>
        public void Update(string fieldName, string fieldValue, string id)
        {
            var temp = from p in rootE.Descendants("Folder") where (p.Attribute("ID").Value == id) select p;
            XElement folderEle = temp.ToList()[0];
            // fieldName must be an attribute the folder already has, such as Name or Alias; for
            // any other name Attribute returns null and setting Value throws.
            folderEle.Attribute(fieldName).Value = fieldValue;
            Save();
        }

        /// <summary>
        /// 拷贝ID为id的模版文件夹
        /// </summary>
        /// <param name="id">拷贝的ID</param>
        /// <returns>拷贝后的模版文件夹</returns>
        public XElement Copy(string soureId, string id)
        {
            // id is the folder that receives the copy; soureId is the folder being copied.
            var temp = from p in rootE.Descendants("Folder") where (p.Attribute("ID").Value == id) select p;
            XElement folderEleP = temp.ToList()[0];//父节点
            XElement folderEle = Core.Common.CommonFun.DeepCopyXml(rootE.Descendants("Folder").Where(p => p.Attribute("ID").Value == soureId).ToList()[0]);//被拷贝的节点
            // Everything nested under the target folder is removed, so after the call the copy is
            // its only nested folder.
            folderEleP.Descendants("Folder").Remove();
            folderEleP.Descendants("Template").Remove();
            // The copied folder and every folder nested inside it get new IDs; child PIDs follow.
            foreach (XElement f in folderEle.DescendantsAndSelf("Folder"))
            {
                string oldId = f.Attribute("ID").Value;
                string newId = Guid.NewGuid().ToString();
                f.Attribute("ID").Value = newId;
                // DescendantsAndSelf yields parents before children, so a child's PID already
                // holds its parent's new ID when the child is reached; the top folder's own PID is
                // left unchanged.
                foreach (XElement c in f.Elements("Folder"))
                {
                    XAttribute pidAttr = c.Attribute("PID");
                    // Only direct child folders whose PID equals the old ID are relinked; a child
                    // without a PID is skipped.
                    if (pidAttr != null && pidAttr.Value == oldId)
                    {
                        pidAttr.Value = newId;
                    }
                }
            }

            folderEleP.Add(folderEle);
            Save();
            Refresh();
            // After Refresh, this element is detached from the reloaded rootE.
            return folderEle;
        }

        public void Delete(string id)
        {
            var temp = from p in rootE.Descendants("Folder") where (p.Attribute("ID").Value == id) select p;
            XElement folderEle = temp.ToList()[0];
            folderEle.Descendants("Folder").Remove();
            folderEle.Descendants("Template").Remove();
            folderEle.Remove();

            Save();
            Refresh();
        }

        private void Save()
        {
            rootE.Save(path);
        }

        private void Refresh()
        {
            rootE = XElement.Load(path);
        }

        public XElement SearchInNodes(XElement xmlNode, string findStr)
        {
            // Only the node's first attribute in document order is tested; for a folder built by
            // CreateTemplateFolder that attribute is ID.
            int index = xmlNode.Attributes().ToList()[0].Value.IndexOf(findStr);
            if (index != -1)
            {
                // Returns the first descendant Folder whose Name contains findStr and throws if
                // none does; an empty findStr matches at index 0 and returns the first descendant
                // folder.
                var temp = from p in xmlNode.Descendants("Folder") where (p.Attribute("Name").Value.Contains(findStr)) select p;
                return temp.ToList()[0];
            }
            return null;
        }
        #endregion
    }
}
