/*
 * Lets the user review and edit a list of ProjectListModel entries in a tree grid (specialty,
 * budget type, construction use and category, pricing region) before they go back to the caller.
 * The grid reads and writes model fields through DoGetNodeValue and DoSetNodeValue, keyed by
 * column name, and editing the use or category column recomputes the category from the use.
 * RefreshData loads the use lookup from the database and binds the list. button1_Click then
 * validates, takes the checked rows or all rows, and closes with OK only when GdFun finds that
 * every entry agrees on the key fields. The results stay in _projectListModels and, when rows were
 * checked, in PtkFilePath.
 */
using RaldaZa.UIControl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.Framework.Core.NORDAVEL;
using DevExpress.XtraTreeList;
using RaldaZa.QD2013.Model.Analyze;
using System.IO;
using Newtonsoft.Json.Linq;
using System.Data;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.Framework.Core.Exceptions;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using RaldaZa.Framework.Core;

namespace GcZjZbApp.AnalyzeReport.Forms
{
    /// <summary>
    /// 定义解析招标文件设置计价中心信息的窗体
    /// </summary>
    public partial class SetJzzForm : Form
    {
        /// <summary>
        /// 绑定系统API
        /// </summary>
        private readonly UcSysAPI _ucSysApi;
        /// <summary>
        /// 绑定项目文件路径集合
        /// </summary>
        public List<string> PtkFilePath;
        /// <summary>
        /// 绑定项目列表数据
        /// </summary>
        public List<ProjectListModel> _projectListModels = null;
        /// <summary>
        /// 绑定解析招标文件传入的建设用途
        /// </summary>
        private List<JzytModel> _jzytModel = null;

        /// <summary>
        /// 定义解析招标文件设置计价中心信息的窗体初始化
        /// </summary>
        /// <param name="zbMb">绑定招标书模板路径</param>
        /// <param name="projectListModels">绑定解析招标文件传入的项目信息类</param>
        public SetJzzForm(string zbMb, List<ProjectListModel> projectListModels = null)
        {
            // InitializeComponent must run first because the following lines use Zbmb, zbmbmc and
            // tlErrorInfo, which it creates.
            InitializeComponent();

            this._ucSysApi = new UcSysAPI();
            this.Zbmb.Text = zbMb;
            // The hidden Zbmb box keeps the full template path while the visible label shows only
            // the file name without its extension, e.g. "dir\tender.doc" becomes "tender".
            this.zbmbmc.Text = Path.GetFileNameWithoutExtension(zbMb);
            // This stays null when the caller omits the list; button1_Click then returns without
            // closing, and RefreshData supplies the rows.
            this._projectListModels = projectListModels;
            // These handlers make the grid read and write ProjectListModel fields by column name
            // instead of through bound columns.
            this.tlErrorInfo.DoGetNodeValue += DoGetNodeValue;
            this.tlErrorInfo.DoSetNodeValue += DoSetNodeValue;
        }

        /// <summary>
        /// 获取节点的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {


