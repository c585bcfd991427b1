/*
 * Lets the user edit which local project databases the history search reads. The grid is bound to
 * a BindingList copied from a working copy of the given config. The add buttons append items read
 * from chosen project folders, and the remove and clear buttons drop them. OK writes the list back
 * into the working copy and saves it. The original config object is not edited here; it only
 * supplies the document handle used when opening each database. Edits live only in the list until
 * OK is pressed, so closing the window any other way leaves the working copy unsaved.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace RaldaZa.QD2013.QdViewShare.我的本地工程数据
{
    public partial class ConfigSearchLocalListDataForm : Form
    {

        /// <summary>
        /// The working copy is built from config before BindList runs, since BindList reads its
        /// Items.
        /// </summary>
        public ConfigSearchLocalListDataForm(RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchConfig config)
        {
            InitializeComponent();
            _config = config;
            _tempConfig = new RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchConfig(config);
            BindList();
        }

        private RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchConfig _config;
        private RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchConfig _tempConfig;
        /// <summary>
        /// The grid's row source; its order matches the grid's row indexes, which btnDelete_Click
        /// relies on when it maps selected rows back to items.
        /// </summary>
        private BindingList<RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchItem> _dataList;

        private void BindList()
        {
            _dataList = new BindingList<RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchItem>();
            foreach (var i in _tempConfig.Items)
            {
                _dataList.Add(i);
            }
            this.DatabindingSource.DataSource = _dataList;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddFile(false);
        }

        private void AddFile(bool isRef)
        {
            // Upper-cased names already listed, used to skip folders that are already present when
            // adding plain (non-reference) data.
            List<string> excepts = new List<string>();
            foreach (var i in _dataList)
            {
                excepts.Add(i.SrcFileName.ToUpper());
            }
            int appendcount = 0;
            var files = RaldaZa.Framework.FileSvr.EasySelectFilesDlg("选择文件", "请选择含有工程数据（*" + RaldaZa.QD2013.QDCommon.工程文件扩展名.DbExt + "）的文件夹", false, false);
            // Nothing was chosen, so return before any connection is taken or any message is
            // shown.
            if (files == null || !files.Any())
                return;
            RaldaZa.Framework.Core.GuiHelper.ShowDialog.ShowWaitWindow("检测文件", (sender, args) =>
            {
                RaldaZa.Framework.Core.IWaitDialogChanger w = sender as RaldaZa.Framework.Core.IWaitDialogChanger;
                // One shared connection serves every chosen folder; it is handed back in the
                // finally block even if a folder throws.
                var conn = RaldaZa.QD2013.工程库.我的本地数据库连接管理.dbFileConnectionSharedSet.GetSqliteSharedConnection();
                try
                {
                    foreach (var i in files)
                    {
                        w.ChangeText(i, false);
                        var docpath = RaldaZa.QD2013.工程库.我的本地数据库连接管理.dbFileConnectionSharedSet.GetPath(i);
                        var connectStr = @"data source=" + System.IO.Path.Combine(docpath, RaldaZa.QD2013.QDCommon.工程文件扩展名.DbName);
                        // Folders whose database cannot be opened are skipped silently and are not
                        // counted.
                        var ok = conn.OpenDocument(_config.ConnectStr2Handle.dh, connectStr);
                        if (!ok)
                        {
                            continue;
                        }
                        // Reads at most one row whose F_DataIsRef is null or 0; a folder with no
                        // such row adds nothing.
                        var ds = conn.ExecuteDataset("select LibID GUID, * from GCFEYSJB where (F_DataIsRef is null or F_DataIsRef = 0) limit 1");
                        if (ds != null && ds.Tables[0].Rows.Count > 0)
                        {
                            if (isRef == false)
                            {
                                // The pinyin name is upper-cased to match the upper-cased entries
                                // in excepts; a match means the folder is already listed, so it is
                                // skipped.
                                if (excepts.Contains(RaldaZa.Framework.FileSvr.ChineseConvert.GetFullPinYin(i.ToUpper()).ToUpper()))
                                    continue;
                            }
                            else
                            {
                                ds.Tables[0].Rows[0]["F_DataIsRef"] = 1;
                                excepts.Add(RaldaZa.Framework.FileSvr.ChineseConvert.GetFullPinYin(i.ToUpper()));
                            }
                            DataRow row = ds.Tables[0].Rows[0];
                            // Both names are the upper-cased pinyin of the folder path; the other
                            // fields are copied as text from the single row read above.
                            RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchItem item = new RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchItem()
                            {
                                FileName = RaldaZa.Framework.FileSvr.ChineseConvert.GetFullPinYin(i.ToUpper()),
                                SrcFileName = RaldaZa.Framework.FileSvr.ChineseConvert.GetFullPinYin(i.ToUpper()),
                                BH = row["F_BH"].ToString(),
                                Name = row["F_MC"].ToString(),
                                DW = row["F_DW"].ToString(),
                                TZ = row["F_TZ"].ToString(),
                                TB = row["F_TB"].ToString(),
                                FM = row["F_FM"].ToString(),
                                SHR = row["F_SHR"].ToString(),
                                Id = row["GUID"].ToString(),
                                Enable = true,
                                IsRef = isRef
                            };
                            this._dataList.Add(item);
                            appendcount++;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception ends the whole loop, so folders after the failing one are not
                    // checked, while items added before it stay in the list.
                    RaldaZa.QD2013.QDCommon.提示框.ExceptionMessageBox.Show(e);
                }
                finally
                {
                    RaldaZa.QD2013.工程库.我的本地数据库连接管理.dbFileConnectionSharedSet.ReturnSqliteSharedConnection(conn);
                }
            });
            

            // The count covers only folders that produced an item.
            if (appendcount > 0)
            {
                MessageBox.Show("新增工程数据个数：" + appendcount);
            }
            else
            {
                MessageBox.Show("无可添加工程数据");
            }

        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            var idxs = from i in dgvData.SelectedRows.Cast<DataGridViewRow>()
                       orderby i.Index
                       select i.Index;
            // Items are collected before any removal, because removing one shifts the indexes of
            // the rows after it; e.g. with rows 1 and 3 selected, removing row 1 first would make
            // index 3 point at a different item.
            var items = idxs.Select(GetItem).ToList();
            foreach (var i in items)
            {
                this._dataList.Remove(i);
            }

        }

        private RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchItem GetItem(int idx)
        {
            return this._dataList[idx];
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Items is rebuilt from the list in grid order, so removed and cleared entries drop
            // out and added ones are kept before Save runs.
            this._tempConfig.Items.Clear();
            foreach (var i in _dataList)
            {
                this._tempConfig.Items.Add(i);
            }
            this._tempConfig.Save();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            // An empty list returns without asking, and a confirmed clear empties only the
            // in-memory list; nothing is saved until OK.
            if (_dataList.Count <= 0)
                return;
            if (RaldaZa.QD2013.QDCommon.提示框.QdMessageBox.ShowQuestion("确认清空已有导入工程数据信息?") != DialogResult.Yes)
            {
                return;
            }
            _dataList.Clear();
        }

        private void btnAddRef_Click(object sender, EventArgs e)
        {
            AddFile(true);
        }

        private void dgvData_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Row numbers are 1-based: row index 0 paints "1" in the row header, 10 px from the
            // row's left edge.
            string seq = (e.RowIndex + 1).ToString();
            SolidBrush sb = new SolidBrush(dgvData.RowHeadersDefaultCellStyle.ForeColor);
            e.Graphics.DrawString(seq, dgvData.Font, sb, e.RowBounds.Left + 10, e.RowBounds.Top + 2);
        }



    }

}
