/*
 * Turns two XML configuration files into lists of rule objects. CsXmTzAssistHelper can parse a
 * rule file: it reads the root Version and every Node under MapItemExzRules and
 * LinkProjectExzRules into Derived_WjtzXm.CsXmWjtzXmCfgItem entries. It can instead wrap a
 * CsXmTzAssistParam with an empty rule list and a list of chosen Fxgc. ZjcsItemBandConfigHelper
 * reads a fixed-name XML file from the application folder on first use and caches
 * ZjcsItemBandConfigItem entries and the Jjgd names that need fixing. Each of its public methods
 * calls Load first and then compares the cache with a document's free-setting Jjgd items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;
using System.Xml.XPath;
using RaldaZa.QD2013.Model.工具类;

namespace RaldaZa.QD2013.QDBusiness.文件调整
{
    /// <summary>
    /// 文件项目调整配置加载辅助类
    /// </summary>
    public class CsXmTzAssistHelper
    {
        readonly string _assistFile;
        /// <summary>
        /// Parsed from the root Version attribute with int.Parse, so a missing attribute or a
        /// non-integer value makes the constructor throw; it stays 0 when the object is built from
        /// a CsXmTzAssistParam.
        /// </summary>
        public readonly int Version;
        /// <summary>
        /// Holds the map-item rules followed by the link-project rules, each in file order; the
        /// param constructor starts it empty.
        /// </summary>
        public List<Derived_WjtzXm.CsXmWjtzXmCfgItem> Configs { get; set; }
        
        private CsXmTzAssistHelper() { }

        public CsXmTzAssistHelper(string fileName)
        {
            _assistFile = fileName;
            
            // The whole file is read at once; a missing MapItemExzRules or LinkProjectExzRules
            // section under the root makes Element return null, and the queries below then throw.
            var xdoc = XDocument.Load(_assistFile);
            Version = int.Parse(xdoc.Root.Attribute("Version").Value);

            Func<XElement, Derived_WjtzXm.CsXmWjtzXmCfgItem> nodeParser = x =>
            {
                ReadAttValue(x, out var bh, out var mc, out var fl, out var jss, out var bl, out var zy, out var xmlb, out var wqzs, out var bzhgl, out var jzmj, out var jsjs, out var fbgl, out var ignoreSj, out var ljjz);
                Derived_WjtzXm.CsXmWjtzXmCfgItem o = new Derived_WjtzXm.CsXmWjtzXmCfgItem { BH = bh, MC = mc, FL = fl, JSS = jss, BL = bl, ZY = zy, XMLB = xmlb, WQZS = wqzs, BZHGL = bzhgl, JZMJ = jzmj, JSJS = jsjs, FBGL = fbgl, IgnoreSj = ignoreSj, LJJZ = ljjz };
                return o;
            };

            // No Node is parsed here; nodeParser runs only when ToList below enumerates the
            // queries.
            var nodes1 = from x in xdoc.Root.Element("MapItemExzRules").Elements("Node")
                         select nodeParser(x);

            var nodes2 = from x in xdoc.Root.Element("LinkProjectExzRules").Elements("Node")
                         select nodeParser(x);

            // Duplicates are kept: a rule listed in both sections appears twice, with the map-item
            // copy first.
            Configs = nodes1.Concat(nodes2).ToList();
        }

        /// <summary>
        /// Each string output is the attribute value, or null when the attribute is absent, so a
        /// missing attribute can be told from an empty one.
        /// </summary>
        void ReadAttValue(XElement x, out string bh, out string mc, out string fl, out string jss, out string bl, out string zy, out string xmlb, out string wqzs, out string bzhgl, out string jzmj, out string jsjs, out string fbgl, out bool ignoresj, out string ljjz)
        {
            var attB_bh = x.Attribute("BH");
            bh = attB_bh == null ? null : attB_bh.Value;

            var attB_mc = x.Attribute("MC");
            mc = attB_mc == null ? null : attB_mc.Value;

            var attB_fl = x.Attribute("FL");
            fl = attB_fl == null ? null : attB_fl.Value;

            var attB_jss = x.Attribute("JSS");
            jss = attB_jss == null ? null : attB_jss.Value;

            var attB_bl = x.Attribute("BL");
            bl = attB_bl == null ? null : attB_bl.Value;

            var attB_zy = x.Attribute("ZY");
            zy = attB_zy == null ? null : attB_zy.Value;

            var attB_xmlb = x.Attribute("XMLB");
            xmlb = attB_xmlb == null ? null : attB_xmlb.Value;

            var attB_wqzs = x.Attribute("WQZS");
            wqzs = attB_wqzs == null ? null : attB_wqzs.Value;

            var attB_bzhgl = x.Attribute("BZHGL");
            bzhgl = attB_bzhgl == null ? null : attB_bzhgl.Value;

            var attB_jzmj = x.Attribute("JZMJ");
            jzmj = attB_jzmj == null ? null : attB_jzmj.Value;

            var attB_jsjs = x.Attribute("JSJS");
            jsjs = attB_jsjs == null ? null : attB_jsjs.Value;

            var attB_fbgl = x.Attribute("FBGL");
            fbgl = attB_fbgl == null ? null : attB_fbgl.Value;

            var attB_ignoreSj = x.Attribute("IgnoreSj");
            // Only the exact text "1" gives true; "true", "0" or a missing IgnoreSj all give
            // false.
            ignoresj = attB_ignoreSj != null && attB_ignoreSj.Value == "1" ? true : false;
            // The LJJZ value is held in the variable named attB_lldm.
            var attB_lldm = x.Attribute("LJJZ");
            ljjz = attB_lldm == null ? null : attB_lldm.Value;
        }

        /// <summary>
        /// An adjustment helper for a calculation (ZjcsAdjustHelper): no rule file is read; Configs starts empty.
        /// </summary>
        public CsXmTzAssistHelper(CsXmTzAssistParam param)
        {
            Param = param;
            Configs = new List<Derived_WjtzXm.CsXmWjtzXmCfgItem>();
        }

        public CsXmTzAssistParam Param { get; private set; }

        /// <summary>
        /// The sub-part works chosen for the adjustment.
        /// </summary>
        public List<Fxgc> SelectedFxgcs { get; } = new List<Fxgc>();

        /// <summary>
        /// The rate adjustments of the measure items by the standard they derive from.
        /// </summary>
        public CsJgItem CsJgItem { get; } = new CsJgItem();

        /// <summary>
        /// Hands each chosen sub-part work to the action.
        /// </summary>
        public void ForEachSelectedFxgcs(Action<Fxgc> action)
        {
            // Iterates over a copy, so the action may add to or remove from SelectedFxgcs without
            // an enumeration error; items added during the walk are not visited.
            foreach (var fxgc in SelectedFxgcs.ToList())
                action(fxgc);
        }
    }

    /// <summary>
    /// Caches band rules read from a fixed XML file and answers, for each document, which of its
    /// Jjgd items are in the fix list; the cache is filled lazily through Load.
    /// </summary>
    public class ZjcsItemBandConfigHelper
    {
        private List<ZjcsItemBandConfigItem> ZjcsItemBandConfigurations { get; set; }
        

        private List<string> JjgdItemList { get; set; }

        /// <summary>
        /// Set only after Load completes, so a load that throws is tried again on the next call.
        /// </summary>
        bool _loaded = false;


        public ZjcsItemBandConfigHelper()
        {
            ZjcsItemBandConfigurations = new List<ZjcsItemBandConfigItem>();
            JjgdItemList = new List<string>();
        }

        /// <summary>
        /// True when at least one Jjgd item of the document's free setting has an IndexName in the
        /// fix list; an empty Jjgd list gives false.
        /// </summary>
        public bool NeedFix(Document document)
        {
            Load();

            List<JjgdItem> jjgdItems=document.FetchFreeSetting().Jjgd;

            if(jjgdItems.Where(x=>JjgdItemList.Contains(x.IndexName)).FirstOrDefault()==null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the first entry whose JjgdItem equals the name, or null; direct A_Exz_Jjgd nodes
        /// are placed first, so they win over node_map entries of the same name.
        /// </summary>
        public ZjcsItemBandConfigItem GetBandConfig(string jjgdName)
        {
            Load();

            var result= ZjcsItemBandConfigurations.Where(x => x.JjgdItem == jjgdName).FirstOrDefault();

            return result;
        }

        /// <summary>
        /// Returns IndexNames in the order of the document's Jjgd list; a name listed twice in the
        /// document is returned twice.
        /// </summary>
        public List<string> GetFixList(Document doc)
        {
            Load();
           
            var jjgd_result= doc.FetchFreeSetting().Jjgd.Where(x => JjgdItemList.Contains(x.IndexName)).Select(x=>x.IndexName).ToList();

            return jjgd_result;
        }
        private void Load()
        {
            if (_loaded) return;

            // The file is looked up under the application location, not the working directory; a
            // missing file throws and leaves the cache unloaded.
            XDocument xdoc = XDocument.Load(System.IO.Path.Combine(QD2013.QDApplication.ApplicationLocation, "三明市造价系统补丁配置文件.xml"));

            var jjgd_exz_nodes = from x in xdoc.Root.XPathSelectElements("A_DataService/A_Exz_Jjgd/node")
                                 select x;

            var jjgd_bands_nodes = from x in xdoc.Root.XPathSelectElements("A_DataService/A_Exz_Jjgd/node_map/node")
                                   select x;

            
            // All five attributes are required: a missing one makes Value throw on null.
            Func<XElement, ZjcsItemBandConfigItem> parser = 
                x =>
                {
                    ZjcsItemBandConfigItem item = new ZjcsItemBandConfigItem();
                    item.JjgdItem = x.Attribute("name").Value;
                    item.NewFyName = x.Attribute("new_name").Value;
                    item.NewFyJss = x.Attribute("new_jss").Value;
                    item.NewFyFbJss = x.Attribute("new_fbjss").Value;
                    item.ParentFyBl = x.Attribute("ratio").Value;
                    return item;
                };

            // Copies a linked entry onto an item: the same ratio goes to both LinkCsFyBl and
            // ParentFyBl, and the child's new_* values replace those taken from the parent.
            Action<ZjcsItemBandConfigItem, string, string, string, string, string> childrenSetter =
                delegate(ZjcsItemBandConfigItem parent, string name, string ratio, string newName, string newJss, string newFbjss)
                {
                    parent.LinkCsFyBl = ratio;
                    parent.LinkCsFyName = name;
                    parent.ParentFyBl = ratio;
                    parent.NewFyName = newName;
                    parent.NewFyJss = newJss;
                    parent.NewFyFbJss = newFbjss;
                };

            var item_results = from x in jjgd_bands_nodes
                               select x;

            foreach (var result_node in item_results)
            {
                // The parent of a matched node is its node_map element, so name and the new_*
                // values come from node_map's own attributes.
                XElement parentNode = result_node.Parent;

                ZjcsItemBandConfigItem item = new ZjcsItemBandConfigItem();

                item.JjgdItem = parentNode.Attribute("name").Value;
                item.NewFyName = parentNode.Attribute("new_name").Value;
                item.NewFyJss = parentNode.Attribute("new_jss").Value;
                item.NewFyFbJss = parentNode.Attribute("new_fbjss").Value;

                // A node that has its own name is used as the link; otherwise only its first child
                // element is used, and a node with no children leaves the ratio and the link name
                // null.
                if (result_node.Attribute("name") != null)
                {
                    childrenSetter(item, result_node.Attribute("name").Value, result_node.Attribute("ratio").Value, result_node.Attribute("new_name").Value, result_node.Attribute("new_jss").Value, result_node.Attribute("new_fbjss").Value);
                }
                else
                {
                    IEnumerable<XElement> links = result_node.Elements();
                    foreach (XElement y in links)
                    {
                        childrenSetter(item, y.Attribute("name").Value, y.Attribute("ratio").Value, y.Attribute("new_name").Value, y.Attribute("new_jss").Value, y.Attribute("new_fbjss").Value);
                        break;//first item set
                    }
                }

                ZjcsItemBandConfigurations.Add(item);
            }

            // Prepends the direct nodes; this order decides which entry GetBandConfig returns.
            ZjcsItemBandConfigurations = jjgd_exz_nodes.Select(parser).Concat(ZjcsItemBandConfigurations).ToList();

            // A name enters the list when at least two entries share it with a null or empty
            // ParentFyBl, and every entry of that name adds it again, whatever its ratio. Example:
            // A (ratio ""), A (no ratio) and A (ratio "0.5") give a count of 2, so "A" is added
            // three times; a single A with ratio "" is not added.
            JjgdItemList = ZjcsItemBandConfigurations.Where(a => ZjcsItemBandConfigurations.Where(x => x.JjgdItem == a.JjgdItem && (x.ParentFyBl == null || x.ParentFyBl == "")).Count() > 1).Select(a => a.JjgdItem).ToList();

            _loaded = true;
        }
    }

    public class ZjcsItemBandConfigItem
    {
        string _jjgd_item;

        public string JjgdItem { get { return _jjgd_item; } set { _jjgd_item = value; } }

        string _linkcs_fy_name;

        public string LinkCsFyName
        {
            get { return _linkcs_fy_name; }
            set { _linkcs_fy_name = value; }
        }

        string _linkcs_fy_bl;

        public string LinkCsFyBl { get { return _linkcs_fy_bl; } set { _linkcs_fy_bl = value; } }

        string _newfy_name;

        /// <summary>
        /// 修改后的名称
        /// </summary>
        public string NewFyName { get { return _newfy_name; } set { _newfy_name = value; } }

        string _newfy_jss;

        /// <summary>
        /// 修改后的金额式
        /// </summary>
        public string NewFyJss { get { return _newfy_jss; } set { _newfy_jss = value; } }

        string _newfybj_jss;

        /// <summary>
        /// 修改后的表价金额式(广西定制)
        /// </summary>
        public string NewFyFbJss { get { return _newfybj_jss; } set { _newfybj_jss = value; } }

        string _parentfy_bl;

        /// <summary>
        /// A null or empty value makes the entry count toward the fix-list test in
        /// ZjcsItemBandConfigHelper.Load.
        /// </summary>
        public string ParentFyBl { get { return _parentfy_bl; } set { _parentfy_bl = value; } }
    }
}
