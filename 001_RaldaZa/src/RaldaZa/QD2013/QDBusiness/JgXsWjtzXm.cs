/*
 * Applies one unit-price adjustment per configured row to the current project's HL items and
 * records which rows were applied. DoExecWjtz gets the current XmItem and clears
 * RgfXsInvertDeItems. Then, for every row of RgfXsWjtzCfgItems with a non-empty BL, it hands each
 * HL item that AutoHsHlItem finds for the row's BH to a closure. The closure registers undo state,
 * binds UnitPrice to the BL variable and fills a log element. After that pass it adds a
 * JgXsInvertDeItem for the row's BH unless one with that BH is already listed. Both list fields
 * are created once in the constructor and only exposed through getters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness
{
    /*对应文件jgxsWjtz.xml*/
    public class JgXsWjtzXm : WjtzXm
    {
        /// <summary>
        /// Exposed through RgfXsWjtzCfgItems; DoExecWjtz reads it in list order but does not add to
        /// it.
        /// </summary>
        private List<JgXsWjtzCfgItem> rgfXsWjtzCfgItems;
        /// <summary>
        /// Rebuilt on each DoExecWjtz call: cleared first, then given one entry per distinct BH
        /// among the applied rows.
        /// </summary>
        private List<JgXsInvertDeItem> rgfXsInvertDeItems;
        private string _specialtyName;
        /// <summary>
        /// 实例化对象.
        /// </summary>
        public JgXsWjtzXm()
        {
            rgfXsWjtzCfgItems = new List<JgXsWjtzCfgItem>();
            rgfXsInvertDeItems = new List<JgXsInvertDeItem>();
        }
        public List<JgXsWjtzCfgItem> RgfXsWjtzCfgItems
        {
            get { return rgfXsWjtzCfgItems; }
        }

        public List<JgXsInvertDeItem> RgfXsInvertDeItems
        {
            get { return rgfXsInvertDeItems; }
        }

        public override void LoadDataFile()
        {
            //skip defaut impl
        }
        public override void DoExecWjtz(Element element)
        {
            //skip defaut impl
        }
        public override void DoExecWjtz()
        {
            var xmItem = (XmItem)Reflect.Instance.GetXmItem();
            rgfXsInvertDeItems.Clear();
            // Rows run in list order, so when two rows share a BH, the first row's name, category
            // and range are the ones kept in RgfXsInvertDeItems.
            foreach (var item in rgfXsWjtzCfgItems)
            {
                Action<HLItem> funcHlAction = hl =>
                {
                    if (item.BL == "")
                        return;
                    // The log element is built from the item's LogTemplt; its Operations, tags and
                    // props are filled further down.
                    var log = (BaseDeHsLog)hl.GetXmItem().CreateElement(hl.GetXmItem().LogTemplt);
                    // With a GUI, the undo delegate saves the HL with automatic adjustment
                    // computation turned off and yields null if that succeeds, else the HL's
                    // memento; headless it returns the memento directly.
                    var undoHlmementoState = RunOutEnviron.IsWithGui ? (Func<IMemento>)(() =>
                    {
                        //跳过自动计算地方
                        var isOk = ((Action)(() => hl.Qd.QuickMode = hl.Save()))
                        .RunWithOutCompTz(false);
                        return isOk ? null : hl.GetMemento();
                    }) : (() => hl.GetMemento());
                    UndoHelper.AddUndo(undoHlmementoState);

                    if (RunOutEnviron.IsWithGui)
                        hl.DataBind.SyncControlProp(hl.GetXmItem().Name);

                    var exsString = Reflect.Instance.GetXmItem().stmt.YSFXDEJG;
                    // UnitPrice is bound to the variable named in BL. The operations string that
                    // GetOprs builds from the project's YSFXDEJG expression is stored in
                    // log.Operations and appended to beforeFlag, so both carry the same text.
                    hl.DataBind.AddDataBind("UnitPrice", item.BL, "",
                        LogCmdType.Query, "", "-1",
                        beforeFlag: "Operations_DePubJgBack_" + (log.Operations = JxtzHsUtils.GetOprs(exsString, true)),
                        skipLen: 1, logName: item.MC + "规范调整");
                    hl.DataBind.SyncControl(LogCmdType.Query);
                    // The log's parent is tagged "1" and the log itself "0" with RankID -1; old
                    // content is written as a Type 0 prop with value 0 and new content as a Type 1
                    // prop with value "1".
                    log.Parent.Tag = "1";
                    log.AddLogProps(
                        "Type=" + 0,
                        "OldContent=0"
                    );
                    log.Tag = "0";
                    log.RankID = -1;
                    log.AddLogProps(
                        "Type=" + 1,
                        "NewContent=" + (log.NewContent = "1")
                    );
                };

                Action<XmItem> funcXmAction = xm =>
                {
                    var rgWjtzItem = new JgXsInvertDeItem();
                    rgWjtzItem.DEBH = item.BH;
                    rgWjtzItem.DEMC = item.MC;
                    rgWjtzItem.Type = item.LB;
                    rgWjtzItem.BhFw = item.BhFw;
                    // Dedupes on DEBH; for example, two rows both with BH "A" produce one entry,
                    // taken from the first.
                    if (!rgfXsInvertDeItems.Any(x => x.DEBH == rgWjtzItem.DEBH))
                        rgfXsInvertDeItems.Add(rgWjtzItem);
                };
                if (item.BL == "")
                    continue;
                // funcHlAction runs for the HL items AutoHsHlItem finds for the row's BH; the
                // inverse entry is recorded afterwards, whether or not any item was found.
                xmItem.Qd.AutoHsHlItem(item.BH, funcHlAction);
                funcXmAction(xmItem);
            }
        }
    }
    /// <summary>
    /// Record of an applied row copied from JgXsWjtzCfgItem: DEBH from BH, DEMC from MC, Type from
    /// LB, BhFw from BhFw.
    /// </summary>
    public class JgXsInvertDeItem
    {
        private string _de_bh;
        private string _de_mc;
        private string _type;
        private string _bhFw;


        public string DEBH { get => _de_bh; set => _de_bh = value; }
        public string DEMC { get => _de_mc; set => _de_mc = value; }
        public string Type { get => _type; set => _type = value; }
        public string BhFw { get => _bhFw; set => _bhFw = value; }
    }
}
