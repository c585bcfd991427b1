/*
 * Loads a tree of actions from an XML config file once, when the static class is first used, and
 * shares it through a static property. ZzSlActionConifg reads every child of Setting/Actions into
 * a ZzslAction, and each ZzslAction builds its own children recursively from its nested elements.
 * Only leaf elements read a Value attribute. If the file is missing, the action list stays empty.
 * GetVisibleActionExts filters by Visible only at the top level, so hidden children still come
 * back inside their visible parents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public static class ZzSlActionUntil
    {
        static ZzSlActionConifg _zzSlActionCfg;

        static ZzSlActionUntil()
        {
            // Runs once, before the first use of the type; the path is PubDefineCs.zlPlace with
            // the file name appended directly, and no separator is added here.
            _zzSlActionCfg = new ZzSlActionConifg(PubDefineCs.zlPlace + "主材设备.config");
        }

        public static ZzSlActionConifg ZzSlActionCfg { get => _zzSlActionCfg; set => _zzSlActionCfg = value; }
    }
    public class ZzSlActionConifg
    {
        /// <summary>
        /// Starts empty so that a missing file makes GetVisibleActionExts return an empty list.
        /// </summary>
        private List<ZzslAction> _actions = new List<ZzslAction>();

        public ZzSlActionConifg(string path)
        {
            if (!System.IO.File.Exists(path))
            {
                return;
            }
            LoadConfig(path);

        }


        private void LoadConfig(string path)
        {
            var doc = XDocument.Load(path);
            // Any child element of Actions becomes an action, whatever its name; a file without
            // Setting or Actions makes Element return null and this line throw.
            _actions=doc.Element("Setting").Element("Actions").Elements().Select(m=>new ZzslAction(m)).ToList();

        }

        public List<ZzslAction> GetVisibleActionExts()
        {
            // Returns a new list, but the action objects in it are shared with the config.
            var exts = _actions.Where(x => x.Visible).Select(x => x).ToList();
            return exts;
        }
    }


    public class ZzslAction
    {
        private string _catption;
        private string _tag;
        private bool _visible;
        private string _value;
        private List<ZzslAction> _zzslActions;

        public ZzslAction(XElement e)
        {
            // Caption is required: if the attribute is absent, .Value on null throws.
            Catption = e.Attribute("Caption").Value;
            if (e.Attribute("Tag")!=null)
            {
                Tag = e.Attribute("Tag").Value;
            }
            else
            {
                Tag = "";
            }
            

            // An element with children is a group whose Value stays null; a leaf gets an empty
            // child list, and its Value is null if the attribute is absent.
            if (e.HasElements)
            {
                ZzslActions = e.Elements().Select(x => new ZzslAction(x)).ToList();
            }
            else
            {
                ZzslActions = new List<ZzslAction>();
                Value = e.Attribute("Value")?.Value;
            }
            if (e.Attribute("Visible") != null)
            {
                // Only the exact text "1" shows the action, so "true" hides it; a missing
                // attribute shows it.
                Visible = e.Attribute("Visible").Value == "1";
            }
            else
            {
                Visible = true;
            }
        }


        public string Catption { get => _catption; set => _catption = value; }
        public string Tag { get => _tag; set => _tag = value; }
        public bool Visible { get => _visible; set => _visible = value; }
        public string Value { get => _value; set => _value = value; }
        public List<ZzslAction> ZzslActions { get => _zzslActions; set => _zzslActions = value; }
    }
}