            // Each branch casts the node to ProjectListModel, so every node here must be that
            // type; a column name not listed leaves e.Value unchanged.
            if (e.Column.Name == "treeListColumn3")
            {
                e.Value = ((ProjectListModel)e.Node).GCMC;
            }
            else if (e.Column.Name == "treeListColumn5")
            {
                e.Value = ((ProjectListModel)e.Node).GCZY;
            }
            else if (e.Column.Name == "treeListColumn6")
            {
                e.Value = ((ProjectListModel)e.Node).BZLX;
            }
            else if (e.Column.Name == "treeListColumn7")
            {
                e.Value = ((ProjectListModel)e.Node).JZLB;
            }
            else if (e.Column.Name == "treeListColumn8")
            {
                e.Value = ((ProjectListModel)e.Node).JZYT;
            }
            else if (e.Column.Name == "treeListColumn9")
            {
                e.Value = ((ProjectListModel)e.Node).GCSZD;
            }
            else if (e.Column.Name == "treeListColumn1")
            {
                e.Value = ((ProjectListModel)e.Node).QDYJ;
            }
            else if (e.Column.Name == "treeListColumn15_kongbai")
            {
                // The blank-named column shows a marker only for municipal rows that are not city
                // bridges. JZLB "市政工程" with JZYT "城市桥梁" gives "", with any other JZYT it gives
                // "*", and any other category gives "".
                if (((ProjectListModel)e.Node).JZLB == "")
                {
                    e.Value = "";
                }
                else if (((ProjectListModel)e.Node).JZLB == "市政工程" && ((ProjectListModel)e.Node).JZYT != "城市桥梁")
                {
                    e.Value = "*";
                }
                else
                {
                    e.Value = "";
                }
            }
            else if (e.Column.Name == "treeListColumn2")
            {
                e.Value = ((ProjectListModel)e.Node).PCB_GENERATE_PLACE;
            }
            // This runs after the chain above, so for the category and use columns it replaces the
            // value set there with combined text; e.g. JZYT "城市桥梁" and JZLB "市政工程" display as
            // "城市桥梁/市政工程".
            if (e.Column.Name == "treeListColumn7" || e.Column.Name == "treeListColumn8")
            {
                e.Value = ((ProjectListModel)e.Node).JZYT + "/" + ((ProjectListModel)e.Node).JZLB;
            }

            else if (e.Column.Name == "Check")
            {
                // The check column is reached only through this second chain, and its value is the
                // model's IsCheck flag.
                e.Value = ((ProjectListModel)e.Node).IsCheck;
            }

        }

