/*
 * Reads a property-editor XML file into two lookups: named select trees built from XML fragments
 * stored in the root's attributes, and editor settings built from "槽" elements. Load(XElement)
 * replaces Config with a new GcPropEditorConfig and fills both dictionaries. GetEditorCfgItem and
 * GetNodes then read them and return null for unknown keys. GetHelper builds the file path from
 * the program's system data folder and loads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// Lookup tables filled by GcPropEditorConfigHelper.Load, which writes the internal
    /// dictionaries directly.
    /// </summary>
    public class GcPropEditorConfig
    {
        internal Dictionary<string, SelectItem> _selectTrees = new Dictionary<string, SelectItem>();
        internal Dictionary<string, EditorCfgItem> _editorCfgItems = new Dictionary<string, EditorCfgItem>();

        public EditorCfgItem GetEditorCfgItem(string key)
        {
            if (_editorCfgItems.ContainsKey(key))
            {
                return _editorCfgItems[key];
            }
            return null;
        }

        /// <summary>
        /// Returns the live top-level node list, so a caller's changes to it show in later calls.
        /// </summary>
        public IEnumerable<NodeItem> GetNodes(string key)
        {
            if (_selectTrees.ContainsKey(key))
            {
                return _selectTrees[key].Nodes;
            }
            return null;
        }
    }

    public class GcPropEditorConfigHelper : XmlConfigHelper2<GcPropEditorConfig>
    {
        public GcPropEditorConfigHelper()
        {
        }

        /// <summary>A helper for the property editors of a region (such as 广州市).</summary>
        public GcPropEditorConfigHelper(string region)
        {
            Region = region;
        }

        /// <summary>
        /// Set only by the region constructor; Load does not read it.
        /// </summary>
        public string Region { get; private set; }

        public override void Load(System.Xml.Linq.XElement element)
        {
            // A fresh config on each call, so loading again drops the trees and items of the
            // previous load.
            Config = new GcPropEditorConfig();

            // Every root attribute except "版本" holds an XML fragment; attributes are grouped by
            // their name, so the tree key is the attribute name. A value that is not XML throws
            // from XElement.Parse.
            var groups = from p in element.Attributes()
                         where p.Name != "版本"
                         group p by p.Name.LocalName;
            if (groups.Count() > 0)
            {
                foreach (var item in groups)
                {
                    string key = item.Key;
                    var xs = item.Select(p => XElement.Parse(p.Value)).ToList();
                    if (xs.Count() > 0)
                    {
                        Action<IEnumerable<XElement>, List<NodeItem>> addNodesAction = null;
                        // Declared first and assigned afterwards so the lambda can call itself.
                        // Each "树" element becomes a NodeItem from its "名称" and "编码" attributes,
                        // and a missing one throws on .Value. The element's own "树" children
                        // become that node's Nodes, to any depth.
                        addNodesAction = new Action<IEnumerable<XElement>, List<NodeItem>>((es, list) =>
                        {
                            foreach (var e in es)
                            {
                                NodeItem node = new NodeItem();
                                node.Caption = e.Attribute("名称").Value;
                                node.Code = e.Attribute("编码").Value;
                                list.Add(node);
                                addNodesAction(e.Elements("树"), node.Nodes);
                            }
                        });

                        // The tree's caption comes from the first fragment only; nodes from every
                        // fragment in the group go into the one root list.
                        SelectItem selItem = new SelectItem { Name = key, Caption = xs[0].Attribute("名称").Value };
                        foreach (var e in xs)
                        {
                            addNodesAction(e.Elements("树"), selItem.Nodes);
                        }
                        // Indexer assignment, so a repeated key replaces the earlier tree instead
                        // of throwing.
                        Config._selectTrees[key] = selItem;
                    }
                }
            }

            // A root child that is a "槽" with attributes counts as one setting itself; any other
            // root child contributes its own children instead. Of those, only elements with an
            // attribute other than "版本" are kept.
            var cfgEles = from node in element.Elements().SelectMany(p => (p.Name == "槽" && p.Attributes().Any()) ? new[] { p } : p.Elements())
                          where node.Attributes().Any(p=>p.Name!="版本")
                          select node;

            EditorCfgItem cfgItem;
            foreach (var e in cfgEles)
            {
                cfgItem = new EditorCfgItem();
                // Required: an element without "名称" throws here. The other attributes are copied
                // only when present and stay null otherwise.
                cfgItem.Name = e.Attribute("名称").Value;
                XAttribute attrTmp;
                
                if ((attrTmp = e.Attribute("标签")) != null)
                {
                    cfgItem.Caption = attrTmp.Value;
                }
                if ((attrTmp = e.Attribute("编辑类型")) != null)
                {
                    cfgItem.EditType = attrTmp.Value;
                }
                if ((attrTmp = e.Attribute("列表")) != null)
                {
                    cfgItem.List = attrTmp.Value;
                }
                if ((attrTmp = e.Attribute("值")) != null)
                {
                    cfgItem.Value = attrTmp.Value;
                }
                if ((attrTmp = e.Attribute("代码")) != null)
                {
                    cfgItem.Code = attrTmp.Value;
                }
                if ((attrTmp=e.Attribute("提示"))!=null)
                {
                    cfgItem.Hint=attrTmp.Value;
                }
                if ((attrTmp = e.Attribute("筛选")) != null)
                {
                    cfgItem.Filter = attrTmp.Value;
                }
                if ((attrTmp = e.Attribute("公式")) != null)
                {
                    cfgItem.Exp = attrTmp.Value;
                }
                if ((attrTmp = e.Attribute("备注")) != null)
                {
                    cfgItem.Bz = attrTmp.Value;
                }
                // Keyed by name, so a later element with the same name replaces an earlier one.
                Config._editorCfgItems[cfgItem.Name] = cfgItem;
            }
        }

        public static GcPropEditorConfigHelper GetHelper()
        {
            // SystemDataPath joined with a fixed sub-folder and file name, then passed to the path
            // overload of Load.
            string xClassPath = Path.Combine(RaldaZa.QD2013.Utils.ProgramSetup.GetInstance().ContextSettingInfo.SystemDataPath, @"Config\工路文件", "造价分析_属性编辑器配置.xml");
            var def = new GcPropEditorConfigHelper();
            def.Load(xClassPath);
            return def;
        }
    }    
}
