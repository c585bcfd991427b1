/*
 * Reads cancel-adjustment entries from an XML data file and rewrites the matching catalog rows for
 * the chosen project scope. For each matching row it copies the child entry's Bz and NewHl onto
 * the row's model, then changes the row's DeBz and DeYhl according to the entry's Opr. It then
 * flags the row and recalculates fees. LoadDataFile fills the shared _cancelDeWjtzCfgItems list,
 * and DoExecWjtz(Element) calls it first on every run. Element.Xm handles one project directly,
 * while DanWei and DanWeiGroup run the same per-project action on each accepted unit; both paths
 * record an undo memento.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.Framework.Extension;


namespace RaldaZa.QD2013.QDBusiness
{
    //定额折算+调整主材含量的微调屏蔽工程
    public class CancelDeWjtzXm : WjtzXm
    {
        #region 属性=================================================================================
        /// <summary>
        /// Filled only by LoadDataFile, which replaces it with a new list each time; entries keep
        /// file order, which is the order DoExecWjtz applies them in.
        /// </summary>
        private List<CancelDeWjtzCfgItem> _cancelDeWjtzCfgItems;

        public List<CancelDeWjtzCfgItem> CancelDeWjtzCfgItems
        {
            get { return _cancelDeWjtzCfgItems; }
            set { _cancelDeWjtzCfgItems = value; }
        }
        #endregion

        public CancelDeWjtzXm()
            : base()
        { }

        /// <summary>
        /// The root must be a data element. Every element child of it is read as an item and must
        /// contain Bh and Opr; a missing element throws NullReferenceException. Non-element
        /// children such as XML comments are skipped.
        /// </summary>
        public override void LoadDataFile()
        {
            _cancelDeWjtzCfgItems = new List<CancelDeWjtzCfgItem>();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(this.DataFileName);

            XmlNode dataNode = doc.SelectSingleNode("data");
            XmlNodeList nodeList = dataNode.ChildNodes;
            foreach (XmlNode node in nodeList)
            {
                if (node.NodeType != XmlNodeType.Element)
                    continue;
                CancelDeWjtzCfgItem item = new CancelDeWjtzCfgItem();                
                item.Bh = node.SelectSingleNode("Bh").InnerText;
                // ChildItem is optional; items without it are still listed, but DoExecWjtz skips
                // them because it needs a child to supply Bz, NewHl and Yhl.
                XmlNode childNode = node.SelectSingleNode("ChildItem");
                if (childNode != null)
                    item.ChildCancleDe = new CancelDeWjtzCfgItem() 
                    {
                        Yhl = childNode.SelectSingleNode("Yhl").InnerText,
                        NewHl = childNode.SelectSingleNode("NewHl").InnerText,
                        Bz = childNode.SelectSingleNode("Bz").InnerText 
                    };
                _cancelDeWjtzCfgItems.Add(item);
                // Opr is set after the item is added; the list holds the same object, so the
                // stored entry still receives it.
                item.Opr = node.SelectSingleNode("Opr").InnerText;
            }
        }

        public override void DoExecWjtz(Element element)
        {
            // Reloading here means edits to the data file take effect on the next run without
            // recreating this object.
            this.LoadDataFile();

            Action<XmItem> funcXmAction = delegate(XmItem xm)
            {
                foreach (var item in _cancelDeWjtzCfgItems)
                {
                    var child = item.ChildCancleDe;

                    // Only entries with both a child and a non-blank Bh act; a row matches when
                    // its model's Bh equals the entry's Bh or the child's Bh, and rows with no
                    // model are skipped.
                    if (child != null && item.Bh.IsNotNullOrStrEmptyOrWhiteSpace())
                        xm.CatalogTable.Data.FindAll(x =>
                            x.Model != null && (x.Model.Bh == item.Bh || x.Model.Bh == child.Bh)
                        ).ForEach(catalog =>
                        {
                            catalog.Model.Bz = child.Bz;
                            catalog.Model.Hl = child.NewHl.ToDecimal();
                            // 更新bz,yhl在父节点，点节点修改，hl,p新值，选择项
                            switch (item.Opr)
                            {
                                // Update changes DeBz only on a row that is its own model (row Bh
                                // equals model Bh) and whose DeBz differs; otherwise the row named
                                // by the entry's Bh takes DeYhl from the child's Yhl. Opr is
                                // matched case-sensitively, and any other value only gets the Bz,
                                // Hl and Jhgc changes.
                                case "Update":
                                    if (catalog.Bh == catalog.Model.Bh && catalog.DeBz != child.Bz)
                                    {
                                        catalog.DeBz = child.Bz;
                                    }
                                    else if (catalog.Bh == item.Bh)
                                    {
                                        catalog.DeYhl = child.Yhl.ToDecimal();
                                    }
                                    break;
                                // Example: with Opr Add, the row whose own Bh equals the entry's
                                // Bh gets both DeBz and DeYhl, while a different row that is its
                                // own model gets only DeBz.
                                case "Add":
                                    if (catalog.Bh == item.Bh)
                                    {
                                        catalog.DeBz = child.Bz;
                                        catalog.DeYhl = child.Yhl.ToDecimal();
                                    }
                                    else if (catalog.Bh == catalog.Model.Bh)
                                        catalog.DeBz = child.Bz;
                                    break;
                                // Del clears DeBz on the entry's own row but gives a row that is
                                // its own model the child's Bz.
                                case "Del":
                                    if (catalog.Bh == item.Bh)
                                        catalog.DeBz = "";
                                    else if (catalog.Bh == catalog.Model.Bh)
                                        catalog.DeBz = child.Bz;
                                    break;
                                default:
                                    break;

                            }
                            catalog.Model.Hl = child.NewHl.ToDecimal();
                            catalog.Jhgc = true;
                            // Fees are recalculated once per matched row, after Jhgc is set, so
                            // each recalculation sees every change made to rows so far.
                            xm.Calc.RecalcFy(ref xm);
                        });

                }

                //保存入库
                PrjBll.SaveXmData(xm);                
            };

            // A unit is acted on only when the base class accepts its MainCxItem.
            Func<HLItem, bool> operateApply = x =>
            {
                return base.IsOpeartePrjData(x.MainCxItem);
            };
            
            IMemento memento = this.GetMainWindowMemento();

            // Element.Xm works on the single project loaded by PrjBll; Element values other than
            // Xm, DanWei and DanWeiGroup only reload the config.
            if (element == Element.Xm)
            {                
                var xm = PrjBll.LoadXmData();
                funcXmAction(xm);
                memento.ProcessMemento(new TreeMemento(){ MainWindowMemento = memento, NodeObjDescript = "清除定额折算" });
            }
            else if (element == Element.DanWei || element == Element.DanWeiGroup)
            {
                var hl = PrjBll.LoadXmHlData();
                // Each unit that passes operateApply runs the full per-project action, which saves
                // its own project; the unit set is then saved once after all of them.
                hl.ExecWithErrorMsg(x => operateApply(x), x => funcXmAction(x.XmItem));
                HlBll.SaveXmHlData(hl);
                memento.ProcessMemento(new TreeMemento() { MainWindowMemento = memento, NodeObjDescript = "清除定额折算" });
            }
            

        }

        /// <summary>
        /// The parameterless entry does nothing; adjustments run only through the Element overload.
        /// </summary>
        public override void DoExecWjtz()
        {
        }
    }

    /// <summary>
    /// Config entry read by LoadDataFile: a top-level entry carries Bh and Opr, and its
    /// ChildCancleDe carries Yhl, NewHl and Bz as text, which are converted with ToDecimal when
    /// applied.
    /// </summary>
    public class CancelDeWjtzCfgItem
    {
        private string _bh;
        private string _bz;
        private string _mc;
        private string _op;
        private string _yhl;
        private string _newHl;
        private CancelDeWjtzCfgItem _childCancleWj;

        public string Bh
        {
            get { return _bh; }
            set { _bh = value; }
        }

        public string Bz
        {
            get { return _bz; }
            set { _bz = value; }
        }

        public string Mc
        {
            get { return _mc; }
            set { _mc = value; }
        }

        public string Opr
        {
            get { return _op; }
            set { _op = value; }
        }

        public string Yhl
        {
            get { return _yhl; }
            set { _yhl = value; }
        }

        public string NewHl
        {
            get { return _newHl; }
            set { _newHl = value; }
        }

        public CancelDeWjtzCfgItem ChildCancleDe
        {
            get { return _childCancleWj; }
            set { _childCancleWj = value; }
        }


    }
}
