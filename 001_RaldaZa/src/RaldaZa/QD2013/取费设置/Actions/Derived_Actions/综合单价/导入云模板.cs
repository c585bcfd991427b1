/*
 * Imports a template chosen in the cloud template dialog. PerformAction wraps the dialog in a
 * workspace action that always returns null, so the mementos gathered in the list are not handed
 * to the history from there. Covering replaces each array's data with clones from the cloud array
 * that has the same code; a whole-template import also adds cloud lists that are new or coded A5
 * or JF-3-1. Adding merges cloud items into arrays of matching code, replacing items with the same
 * 定额编号. The rate table is recalculated, the displays refreshed, and 径取费 and 径修改 upgraded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.FeeConfig;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions.综合单价
{
    /// <summary>
    /// 导入云模板命令
    /// </summary>
    [Cmd("取费设置.导入云模板")]
    public class 导入云模板 : FeeConfigViewAction
    {
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="workspace">当前工作空间</param>
        /// <returns>历史备忘</returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return workspace.DoAction(work =>
            {
                ShowImportCloudTemplate(workspace, new List<IMemento>());
                return null;
            });
        }

        private void ShowImportCloudTemplate(IDocumentWorkspace workspace, List<IMemento> mementos)
        {
            ImportCloudTemplate importCloudTempleForm = new ImportCloudTemplate(null);
            IDocumentFormActivator.CreateForm(importCloudTempleForm);
            // Only a Yes result imports; any other result leaves everything as it is.
            if (importCloudTempleForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
            {
                //导入云平台里的模板
                DocumentView.QdGridView.ClearSelection();
                {
                    if (importCloudTempleForm.ExceOverType == enumImportCloudTempleType.Covering)
                    {
                        mementos.Add(Store.config.CreateMemento());
                        Store.config.AllArrays.ToList().ForEach(
                            p =>
                            {
                                p.DataList.Clear();
                                // The replacement data are CloneData results of the items of the
                                // cloud list and array found by this array's 费用代码. Each config
                                // array needs such a list and such an array.
                                p.DataList.AddRange(importCloudTempleForm.SelCloudModel.FyLists.FirstOrDefault(q => q.费用代码 == p.费用代码).AllArrays.FirstOrDefault(t => t.费用代码 == p.费用代码).DataList.Select(x => x.CloneData()));
                            }
                            );
                        mementos.Add(FeeConfigStore.JsListStore.CreateMemento());
                        if (mementos.Count > 0)
                        {
                            FeeConfigStore.JsListStore.ToList().ForEach(
                                p =>
                                {
                                    // When MbInfo_Detail is null, every entry of JsListStore gets
                                    // an empty 专业.
                                    if (Store.MbInfo_Detail == null)
                                    {
                                        p.专业 = "";
                                    }
                                });
                            if (importCloudTempleForm.ImportTemple == enumImportCloudTempleInfoType.AllTempleList)
                            {
                                foreach (FyList item in importCloudTempleForm.SelCloudModel.FyLists)
                                {
                                    // A cloud list is added when its first array's code is A5 or
                                    // JF-3-1, or when no config array has the list's code.
                                    if ((item.AllArrays.First().费用代码 == "A5" || item.AllArrays.First().费用代码 == "JF-3-1" || (Store.config.AllArrays.Where(x => x.费用代码 == item.费用代码).ToList().Count == 0)))
                                      
                                    {
                                        Store.config.Add(item);

                                    }
                                }
                                ZhfyTreeList.FocusedColumn = ZhfyTreeList.Columns["column1"];
                                ZhfyTreeList.Root.ExpandAll();
                            }

                            Store.config.ClearEmptyIfCondition();
                            Store.config.ClearEmptyRateFL();
                        }
                    }
                    else if (importCloudTempleForm.ExceOverType == enumImportCloudTempleType.Adding)
                    {
                        mementos.Add(Store.config.CreateMemento());
                        Store.config.AllArrays.ToList().ForEach(
                            p =>
                            {
                                // The cloud list used is the first whose arrays contain one with
                                // this array's code. Config arrays with no such list are left
                                // unchanged.
                                FyList fyList = importCloudTempleForm.SelCloudModel.FyLists.FirstOrDefault(q => q.AllArrays.FirstOrDefault(t => t.费用代码 == p.费用代码) != null);
                                if (fyList != null)
                                {
                                    IEnumerable<FlItem> flList = fyList.AllArrays.FirstOrDefault(t => t.费用代码 == p.费用代码).DataList;
                                    foreach (FlItem item in flList)
                                    {
                                        Func<FlItem, bool> func = fl => fl.定额编号 == item.定额编号;
                                        // An existing item with the same 定额编号 is removed first,
                                        // unless that number is empty. For example, local A-1 and
                                        // cloud A-1 leave one A-1, cloned from the cloud item.
                                        if (p.DataList.FirstOrDefault(func) != null && item.定额编号.ToStr() != "")
                                        {
                                            p.DataList.Remove(p.DataList.FirstOrDefault(func));
                                        }
                                        // Contains compares against the cloud item itself, and a
                                        // clone of it is what is added.
                                        if (!p.DataList.Contains(item))
                                        {
                                            p.DataList.Add(item.CloneData());
                                        }
                                    }
                                }
                            }
                            );
                    }
                    // The rate table is recalculated after either mode.
                    Store.FlTable.CalcWholeAll();
                }

       

       
                // Only the whole-template import rewrites the config's settings with setConfig.
                if (importCloudTempleForm.ImportTemple == enumImportCloudTempleInfoType.AllTempleList)
                {
                    //当修改模板后, 应修改当前工程造价文件信息
                    Store.config.setConfig();
                }

                Store.refreshfy = 0;
                Store.RefreshMBShow();

                ZhfyTreeList.CloseEditor();
                DocumentView.RefreshRowCellValue(ZhfyTreeList, ZhfyTreeList.FocusedNode, "column22");
                mementos.Add(Store.CreateMemento());
                Store.RefreshGZInstance();
                //保存界面
                mementos.Add(this.Store.CreateMemento());

        
                师徒关系.current.upgrade(师徒关系.径取费);
                师徒关系.current.upgrade(师徒关系.径修改);
            }
        }
    }
}
