/*
 * Replaces the sdfs value on HLItem entries across a budget using a list of old-to-new ZZSL pairs,
 * and rebuilds the adjustment workbook that goes with it. LoadDataFile finds the adjustment table
 * config and rebuilds the inherited Workbook bytes on that table's layout. DoExecWjtz matches each
 * item's sdfs against the pairs and queues an undoable change through the item's memento. The
 * change runs either over everything the base walk visits or, when IsUpdateZzslOnly is set, over
 * two project catalog types and the catalog item lists only. WjtzOptionCall switches the shared
 * static IsShowOptionDig off for the span of a using block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static RaldaZa.QD2013.Global;
using System.IO;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness
{
    public class ClZzslWjtzXm : WjtzXm
    {
        /// <summary>
        /// Pairs of OldZZSL to ZZSL. An item is changed only when its sdfs exactly equals an
        /// OldZZSL, and when several pairs share the same OldZZSL the first in list order wins.
        /// </summary>
        List<ClZzslWjtzCfgItem> clHlWjtzCfgItems;
        public List<ClZzslWjtzCfgItem> ClHlWjtzCfgItems
        {
            get { return clHlWjtzCfgItems; }
            set { clHlWjtzCfgItems = value; }
        }
        /// <summary>
        /// Shared by every instance. WjtzOptionCall turns it off for a while and puts the previous
        /// value back on Dispose.
        /// </summary>
        public static bool IsShowOptionDig = true;
        /// <summary>
        /// When true, DoExecWjtz skips the base walk and visits only the two catalog types checked
        /// in funcXmAction plus the catalog item lists.
        /// </summary>
        public bool IsUpdateZzslOnly = false;
        public ClZzslWjtzXm() : base(EvalWjtzType.TZZZSL)
        {
            ClHlWjtzCfgItems = new List<ClZzslWjtzCfgItem>();
        }
        /// <summary>
        /// 加载静态材料单价调整表文件并初始化预算数据私有副本
        /// </summary>
        /// <exception cref="Exception">当文件不存在时抛出异常</exception>
        public override void LoadDataFile()
        {
            string path = null;

            // Looks in the project config folder, then Configuration.ConfigPath, then the install
            // folder, and throws if none holds the file. With no current project, path stays null,
            // File.Exists returns false, and the search moves on to the next folder.
            if( DataUtils.CurProject != null)
            {
                path = DataUtils.CurProject.ConfigPath + "\\" + RuntimeText.TextManyElements.GetText(@"config\静态材料单价调整表.xml");
            }
            if (!File.Exists(path))
            {
                path = Configuration.ConfigPath + "\\" + RuntimeText.TextManyElements.GetText(@"config\静态材料单价调整表.xml");
                if (!File.Exists(path))
                {
                    path = RaldaZa.QD2013.Global.PathConfig.InstallPath + "\\" + RuntimeText.TextManyElements.GetText(@"config\静态材料单价调整表.xml");
                    if (!File.Exists(path))
                    {
                        throw new Exception(RuntimeText.TextManyElements.GetText(@"未找到配置文件$$config/静态材料单价调整表.xml"));
                    }
                }
            }
            WorkbookController workbookController = new WorkbookController(path);

            // Only the first controller of the config workbook is used. Its table info gives the
            // layout both for reading the current rows and for building the new table.
            WorkbookController.ControllerItem controllerItem = workbookController.Controllers[0];
            IList<Dictionary<string, string>> datas;
            byte[] bts;
            // Reads every row of the current Workbook under that layout and keeps an OpenXml copy
            // of it, or null when there is no workbook yet.
            using (var controller = new WorkbookController(Workbook))
            {
                controller.ActivateTable(controllerItem.WorkbookTableInfo);
                datas = controller.GetAllRowData();

                if (Workbook != null)
                {
                    using (var ms = new MemoryStream())
                    {
                        controller.Workbook.SaveDocument(ms, DevExpress.Spreadsheet.DocumentFormat.OpenXml);
                        bts = ms.ToArray();
                    }
                }
                else
                {
                    bts = null;
                }
            }

            // A fresh controller builds the table from the rows read above. If a copy was saved,
            // it then loads that copy into its workbook before the result is stored back as
            // Workbook.
            using (var controller = new WorkbookController())
            {
                controller.ActivateTable(controllerItem.WorkbookTableInfo);
                controller.BuildTable(datas);
                if (bts != null)
                {
                    using (var ms = new MemoryStream(bts))
                    {
                        controller.Workbook.LoadDocument(ms, DevExpress.Spreadsheet.DocumentFormat.OpenXml);
                    }
                }
                Workbook = controller.GetWorkbookBytes();
            }
        }
        public override void DoExecWjtz(Element element)
        {
        }
        /// <summary>
        /// 执行整体预算调整
        /// </summary>
        public override void DoExecWjtz()
        {
            // Runs once per item. The match test happens now, but the lookup, snapshot and change
            // run inside the memento, so they use the item's sdfs at the time the memento runs.
            Action<HLItem> funcHlAction = (hl) =>
            {
                if (ClHlWjtzCfgItems.Exists(x => { return x.OldZZSL == hl.sdfs; }))
                {
                    ClZzslWjtzCfgItem cfg = ClHlWjtzCfgItems.FirstOrDefault(x =>
                    {
                        return x.OldZZSL == hl.sdfs;
                    });
                    hl.Memo.AddMemento(() =>
                    {
                        var curCfg = ClHlWjtzCfgItems.FirstOrDefault(x =>
                        {
                            return x.OldZZSL == hl.sdfs;
                        });
                        // Snapshot of the item before the change. The memento returns it, so undo
                        // can restore the old state.
                        var oldhl = new HLItem(null);
                        hl.CopyTo(oldhl);
                        oldhl.IsNewAssginGlj = true;
                        hl.sdfs = curCfg.ZZSL;

                        // After sdfs changes, the item is reprocessed and its key and name are
                        // rebuilt from the ration-name pattern.
                        OneHlProcess(hl);
                        hl.SetKeyAndNameByPattentType
                            (PatternPodType.ByRationName.ToString(), false);
                        return oldhl;
                    });
                }
            };
            // Example: with the pair 9 -> 13, every visited item whose sdfs is 9 gets a memento
            // that sets it to 13, and items with any other sdfs are left alone.
            if (!IsUpdateZzslOnly)
            {
                base.DoExecWjtz(funcHlAction, null);
            }
            else
            {

                Action<XmItem> funcXmAction = (xm) =>
                {
                    // Only projects of the two catalog types compared here have the DataList
                    // entries of their items visited.
                    if (xm.CatalogType == QDGCL.JBJC.BaseInfo.Config.switchItemLst[QDGCL.JBJC.BaseInfo.Config.GCLX.GCLX_RZJZCGCXM] || xm.CatalogType == QDGCL.JBJC.BaseInfo.Config.switchItemLst[QDGCL.JBJC.BaseInfo.Config.GCLX.GCLX_DMCJGCXM])
                    {
                        foreach (var dec in xm.DecList)
                        {
                            foreach (var rhl in dec.DataList)
                            {
                                funcHlAction(rhl);
                            }
                        }
                    }
                };
                Action<GcCatalog> funcCatlAction = (catalog) =>
                {
                    foreach (var hl in catalog.hls)
                    {
                        funcHlAction(hl);
                    }
                    return;
                };
                IterXm(funcXmAction, funcCatlAction);
            }
        }
    }
    /// <summary>
    /// One old-to-new pair. IsDefault is not read by the code in this file.
    /// </summary>
    public class ClZzslWjtzCfgItem
    {
        double zzsl;
        public double ZZSL
        {
            get { return zzsl; }
            set { zzsl = value; }
        }
        double oldZZSL;
        public double OldZZSL
        {
            get { return oldZZSL; }
            set { oldZZSL = value; }
        }
        bool isDefault;
        public bool IsDefault
        {
            get { return isDefault; }
            set { isDefault = value; }
        }
        public ClZzslWjtzCfgItem() { }
    }
    /// <summary>
    /// Wrap work in a using block to hold the dialog flag off. Nesting works because each instance
    /// restores the value it saw when it was created.
    /// </summary>
    public class WjtzOptionCall : IDisposable
    {
        bool _IsShowOptionDig;
        
        public WjtzOptionCall()
        {
            _IsShowOptionDig = ClZzslWjtzXm.IsShowOptionDig;
            ClZzslWjtzXm.IsShowOptionDig = false;
        }


        public void Dispose()
        {
            ClZzslWjtzXm.IsShowOptionDig = _IsShowOptionDig;
        }
    }
}
