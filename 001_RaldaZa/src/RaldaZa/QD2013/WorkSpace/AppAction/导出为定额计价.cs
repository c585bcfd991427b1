/*
 * A toolbar command runs the shared export with the 导出为定额计价 kind, and RemoveQdxm reshapes the
 * document's XxjFile price list by the project's Jxtb submit type; PerformAction does not call
 * RemoveQdxm itself.
 */
using System;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Lock;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDBusiness.Utils;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 导出为定额计价
    /// </summary>
    [Cmd("工程.导出为定额计价")]
    sealed class 导出为定额计价 : DocumentWorkspaceAction
    {
        /// <summary>
        /// 执行成功返回IHistoryMemento，否则返回null
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // The kind is in KindsWithRations and not in UnpricedKinds, so the written file lists
            // each bill item's priced rations (DEZM) under it.
            string kind = "导出为定额计价";//工具栏上的按钮名称和此处要一致
           
            new BaseFjDzExportAction().ExeExport(workspace, kind, FjDzType.导出为定额计价);
            return null;
        }

        public string GetExtension(string ration)
        {
            return "";
        }

        /// <summary>
        /// 根据本工程原来的单价文件方式，删除暂估价数据
        /// </summary>
        /// <param name="doc"></param>
        /// <returns>返回0该导出工、料、机有预估；-1计价定额含有人工费、材料费和机械费的构件工料机无预估；-2计价定额不是含有人工费、材料费和机械费的构件工料机</returns>
        public int RemoveQdxm(Document doc)
        {
            // Set by the three branches that edit the list; any other submit type leaves it false
            // and the method returns -1.
            bool isValidSubmitType = false;
            var SubmitType = doc.Project.GetService<Jxtb>().XxjOrItemPrice;
            if (SubmitType == XxjOrItemPrice.GrJyRg)
            {
                // Entries marked "2" go first, then every remaining mark is cleared, so a repeat
                // call finds none to remove.
                doc.XxjFile.Data.RemoveAll(item => item.Bz == "2");
                doc.XxjFile.Data.ForEach(item => item.Bz = "");
                isValidSubmitType = true;
            }
            else if (SubmitType == XxjOrItemPrice.QdbhPrice)
            {
                var newItem = new XxjFileItem() { Qdbh = "15-9-19-1", Qdxm = "编制组费用", Qymc = "慧算工程计价", Bz = "", Unit = "项", JE = 1, SL = 1, De_JE = 0, De_SL = 0, Jg = "" };
                // && binds tighter than ||: an item goes if its Bz is "2", or if some item is
                // still marked "2" and its Guid equals the new item's.
                doc.XxjFile.Data.RemoveAll(item => item.Bz == "2" || (doc.XxjFile.Data.Any(temp => temp.Bz == "2")) && item.Guid == newItem.Guid);
                doc.XxjFile.Data.ForEach(item => item.Bz = "");
                // The fixed 编制组费用 item is appended after the marks are cleared, so it keeps Bz "".
                doc.XxjFile.Data.Add(newItem);
                isValidSubmitType = true;
            }
            else if (SubmitType == XxjOrItemPrice.XxjPrice)
            {
                // XxjPrice leaves both files untouched.
                return -2;
            }
            else if (SubmitType == XxjOrItemPrice.JxtbPrice)
            {
                doc.XxjFile.Data.RemoveAll(item => item.Bz == "2");
                doc.XxjFile.Data.ForEach(item => item.Bz = "");
                // Estimated rows are dropped before the merge, so they never reach XxjFile.
                doc.JxtbFile.Data.RemoveAll(item => item.是否暂估);
                foreach (var X in doc.JxtbFile.Data)
                {
                    // Matched by Qdbh and by Qymc against Ssdwgclb; only the first match is
                    // updated.
                    var newItem = doc.XxjFile.Data.FirstOrDefault(item => item.Qdbh == X.Qdbh && item.Qymc == X.Ssdwgclb);
                    if (newItem == null)
                    {
                        doc.XxjFile.Data.Add(new XxjFileItem()
                        {
                            Qdbh = X.Qdbh,
                            Qdxm = X.Qdxm,
                            Unit = X.Unit,
                            Jg = "",
                            De_JE = 0,
                            De_SL = 0,
                            SL = 1,
                            Qymc = X.Ssdwgclb,
                            JE = X.Price
                        });
                    }
                    else
                    {
                        // A zero price keeps the existing amount: JE 10 with Price 0 stays 10,
                        // with Price 8 becomes 8.
                        if (X.Price != 0)
                        {
                            if (newItem.JE != X.Price)
                                newItem.JE = X.Price;
                        }
                    }
                }
                isValidSubmitType = true;
            }
            return isValidSubmitType ? 0 : -1;
        }
    }
}
