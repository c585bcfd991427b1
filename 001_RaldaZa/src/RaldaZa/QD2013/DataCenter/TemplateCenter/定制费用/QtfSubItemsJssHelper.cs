/*
 * Collects formula entries from every .rcj2 template in two jgmx folders and answers which formula
 * belongs to a template id and rate. On first access QtfSubItemExts scans both folders once,
 * LoadFromFile appends one QtfSubItemExt per formula found in the groups of the lcqd sheet, and
 * GetJss searches that list. Each record's MbId joins the table's bh and tfbl names with an
 * underscore. An error inside a file silently stops reading that file.
 */
namespace RaldaZa.QD2013.DataCenter.TemplateCenter.定制费用
{
    #region

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using RaldaZa.QD2013.Common.Utility;

    #endregion

    public class QtfSubItemsJssHelper
    {
        /// <summary>
        /// Public and shared by all callers. The list is filled in folder order, RaldaZaQingdanPath
        /// files first, and GetJss takes the first match, so earlier records win for the same MbId
        /// and Bl.
        /// </summary>
        public static List<QtfSubItemExt> _QtfSubItemExts;

        private static bool load = false;
        public static List<QtfSubItemExt> QtfSubItemExts
        {
            get
            {
                // load is set even when scanning throws, so an error ends loading for the life of
                // the process and keeps whatever was added so far.
                if (!load)
                {
                    _QtfSubItemExts = new List<QtfSubItemExt>();
                    try
                    {
                        // RaldaZaQingdanPath is joined without a separator, so it must end with
                        // one; LcqdXmlPath is given a leading backslash instead.
                        if (Directory.Exists(ClientManager.RaldaZaQingdanPath + "jgmx\\"))
                        {
                            string[] files = Directory.GetFiles(ClientManager.RaldaZaQingdanPath + "jgmx\\");
                            foreach (string s in files)
                            {
                                LoadFromFile(s);
                            }
                        }
                        if (Directory.Exists(ClientManager.LcqdXmlPath + "\\jgmx\\"))
                        {
                            string[] files = Directory.GetFiles(ClientManager.LcqdXmlPath + "\\jgmx\\");
                            foreach (string s in files)
                            {
                                LoadFromFile(s);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    load = true;
                }
                return _QtfSubItemExts;
            }
        }

        private static void LoadFromFile(string s)
        {
            try
            {
                // A substring test, not an extension test: "a.rcj2.bak" is read too, while "a.txt"
                // is skipped.
                if (!s.Contains(".rcj2"))
                {
                    return;
                }
                var doc = DocumentProvider.LoadFromFile(s);
                var root = doc.DocumentElement;
                // Selects the groups of the lcqd sheet except the first; the first child of each
                // group child is treated as its head.
                var nodeList =
                    root.SelectNodes(
                        "//sheet[@name='lcqd']/group[position() > 1]");
                foreach (XmlNode node in nodeList)
                {
                    foreach (XmlNode tableNode in node.ChildNodes)
                    {
                        var headNode = tableNode.FirstChild;
                        var bhNode = headNode.SelectSingleNode("./bh");
                        // Only table and variancetable children yield records; other children are
                        // passed over.
                        if (tableNode.LocalName == "table")
                        {
                            var jssNodeList = tableNode.SelectNodes("./item/jss");
                            string jss = null;
                            var blNode = headNode.SelectSingleNode("./tfbl");
                            // Plain tables need non-blank name attributes on both bh and tfbl, so
                            // the null checks and defaultValue fallbacks below always take the
                            // name. For example, names "A" and "5" give MbId "A_5".
                            if (bhNode != null && bhNode.Attributes["name"] != null && bhNode.Attributes["name"].Value != null
                                && bhNode.Attributes["name"].Value.Trim() != ""
                                && blNode != null && blNode.Attributes["name"] != null && blNode.Attributes["name"].Value != null
                                && blNode.Attributes["name"].Value.Trim() != "")
                            {
                                string bhName = bhNode.Attributes["name"] != null
                                                    ? bhNode.Attributes["name"].Value
                                                    : null;
                                string blName = blNode.Attributes["name"] != null
                                                    ? blNode.Attributes["name"].Value
                                                    : null;
                                // jss carries over between passes: a jss node with a blank value
                                // reuses the last non-blank one, and before any non-blank value it
                                // is null.
                                for (int j = 0; j < jssNodeList.Count; j++)
                                {
                                    var jssNode = jssNodeList[j];
                                    if (jssNode == null)
                                    {
                                        continue;
                                    }
                                    if (jssNode.Attributes["value"] != null
                                        && jssNode.Attributes["value"].Value != null
                                        && jssNode.Attributes["value"].Value.Trim() != "")
                                    {
                                        jss = jssNode.Attributes["value"].Value;
                                    }
                                    var bhNode2 =
                                        jssNode.SelectSingleNode("./bh/@value");
                                    var blNode2 =
                                        jssNode.SelectSingleNode("./bl/@value");
                                    string mbid = String.Format("{0}_{1}", bhName ?? bhNode.Attributes["defaultValue"].Value, 
                                        blName ?? blNode.Attributes["defaultValue"].Value);
                                    // Bl comes from the jss node's bl/@value, else from tfbl's
                                    // defaultValue, else it is null.
                                    string bl = blNode2 != null && blNode2.Value != null
                                                    ? blNode2.Value
                                                    : (blNode.Attributes["defaultValue"] != null && blNode.Attributes["defaultValue"].Value != null ? blNode.Attributes["defaultValue"].Value
                                                    : null);
                                    // A jss node without an mc attribute makes this throw; the
                                    // catch at the end of the method then drops the rest of this
                                    // file and keeps the records already added.
                                    _QtfSubItemExts.Add(new QtfSubItemExt
                                    {
                                        MbId = mbid,
                                        Mc = jssNode.Attributes["mc"].Value,
                                        Bl = bl,

                                        Jss = jss,

                                    });
                                }
                            }
                        }
                        else if (tableNode.LocalName == "variancetable")
                        {
                            // Variance tables need only a non-blank bh name. tfbl must still
                            // exist, and when it has no name attribute its defaultValue supplies
                            // that part of the MbId.
                            var blNode = headNode.SelectSingleNode("./tfbl");
                            if (bhNode != null && bhNode.Attributes["name"] != null
                                && bhNode.Attributes["name"].Value != null && bhNode.Attributes["name"].Value.Trim() != "")
                            {
                                string bhName = bhNode.Attributes["name"] != null
                                                    ? bhNode.Attributes["name"].Value
                                                    : null;
                                string blName = blNode.Attributes["name"] != null
                                                    ? blNode.Attributes["name"].Value
                                                    : null;

                                var itemNodeList =
                                tableNode.SelectNodes("./item");
                                for (int j = 0; j < itemNodeList.Count; j++)
                                {
                                    var itemNode = itemNodeList[j];
                                    if (itemNode == null)
                                    {
                                        continue;
                                    }
                                    var jssNodeList = itemNode.SelectNodes("./bl/*/jss");
                                    // The rate comes from the attrvalue whose field is first;
                                    // items without one are skipped.
                                    var attrValueNode = itemNode.SelectSingleNode("./attrvalues/attrvalue[@field='first']");
                                    if (attrValueNode == null)
                                    {
                                        continue;
                                    }
                                    var value = attrValueNode.Attributes["value"].Value;
                                    // One record is added per jss under any bl child, and all of
                                    // them share the item's title and rate; "无" is stored as "0".
                                    for (int k = 0; k < jssNodeList.Count; k++)
                                    {
                                        var bl = value == "无" ? "0" : value;
                                        var mbid = String.Format("{0}_{1}",  bhName ?? bhNode.Attributes["defaultValue"].Value,
                                        blName ?? blNode.Attributes["defaultValue"].Value);
                                        _QtfSubItemExts.Add(new QtfSubItemExt
                                        {
                                            MbId = mbid,
                                            Mc = itemNode.Attributes["title"].Value,
                                            Bl = bl,

                                            Jss = jssNodeList[k].Attributes["value"].Value,

                                        });
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Reading QtfSubItemExts triggers the one-time load. Both keys are compared by exact
        /// string equality, so "5" and "5.0" differ, and null is returned when nothing matches.
        /// </summary>
        public static string GetJss(string mbid, string bl)
        {
            return
                QtfSubItemsJssHelper.QtfSubItemExts.Where(subItem => subItem.MbId == mbid && subItem.Bl == bl).
                    Select(subItem => subItem.Jss)
                    .
                    FirstOrDefault();
        }
    }

    /// <summary>
    /// A plain record of one formula: template id, entry title, rate and formula text, all stored
    /// as strings.
    /// </summary>
    public class QtfSubItemExt
    {
        private string mc;
        private string bl;
        private string mbId;
        private string jss;

        public string Mc
        {
            get { return this.mc; }
            set { this.mc = value; }
        }

        public string Bl
        {
            get { return this.bl; }
            set { this.bl = value; }
        }

        public string MbId
        {
            get { return this.mbId; }
            set { this.mbId = value; }
        }

        public string Jss
        {
            get { return this.jss; }
            set { this.jss = value; }
        }
    }
}
