/*
 * Applies material-quantity replacements read from an XML data file. Each configured entry finds
 * catalog rows whose model Bh equals its DeBh and whose model Hl equals OldSl, sets Hl to NewSl,
 * recalculates fees and saves. LoadDataFile fills the shared _clHlWjtzCfgItems list, and
 * DoExecWjtz(Element) calls it at the start of each run. A separate WorkflowExecutor is built for
 * every entry from a loader step and two steps, so data is loaded, changed and saved once per
 * entry. The Element value decides whether one project, a whole XmHl set, or each applicable unit
 * in it is changed.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.QDBusiness
{
   public  class ClHlWjtzXm:WjtzXm
    {
        #region 属性=================================================================================
        /// <summary>
        /// Replaced by LoadDataFile on each call; DoExecWjtz processes entries in file order.
        /// </summary>
        private List<ClHlWjtzCfgItem> _clHlWjtzCfgItems;

        public List<ClHlWjtzCfgItem> ClHlWjtzCfgItems
        {
            get { return _clHlWjtzCfgItems; }
            set { _clHlWjtzCfgItems = value; }
        }
        #endregion

        public ClHlWjtzXm()
            : base()
        { 
        
        }

        /// <summary>
        /// The root must be a data element, and every element child must contain Bh, ClBh, OldSl and
        /// NewSl, or NullReferenceException is thrown. XML comments are skipped.
        /// </summary>
        public override void LoadDataFile()
        {
            _clHlWjtzCfgItems = new List<ClHlWjtzCfgItem>();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(this.DataFileName);

            XmlNode dataNode = doc.SelectSingleNode("data");
            XmlNodeList nodeList = dataNode.ChildNodes;
            foreach (XmlNode node in nodeList)
            {
                if (node.NodeType != XmlNodeType.Element)
                    continue;
                ClHlWjtzCfgItem item = new ClHlWjtzCfgItem();
                // The Bh element is stored in ClBh and the ClBh element in DeBh; only DeBh, OldSl
                // and NewSl take part in matching.
                item.ClBh = node.SelectSingleNode("Bh").InnerText;
                item.DeBh = node.SelectSingleNode("ClBh").InnerText;
                item.OldSl = node.SelectSingleNode("OldSl").InnerText.ToDouble();
                item.NewSl = node.SelectSingleNode("NewSl").InnerText.ToDouble();
                _clHlWjtzCfgItems.Add(item);
            }
        }


        public override void DoExecWjtz(Element element)
        {
            this.LoadDataFile();

            // Entries are applied one after another, each with its own load and save, so a later
            // entry sees values an earlier one wrote. Example: entries 1.5 to 2 and 2 to 3 for the
            // same DeBh turn a row with Hl 1.5 into 3.
            _clHlWjtzCfgItems.ForEach(item =>
            {
                double sl = item.NewSl;

                Action<HLItem> funcHlAction = hl =>
                {
                    // Hl is compared as a double with ==, so only rows whose value converts
                    // exactly to OldSl change; with OldSl 1.5, Hl 1.5 becomes NewSl but 1.50001 is
                    // left alone.
                    hl.CatalogTable.Data.FindAll(x => x.Model.Bh == item.DeBh && x.Model.Hl.ToDouble() == item.OldSl)
                        .ForEach(x => x.Model.Hl = sl.ToDecimal());                                  
                };

                Action<XmItem> funcXmAction = xm =>
                {
                    // Fees are recalculated before the save so the stored totals reflect the new
                    // Hl values.
                    xm.Calc.RecalcFy(ref xm);
                    ////保存入库
                    PrjBll.SaveXmData(xm);                    
                };


                IMemento memento = this.GetMainWindowMemento();

                // A new workflow is built per entry; Element values other than XmHl, DanWei,
                // DanWeiGroup and Xm add no steps, so nothing else happens for that entry.
                var workflow = new WorkflowExecutor();
                // XmHl scope changes the whole loaded set in step1; step2 then recalculates and
                // saves its project, saves the set, records the undo step and recalculates main
                // market values.
                if (element == Element.XmHl)
                {                   
                    // 更新单位----------------------------------------------------
                    var step1 = new MyStep<XmHlItem>();
                    step1.Execute += (workStep, hl) =>
                    {
                        funcHlAction(hl);
                        return WorkflowExecutor.Next;
                    };

                    var step2 = new MyStep<XmHlItem>();
                    step2.Execute += (workStep, hl) =>
                    {
                        funcXmAction(hl.XmItem);
                        HlBll.SaveXmHlData(hl);

                        UpdateExcutor(memento, "材料换算调整");                        
                        XmHlItem.ReCalcMainCxMarket(hl.XmItem);
                        return WorkflowExecutor.End;
                    };
                    
                    var loader = new LoaderWrapperStep<XmHlItem>(() => HlBll.LoadXmHlData2(HlType.JhHl));
                    workflow.AddStep(loader + step1 + step2);
                    var dispose = new DisposeStep<XmHlItem>();
                    workflow.TryDo(dispose);
                    workflow.ExecuteFuncInExec(loader);
                    
                }
                else if (element == Element.DanWei || element == Element.DanWeiGroup)
                {
                    var step1 = new MyStep<XmHlItem>();
                    step1.Execute += (workStep, hl) =>
                    {
                        // Only units whose LeanXmHl accepts project data are changed, and each
                        // gets the Hl change plus its own fee recalculation and save.
                        hl.ExecWithErrorMsg(x => x.LeanXmHl.IsApplyPrjData(), x =>
                        {
                            funcHlAction(x);
                            funcXmAction(x.XmItem);
                        });
                        return WorkflowExecutor.Next;
                    };

                    var step2 = new MyStep<XmHlItem>();
                    step2.Execute += (workStep, hl) =>
                    {
                        HlBll.SaveXmHlData(hl);
                        this.UpdateExcutor(memento, "材料换算调整");                        
                        XmHlItem.ReCalcMainCxMarket(hl.XmItem);
                        return WorkflowExecutor.End;
                    };
                                        
                    var loader = new LoaderWrapperStep<XmHlItem>(() => HlBll.LoadXmHlData2(HlType.JhHl));
                    workflow.AddStep(loader + step1 + step2);

                    var dispose = new DisposeStep<XmHlItem>();
                    workflow.TryDo(dispose);
                    workflow.ExecuteFuncInExec(loader);                    
                }
                else if (element == Element.Xm)
                {
                    // Xm scope edits the loaded project directly with the same filter as
                    // funcHlAction and saves the project, without loading or saving any XmHl set.
                    var step1 = new NewXmStep<XmItem>();
                    step1.Execute += (workStep, xm) =>
                    {
                        xm.CatalogTable.Data.FindAll(x => x.Model.Bh == item.DeBh && x.Model.Hl.ToDouble() == item.OldSl)
                            .ForEach(x => x.Model.Hl = sl.ToDecimal());
                        funcXmAction(xm);
                        return WorkflowExecutor.Next;
                    };

                    var step2 = new NewXmStep<XmItem>();
                    step2.Execute += (stepItem, xm) =>
                    {
                        this.UpdateExcutor(memento, "材料换算调整");                        
                        XmHlItem.ReCalcMainCxMarket(xm);
                        return WorkflowExecutor.End;
                    };
                                        
                    var loader = new LoaderWrapperStep<XmItem>(PrjBll.LoadXmData);
                    workflow.AddStep(loader + step1 + step2);

                    var dispose = new DisposeStep<XmItem>();
                    workflow.TryDo(dispose);

                    workflow.ExecuteFuncInExec(loader);
                }

            });
        }

     
       /// <summary>
       /// The parameterless entry does nothing; the Element overload does the work.
       /// </summary>
       public override void DoExecWjtz()
        {
       }

    }

   /// <summary>
   /// One replacement entry: rows whose model Bh equals DeBh and whose Hl equals OldSl get NewSl.
   /// </summary>
   public class ClHlWjtzCfgItem
   {
       private string _deBh;
       private string _clBh;
       private double _oldSl;
       private double _newSl;

       public string DeBh
       {
           get { return _deBh; }
           set { _deBh = value; }
       }

       public string ClBh
       {
           get { return _clBh; }
           set { _clBh = value; }
       }

       public double OldSl
       {
           get { return _oldSl; }
           set { _oldSl = value; }
       }

       public double NewSl
       {
           get { return _newSl; }
           set { _newSl = value; }
       }
    }



}