        /// <summary>
        /// 设置节点的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            // Values arrive from the editor as objects: text columns store e.Value.ToString(), the
            // check column casts to bool and the place column converts to int.
            if (e.Column.Name == "treeListColumn3")
            {

                ((ProjectListModel)e.Node).GCMC = e.Value.ToString();
            }
            else if (e.Column.Name == "treeListColumn5")
            {
                ((ProjectListModel)e.Node).GCZY = e.Value.ToString();
            }
            else if (e.Column.Name == "treeListColumn6")
            {
                ((ProjectListModel)e.Node).BZLX = e.Value.ToString();
            }
            else if (e.Column.Name == "treeListColumn7")
            {
                ((ProjectListModel)e.Node).JZLB = e.Value.ToString();

            }
            else if (e.Column.Name == "treeListColumn8")
            {
                ((ProjectListModel)e.Node).JZYT = e.Value.ToString();
            }
            else if (e.Column.Name == "treeListColumn9")
            {
                ((ProjectListModel)e.Node).GCSZD = e.Value.ToString();
            }
            else if (e.Column.Name == "treeListColumn1")
            {
                ((ProjectListModel)e.Node).QDYJ = e.Value.ToString();
            }
            else if (e.Column.Name == "Check")
            {
                ((ProjectListModel)e.Node).IsCheck = (bool)e.Value;
            }
            else if (e.Column.Name == "treeListColumn2")
            {
                ((ProjectListModel)e.Node).PCB_GENERATE_PLACE = Convert.ToInt32(e.Value);
            }
            // Editing either the category or the use column recomputes the category from the use,
            // so a category typed by the user is not kept.
            if (e.Column.Name == "treeListColumn7" || e.Column.Name == "treeListColumn8")
            {
                #region 如果建设用途下面有一个选择市政，那么基础类别变为市政
                // Uses in this list count as municipal; any other non-null use yields "房屋建筑与装饰工程".
                // For example, JZYT "燃气管道" sets JZLB to "市政工程".
                if (((ProjectListModel)e.Node).JZYT.Equals("城市桥梁") ||
                    ((ProjectListModel)e.Node).JZYT.Equals("城市隧道") ||
                    ((ProjectListModel)e.Node).JZYT.Equals("城市轨道") ||
                    ((ProjectListModel)e.Node).JZYT.Equals("城市综合管廊") ||
                    ((ProjectListModel)e.Node).JZYT.Equals("海绵城市LID") ||
                    ((ProjectListModel)e.Node).JZYT.Equals("给排水系统") ||
                    ((ProjectListModel)e.Node).JZYT.Equals("城市环境控制系统") ||
                    ((ProjectListModel)e.Node).JZYT.Equals("数字化工程") ||
                    ((ProjectListModel)e.Node).JZYT.Equals("道路、排水及污水处理管道") ||
                    ((ProjectListModel)e.Node).JZYT.Equals("热力工程") ||
                    ((ProjectListModel)e.Node).JZYT.Equals("市政收费项目汇总") ||
                    ((ProjectListModel)e.Node).JZYT.Equals("昆山市市政工程(可调差材料)") ||
                    ((ProjectListModel)e.Node).JZYT.Equals("废水处理(除城市污水处理厂工程)") ||
                    ((ProjectListModel)e.Node).JZYT.Equals("道路桥梁") ||
                    ((ProjectListModel)e.Node).JZYT.Equals("燃气管道") ||
                    ((ProjectListModel)e.Node).JZYT.Equals("城市污水处理厂工程") ||
                    ((ProjectListModel)e.Node).JZYT.Equals("城市道路工程") ||
                    ((ProjectListModel)e.Node).JZYT.Equals("城市桥梁工程") ||
                    ((ProjectListModel)e.Node).JZYT.Equals("城市隧道工程") ||
                    ((ProjectListModel)e.Node).JZYT.Equals("城市综合管廊工程"))
                {
                    ((ProjectListModel)e.Node).JZLB = "市政工程";
                }
                else
                {
                    ((ProjectListModel)e.Node).JZLB = "房屋建筑与装饰工程";
                }
                // Writes the combined "use/category" text back into the use column and keeps focus
                // there, so the cell reflects the recomputed category.
                e.Node.SetValue("treeListColumn8", ((ProjectListModel)e.Node).JZYT + "/" + ((ProjectListModel)e.Node).JZLB);
                tlErrorInfo.FocusedColumn = tlErrorInfo.Columns["treeListColumn8"];
                #endregion
            }
        }

        /// <summary>
        /// 设置计价中心信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // With no model list or no grid rows there is nothing to validate, and the dialog
            // stays open without a message.
            if (this._projectListModels == null || _projectListModels.Count < 1)
            {
                return;
            }
            if (tlErrorInfo.Nodes == null || tlErrorInfo.Nodes.Count < 1)
            {
                return;
            }
            #region 检查建设类别是否为空，控件中没设置默认

            // A null from CheckNodes means no check selection is available, so the empty-field
            // test falls back to every node.
            var data = tlErrorInfo.CheckNodes();
            if (data == null)
            {
                data = tlErrorInfo.AllNodes();
            }
            //检查建设类别
            if (data.Select(x => (ProjectListModel)x).Count(x => string.IsNullOrEmpty(x.JZLB)) > 0 || data.Select(x => (ProjectListModel)x).Count(x => string.IsNullOrEmpty(x.JZYT)) > 0)
            {
                XtraMessageBox.Show(this, "建设类别不能为空", "系统提示！");
                return;
            }
            #endregion

            #region 检查特征列表数据是否有空值

            //检查特征列表
            if (this.tlErrorInfo.Columns.Count > 15)
            {
                // This check applies only when the grid has more than 15 columns; the designer
                // creates ten, so with only those it is skipped. When it applies and the source is
                // not a DataView, the dialog refuses with the same message instead of skipping the
                // check.
                DataView dv = this.tlErrorInfo.DataSource as DataView;

                if (dv != null)
                {
                    // Any row whose blank-named column holds '1' marks a missing feature and
                    // blocks confirmation.
                    DataRow[] rows = dv.Table.Select("treeListColumn15_kongbai='1'");
                    if (rows.Length != 0)
                    {
                        XtraMessageBox.Show(this, "特征不能为空！", "系统提示！");
                        return;
                    }
                }
                else
                {
                    XtraMessageBox.Show(this, "特征不能为空！", "系统提示！");
                    return;
                }

            }

            #endregion


            //获取选中的列表
            List<JToken> ptkfilist = tlErrorInfo.GetCheckedNodes();

            #region 将计价中心信息绑定到项目列表数据中
            // A null result means checking is not in use, so all rows become the result. An empty
            // list means checking is in use but nothing is ticked, and that is rejected.
            if (ptkfilist == null)
            {
                this._projectListModels = this.ConvertToProjectList(tlErrorInfo.ToJTokenList());
            }
            else
            {
                if (ptkfilist.Count == 0)
                {
                    XtraMessageBox.Show(this, "请选择要生成预结算文件的单项工程！", "系统提示");
                    return;
                }
                this._projectListModels = this.ConvertToProjectList(ptkfilist);
                // File paths are collected only on this path; when all rows are taken, PtkFilePath
                // keeps its previous value.
                PtkFilePath = tlErrorInfo.GetCheckedFileNames();
            }

            // GdFun has already shown its message; setting None keeps the dialog open so the user
            // can correct the rows.
            if (GdFun() == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            DialogResult = DialogResult.OK;
            this.Close();
            #endregion
        }

        /// <summary>
        /// 取消设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAutoCheck_Click(object sender, EventArgs e)
        {
            // Leaves _projectListModels and PtkFilePath as they were, so the caller should read
            // them only after OK.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// 将计价中心信息转换为项目列表数据
        /// </summary>
        /// <param name="lists2"></param>
        /// <returns></returns>
        private List<ProjectListModel> ConvertToProjectList(List<JToken> lists2)
        {
            // A null input yields an empty list, not null.
            List<ProjectListModel> lists = new List<ProjectListModel>();
            if (lists2 == null)
            {
                return lists;
            }
            foreach (var item in lists2)
            {
                // GCZY, IsCheck and PCB_GENERATE_PLACE are read without a null check, so each
                // token must carry them. The other text fields default to "" and Height to 0. QDYJ
                // is filled from the token's GCFYJ property, and Height from MB_HEIGHT.
                lists.Add(
                    new ProjectListModel()
                    {
                        GCSZD = item.SelectToken("GCSZD") == null ? "" : item.SelectToken("GCSZD").ToString(),
                        GCZY = item["GCZY"].ToString(),
                        GCMC = item["GCMC"] == null ? "" : item["GCMC"].ToString(),
                        BZLX = item["BZLX"] == null ? "" : item["BZLX"].ToString(),
                        JZLB = item["JZLB"] == null ? "" : item["JZLB"].ToString(),
                        JZYT = item["JZYT"] == null ? "" : item["JZYT"].ToString(),
                        QDYJ = item.SelectToken("GCFYJ") == null ? "" : item.SelectToken("GCFYJ").ToString(),
                        Height = item.SelectToken("MB_HEIGHT") == null ? 0 : item.SelectToken("MB_HEIGHT").ToObject<int>(),
                        IsCheck = item["IsCheck"].ToObject<bool>(),
                        PCB_GENERATE_PLACE = item["PCB_GENERATE_PLACE"].ToObject<int>()
                    }
                    );
            }

            return lists;
        }

        /// <summary>
        /// 根据建设用途加载建设类别，并将加载的建设类别与项目列表数据进行绑定
        /// </summary>
        /// <param name="lists"></param>
        public void RefreshData(List<ProjectListModel> lists)
        {
            // The lookup tree is built before binding, so the category editor is configured when
            // the rows first appear.
            BuidlJzyt();
            //给绑定数据锁定类型
            this._projectListModels = lists;
            // The field and the grid's data source refer to the same list object, so the list
            // passed in is the one later checked by button1_Click and GdFun.
            this.tlErrorInfo.DataSource = lists;
            this.tlErrorInfo.ExpandAll();
        }

        /// <summary>
        /// 检查项目列表数据的专业名称、建设类别、预算类型、建设用途和计价地区是否一致
        /// </summary>
        /// <returns></returns>
        private bool GdFun()
        {
            // These hold the reference values, taken from the first entry, that every other entry
            // must match.
            string gczy = "";
            string jjms = "";
            string bzlx = "";
            string jzyt = "";
            string gcszd = "";
            try
            {
                // Only the first entry is tested for empty fields, because the break after copying
                // its values ends the loop. For an empty list no reference is set and each count
                // comparison below is 0 against 0, so the method returns true.
                foreach (ProjectListModel t in this._projectListModels)
                {
                    if (string.IsNullOrEmpty(t.GCZY))
                    {
                        throw new Exception("专业名称不能为空！");
                    }
                    else if (string.IsNullOrEmpty(t.JZLB))
                    {
                        throw new Exception("建设类别不能为空！");
                    }
                    else if (string.IsNullOrEmpty(t.JZYT))
                    {
                        throw new Exception("建设用途不能为空！");
                    }
                    else if (string.IsNullOrEmpty(t.BZLX))
                    {
                        throw new Exception("预算类型不能为空！");
                    }

                    gczy = t.GCZY;
                    jzyt = t.JZYT;
                    jjms = t.JZLB;
                    bzlx = t.BZLX;
                    gcszd = t.GCSZD;

                    break;
                }

                // Each check counts entries equal to the reference and compares that with the
                // total. For example, GCZY values "A", "A", "B" give 2 against 3 and stop with the
                // specialty message. The order of the checks decides which message appears first.
                if (this._projectListModels.Where(x => x.GCZY.Equals(gczy)).ToList().Count !=
                    this._projectListModels.Count)
                {
                    throw new Exception("专业名称不相同，无法继续操作！");
                }
                if (this._projectListModels.Where(x => x.JZLB.Equals(jjms)).ToList().Count !=
                    this._projectListModels.Count)
                {
                    throw new Exception("建设类别不相同，无法继续操作！");
                }
                if (this._projectListModels.Where(x => x.BZLX.Equals(bzlx)).ToList().Count !=
                    this._projectListModels.Count)
                {
                    throw new Exception("预算类型不相同，无法继续操作！");
                }
                if (this._projectListModels.Where(x => x.JZYT.Equals(jzyt)).ToList().Count !=
                    this._projectListModels.Count)
                {
                    throw new Exception("建设用途不相同，无法继续操作！");
                }
                if (this._projectListModels.Where(x => x.GCSZD.Equals(gcszd)).ToList().Count !=
                    this._projectListModels.Count)
                {
                    throw new Exception("计价地区不相同，无法继续操作！");
                }

                // Every exception, whether thrown above or raised by a null field inside Equals,
                // ends in the catch, which shows its message and returns false.
                return true;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message, "系统提示");
                return false;
            }
        }

        private void BuidlJzyt()
        {
            // Three nested queries on qd_zgzdsfytlx build a tree. Type 2 rows under kind 0 are the
            // uses, type 3 rows whose kind is a use's id are its categories, and type 4 rows under
            // each category supply a list of texts.
            var db = SpecialtyDatabase.EstablishDefaultSpecialtyData();

            string sType = "2";
            string sKindID = "0";
            // The format strings put an empty string in {2} and sCondition in {3}, so with these
            // values no extra column or filter is added.
            string sCondition = "";

            //执行SQL语句，从数据库结果中读取符合SQL语句条件信息，存储在DataTable对象中
            DataTable dtSfyt = db.ExecuteDataTable(string.Format(@"select t.F_Code code, t.F_KindName text, {2} t.F_ID id from qd_zgzdsfytlx t where f_type = {0} and f_kindid = {1} {3} order by t.F_order", sType, sKindID, string.Empty, sCondition), CommandType.Text);

            //判断存储查找的结果对象为空时，退出程序
            if (dtSfyt == null)
            {
                // A null result at any level returns at once, leaving _jzytModel unset or partly
                // filled and skipping the editor setup at the end.
                return;
            }

            _jzytModel = new List<JzytModel>();

            foreach (DataRow dtSfRow in dtSfyt.Rows)
            {
                string id = dtSfRow["id"].ToString();
                string code = dtSfRow["code"].ToString();
                string text = dtSfRow["text"].ToString();
                List<JzglModel> jzgl = new List<JzglModel>();

                // The type and kind variables are reused for each level. The outer query was
                // already formatted, so changing them here affects only the inner queries.
                sType = "3";
                sKindID = id;
                sCondition = "";

                //执行SQL语句，从数据库结果中读取符合SQL语句条件信息，存储在DataTable对象中
                DataTable dtZjlb = db.ExecuteDataTable(string.Format(@"select F_ID as id, F_Code as code, F_KindName as text from qd_zgzdsfytlx where f_type = {0} and f_kindid = {1} {3} order by F_order", sType, sKindID, string.Empty, sCondition), CommandType.Text);
                if (dtZjlb == null)
                {
                    return;
                }

                foreach (DataRow dtZjlbRow in dtZjlb.Rows)
                {
                    string zjid = dtZjlbRow["id"].ToString();
                    string zjcode = dtZjlbRow["code"].ToString();
                    string zjtext = dtZjlbRow["text"].ToString();
                    List<string> sfzy = new List<string>();

                    sType = "4";
                    sKindID = zjid;
                    sCondition = "";

                    DataTable dtJzlb = db.ExecuteDataTable(string.Format(@"select F_ID as id, F_Code as code, F_KindName as text from qd_zgzdsfytlx where f_type = {0} and f_kindid = {1} {3} order by F_order", sType, sKindID, string.Empty, sCondition), CommandType.Text);
                    if (dtJzlb == null)
                    {
                        return;
                    }

                    foreach (DataRow dtJzlbRow in dtJzlb.Rows)
                    {
                        string jztext = dtJzlbRow["text"].ToString();
                        sfzy.Add(jztext);
                    }
                    // Each category keeps its code, its text and the texts of its type 4 children.
                    jzgl.Add(new JzglModel { C = zjcode, V = zjtext, Sfzy = sfzy });
                }
                // Each use is keyed by its code, with its text as the caption.
                _jzytModel.Add(new JzytModel { Key = code, Caption = text, JzglList = jzgl });
            }

            try
            {
                // Assigning the plain text editor to the category column and clearing ReadOnly
                // lets the cell be typed in; a failure is logged and the method returns.
                treeListColumn7.ColumnEdit = riNone;
                riNone.ReadOnly = false;
            }
            catch (Exception ex)
            {
                UcSysAPI.LogError(ex, "处理建设类别信息", false);
                return;
            }
        }

        private void LoadArea()
        {
        }

        private void tvArea_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 通过循环建设用途控件选中的值，来改变项目列表数据的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {
            // The use value is taken from the hidden Zbmb box, which the constructor fills with
            // the template path.
            var gczy = this.Gczy.Text;
            var jjms = this.Jjms.Text;
            var bzlx = this.Bzlx.Text;
            var jzyt = this.Zbmb.Text;

            // The method goes on when at least one of the four values is non-empty.
            if (gczy.Length < 1
                && jjms.Length < 1
                && bzlx.Length < 1
                && jzyt.Length < 1)
            {
                XtraMessageBox.Show(this, "至少需要选择一个要设置的值！", "系统提示");
                return;
            }

            try
            {
                //获取数据中列表的对象
                var data = this._projectListModels;
                foreach (var projectListModel in data)
                {
                    #region 循环赋值
                    // A value is applied only when it has more than one character, and then to
                    // every entry in the list.
                    if (gczy.Length > 1)
                    {
                        projectListModel.GCZY = gczy;
                    }
                    if (jjms.Length > 1)
                    {
                        projectListModel.JZLB = jjms;
                    }
                    if (bzlx.Length > 1)
                    {
                        projectListModel.BZLX = bzlx;
                        // The budget type is also written into the entry's MainObject, replacing
                        // an existing BZLX property or adding one.
                        if (projectListModel.MainObject.HaveProperty("BZLX"))
                        {
                            projectListModel.MainObject["BZLX"] = bzlx;
                        }
                        else if (!projectListModel.MainObject.HaveProperty("BZLX"))
                        {
                            projectListModel.MainObject.Add("BZLX", bzlx);
                        }
                    }
                    if (jzyt.Length > 1)
                    {
                        projectListModel.JZYT = jzyt;
                    }
                    #endregion
                }

                // The grid is rebound to the updated list before filtering, and the filtered list
                // then replaces the field that button1_Click and GdFun read.
                this.tlErrorInfo.DataSource = data;
                //权限过滤
                this._projectListModels = DataFilterHelper.FilterTaskList(_projectListModels);
            }
            catch (Exception ex)
            {
                // Errors are logged without a message box; entries updated before the failure keep
                // their new values.
                UcSysAPI.LogError(ex, "设置项目类型信息", false);
            }
        }

        /// <summary>
        /// 计价方案设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button4_Click(object sender, EventArgs e)
        {
            // Opens the pricing scheme form modally; nothing from it is read back here.
            var form = new frmMainQDTB();
            form.ShowDialog();
        }

        /// <summary>
        /// 选定的值赋值给全体控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSelect_EditValueChanged(object sender, EventArgs e)
        {
            // This acts only when the grid is bound to a DataView; with the model list bound by
            // RefreshData it does nothing.
            DataView dv = this.tlErrorInfo.DataSource as DataView;

            if (dv == null)
                return;

            bool select = this.chkSelect.GetBooleanEditValue();

            // Loops over the underlying table, so rows hidden by the view's filter are set too;
            // the table must have a "CheckBox" column.
            for (int i = 0; i < dv.Table.Rows.Count; i++)
            {
                dv.Table.Rows[i]["CheckBox"] = select;
            }

        }

        /// <summary>
        /// 设置批次页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button3_Click(object sender, EventArgs e)
        {
            // A shared helper shows the batch page settings; this form keeps no result from it.
            CommonBaseMethods.ShowSetPageForm();
        }


        private void button5_Click(object sender, EventArgs e)
        {
            // With no focused model, nothing opens.
            ProjectListModel item = this.tlErrorInfo.GetFocusedRow() as ProjectListModel;
            if (item == null)
                return;

            // The filter form opens for the focused entry's pricing region. On OK, the focused
            // cell of the focused column receives the form's qdgz value.
            QDFilterForm form = new QDFilterForm(item.GCSZD);
            if (form.ShowDialog() == DialogResult.OK)
            {
                item.GCMC = form.gc;
                item.GCMC = form.zy;
                item.GCMC = form.qd;
                item.GCMC = form.zj;
                item.GCMC = form.jz;
                item.GCMC = form.cls;
                item.GCMC = form.fj;
                tlErrorInfo.FocusedNode.SetValue(tlErrorInfo.FocusedColumn, form.qdgz);
            }
        }

        /// <summary>
        /// 自动检测
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // A focused model is required; its name and region seed the search.
            ProjectListModel item = this.tlErrorInfo.GetFocusedRow() as ProjectListModel;
            if (item == null)
                return;

            QDFilterForm form = new QDFilterForm(item.GCSZD);
            QDFilterGCZL gcModel = new QDFilterGCZL();

            // The action runs synchronously inside StartBusy, so the wait window stays up until
            // the search returns.
            Action<IWaitDialogChanger> action = (a) =>
            {
                form.SelectSpecialtyByItemName(item.GCMC, gcModel);
            };

            //开始忙事件
            StartBusy(action, this, "正在尝试自动检查" + item.GCMC + "下的特征值");
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // Opens the filter form with no region and ignores its result.
            QDFilterForm form = new QDFilterForm();
            form.ShowDialog();
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the work while a wait window over the owner shows the text; the window closes when it is done.
        /// </summary>
        private static void StartBusy(Action<IWaitDialogChanger> action, IWin32Window owner, string text)
        {
            // The using block disposes the wait window even if the action throws, and the
            // exception then reaches the caller.
            using (var changer = new WaitDialogChanger(text, "系统提示", owner))
            {
                action(changer);
            }
        }
    }
}
