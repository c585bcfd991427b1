/*
 * Dialog for writing a calculation expression. The user types in the text box, inserts bracketed
 * names picked from the fee list or the element tree, or adds a minus sign. On OK the Chinese-form
 * text is translated into an English form: each name from the equation table is replaced by its
 * id_, and each fee name by its code. Every part of the result, split on SplitConsts.PlusSymbol,
 * must pass CalcPara.CanCompile before the dialog closes with OK. The fee list is filled when the
 * form loads, while the element tree is filled only when a caller passes elements to
 * LoadTreeListNode; callers then read MathStr_CN and MathStr_EN.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Collections;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using BrightIdeasSoftware;

namespace RaldaZa.QD2013.费用编辑.Forms.Shared
{
	public partial class CExpSettingFrm : System.Windows.Forms.Form
	{
        private string path;
        /// <summary>
        /// Fee names and codes, rebuilt by every LoadCalcParamList call: once when the form loads
        /// and again during each translation.
        /// </summary>
        private List<JssValue> _jssvaluelist;
        private string ratioText;
        private string quotaText;
        private System.Windows.Forms.GroupBox groupBox1;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.SimpleButton simpleButton20;
		private DevExpress.XtraEditors.SimpleButton simpleButton9;
		private DevExpress.XtraEditors.SimpleButton simpleButton18;
		private DevExpress.XtraEditors.SimpleButton simpleButton8;
		private DevExpress.XtraEditors.SimpleButton simpleButton17;
		private DevExpress.XtraEditors.SimpleButton simpleButton16;
		private DevExpress.XtraEditors.SimpleButton simpleButton7;
		private DevExpress.XtraEditors.SimpleButton simpleButton15;
		private DevExpress.XtraEditors.SimpleButton simpleButton6;
		private DevExpress.XtraEditors.SimpleButton simpleButton5;
		private DevExpress.XtraEditors.SimpleButton simpleButton4;
		private DevExpress.XtraEditors.SimpleButton simpleButton14;
		private DevExpress.XtraEditors.SimpleButton simpleButton13;
		private DevExpress.XtraEditors.SimpleButton simpleButton12;
		private DevExpress.XtraEditors.SimpleButton simpleButton3;
		private DevExpress.XtraEditors.SimpleButton simpleButton11;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private DevExpress.XtraEditors.SimpleButton simpleButton10;
        private bool CanEdit;
        /// <summary>
        /// Maps each equation id_, as text, to its name; LoadBlList rebuilds it on every
        /// translation.
        /// </summary>
        Hashtable BlList;


        private GroupBox groupBox2;
        private DevExpress.XtraEditors.SimpleButton simpleButton22;
        private TextBox Math_TextBox;
        private Button btnCancel;
        private Button btnOk;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private ObjectListView objlstvJss;
        private OLVColumn olvColumn1;
        private OLVColumn olvColumn2;
        private RaldaZa.UIControl.cxTreeList cxTLJss;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private OLVColumn olvColumnGroup;
        private ErrorProvider errorProvider1;
        private Label label1;
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        public CExpSettingFrm(string mathStr)
        {
            InitializeComponent();
            // A null expression gives an empty box.
            Math_TextBox.Text = mathStr ?? string.Empty;


        }

        /// <summary>
        /// Chinese-form expression. btnOk_Click sets it from the box before calling
        /// CnMathStrToEnMathStr, which reads it, so it must be set before any translation.
        /// </summary>
        public string MathStr_CN
        {
            get;
            set;
        }


        /// <summary>
        /// Result of the last translation; null until CnMathStrToEnMathStr has run.
        /// </summary>
        public string MathStr_EN
        {

            get;set;
           
        }

        /// <summary>
        /// Reads id_ and name of every equation row whose id_ is above 6. Hashtable.Add throws on a
        /// repeated key, so each id_ must appear only once.
        /// </summary>
        private void LoadBlList()
        {
            BlList = new Hashtable();

            string sql = "select id_, name from "+SharedMethod.GetHashEquation()+" where id_>6";

            System.Data.DataTable dt= DBHelper.ExecuteDataTable(sql);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                BlList.Add(dt.Rows[i][0].ToString(), dt.Rows[i][1].ToString());
            }
        }
        /// <summary>  
        /// 将中文表达式转换为英文表达式  
        /// </summary>  
        /// <returns></returns>  
        public string CnMathStrToEnMathStr()
		{
            string str1, str2,str;

            // Each Replace swaps a name wherever it occurs, and the brackets around it stay. For
            // example, "[人工费]" becomes "[RGF]" when the fee 人工费 has the code RGF. Hashtable
            // enumeration order is not fixed.
            str = MathStr_CN;

            LoadBlList();//加载公式库中的比例公式

            foreach (DictionaryEntry item in BlList)
            {

                str1 = item.Key.ToString();
                str2 = item.Value.ToString();

                str = str.Replace(str2, str1);

            }

            // Fee names are replaced after the equation names, from a fee list read fresh at this
            // point.
            LoadCalcParamList();

            foreach (JssValue item in _jssvaluelist)
            {

                str1 = item.EnJss.ToString();
                str2 = item.CnJss.ToString();

                // Fee entries with an empty name are skipped by LoadCalcParamList, so Replace is
                // never given an empty old value, which would make it throw.
                str = str.Replace(str2, str1);
			}
            
            MathStr_EN = str;
            
            // Sets OK already here; btnOk_Click resets it to None when a part fails, which keeps
            // the modal dialog open.
            DialogResult = DialogResult.OK;
            return str;
        }

        private void MathSettingFrm_Click(object sender, System.EventArgs e)
        {

        }		

		private void simpleButton22_Click(object sender, System.EventArgs e)
		{
		}

        private void BL_listBox_DoubleClick(object sender, System.EventArgs e)
        {
        }

		private void simpleButton10_Click(object sender, System.EventArgs e)
		{
		    // Tab 0 inserts the selected fee's name, and the other tab inserts the focused tree
		    // node's value 1, which is ElementName in nodes built by LoadTreeListNode. Either way
		    // the name, wrapped in [ ], replaces the box's selection or goes in at the caret.
		    if (xtraTabControl1.SelectedTabPageIndex==0)
			{
				var selectedAs = SelectedAs<JssValue>();
				if (selectedAs!=null)
				{
					this.Math_TextBox.SelectedText = string.Format("[{0}]", selectedAs.CnJss);
				}

			}
		    else
		    {
		        if (cxTLJss.FocusedNode!=null)
		        {
		            this.Math_TextBox.SelectedText = string.Format("[{0}]", cxTLJss.FocusedNode.GetValue(1)); 
		        }
		        
		    }

		}

		private void simpleButton11_Click(object sender, System.EventArgs e)
		{
			// Replaces the selection with a minus sign, or inserts one at the caret.
			this.Math_TextBox.SelectedText = "-";
		}

		private void Math_TextBox_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
            // With empty text only the error is shown and DialogResult is not touched, so the
            // dialog stays open.
            if (string.IsNullOrEmpty(Math_TextBox.Text))
            {
                errorProvider1.SetError(Math_TextBox,"请输入表达式");
                return;
            }
            MathStr_CN = Math_TextBox.Text;
            CnMathStrToEnMathStr();

			// Each part between separators is checked on its own, and the first part that fails is
			// named in the error message.
			string[] calcParams = MathStr_EN.Split(SplitConsts.PlusSymbol);
            foreach (string var in calcParams)
            {
                if (!CalcPara.CanCompile(var))
                {
                    Math_TextBox.Focus();
                    errorProvider1.SetError(Math_TextBox, "表达式\"" + var + "\"错误，请检查。");
                    // Undoes the OK set during translation so the form does not close.
                    DialogResult = DialogResult.None;
                    return;
                }
            }


			MathStr_CN = Math_TextBox.Text;
			DialogResult = DialogResult.OK;
		}

        private void btnCancel_Click(object sender, System.EventArgs e)
		{
            DialogResult = DialogResult.Cancel;
        }

        private void objlstvJss_DoubleClick(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Rebuilds the tree with one group node, 常用元素, under the first root node. Every element
        /// not of type List goes under it with its PYM, name, path and type. All nodes are then
        /// expanded, node clicks are hooked to insert the clicked name, and the four columns are
        /// added. Each call adds another NodeClick handler.
        /// </summary>
        public void LoadTreeListNode(IList elementlist)
        {
            cxTLJss.ReloadTreeListInfo();
            
            Action<TreeListNode, IList> fun = delegate(TreeListNode treeListNode, IList elements)
            {
                // True only for the first element added under the group node, and false for every
                // later one.
                bool flag=true;
                foreach (Element element in elements)
                {
                    TreeListNode treeListNode1 = treeListNode;
                 var obj=   treeListNode1.AddNode(new object[]
                    {
                        element.PYM,
                        element.ElementName,
                        element.ElementPath,
                        element.GetIntValue("ElementType")
                    },flag);
                 flag = false;

                }

               
            };
            // The filtered copy is created as the same runtime type as elementlist, so that type
            // needs a public parameterless constructor.
            IList list = (IList)Activator.CreateInstance(elementlist.GetType());
            foreach (Element item in elementlist)
            {
                if (item.ElementType != ElementType.List)
                {
                    list.Add(item);
                }
            }
            // Nodes[0] must exist after ReloadTreeListInfo, or this indexer throws.
            fun(cxTLJss.Nodes[0].AddNode(new string[] { "", "常用元素", null, "20" }, 0),
                list);


            cxTLJss.TreeView.ForEach(delegate(TreeListNode treeListNode)
                {
                    treeListNode.Expanded = true;
                });

            cxTLJss.TreeView.NodeClick += new NodeClickEventHandler(DoGetNodeValue);
            cxTLJss.AddColumn("拼音码", "PYM", 90,true);
            cxTLJss.AddColumn("名称", "Name", 90, false,true);
            cxTLJss.AddColumn("路径", "Path", 90,true);
            cxTLJss.AddColumn("ElementType","ElementType",90,true);
            
        }

        /// <summary>
        /// Inserts through the insert button's handler, so the name goes in only while the tree tab
        /// is selected. GetValue(1) must not be null, because ToString is called on it.
        /// </summary>
        protected void DoGetNodeValue(object sender, RaldaZa.UIControl.GetNodeValueEventArgs e)
        {
            TreeListNode node = cxTLJss.TreeView.FocusedNode;
            if (node != null && !string.IsNullOrEmpty(node.GetValue(1).ToString()))
            {
                simpleButton10_Click(null, EventArgs.Empty);
            }
        }


        private void cxTLJss_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The values an expression may name: the fees of the active unit's fee table, each by its name
        /// (CnJss) and code (EnJss), grouped by the table; none without an open project.
        /// </summary>
        private void LoadCalcParamList()
        {
            _jssvaluelist = new List<JssValue>();
            IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace();
            FyTable table = workspace == null || workspace.ActiveCatalog == null ? null : workspace.ActiveCatalog.GetDefaultTable();
            if (table == null || table.FyItems == null)
                return;
            foreach (FyItem item in table.FyItems)
            {
                // Entries with an empty name or code are left out.
                if (string.IsNullOrEmpty(item.Objname) || string.IsNullOrEmpty(item.Code))
                    continue;
                _jssvaluelist.Add(new JssValue { CnJss = item.Objname, EnJss = item.Code, Group = table.Name });
            }
        }

        /// <summary>
        /// The list's selected value as T; null when none is selected.
        /// </summary>
        private T SelectedAs<T>() where T : class
        {
            return objlstvJss.SelectedObject as T;
        }

        /// <summary>
        /// Only the fee list is filled here; the tree tab stays empty unless LoadTreeListNode is
        /// called.
        /// </summary>
        private void CExpSettingFrm_Load(object sender, EventArgs e)
        {
            LoadCalcParamList();
            objlstvJss.SetObjects(_jssvaluelist);
        }

        /// <summary>
        /// The window's controls: the expression box with the insert and operator buttons, the values to
        /// insert (tab 计算参数: the fee list; tab 常用元素: the element tree), OK and cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.simpleButton10 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton11 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton22 = new DevExpress.XtraEditors.SimpleButton();
            this.Math_TextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.objlstvJss = new BrightIdeasSoftware.ObjectListView();
            this.olvColumn1 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn2 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnGroup = new BrightIdeasSoftware.OLVColumn();
            this.cxTLJss = new RaldaZa.UIControl.cxTreeList();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.SuspendLayout();
            // the expression
            this.label1.Name = "label1";
            this.label1.Text = "表达式";
            this.label1.Location = new System.Drawing.Point(10, 20);
            this.label1.AutoSize = true;
            this.Math_TextBox.Name = "Math_TextBox";
            this.Math_TextBox.Location = new System.Drawing.Point(60, 16);
            this.Math_TextBox.Size = new System.Drawing.Size(380, 21);
            this.Math_TextBox.TextChanged += new System.EventHandler(this.Math_TextBox_TextChanged);
            this.simpleButton22.Name = "simpleButton22";
            this.simpleButton22.Text = "清空";
            this.simpleButton22.Location = new System.Drawing.Point(450, 15);
            this.simpleButton22.Click += new System.EventHandler(this.simpleButton22_Click);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Text = "计算式";
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Height = 50;
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.Math_TextBox);
            this.groupBox2.Controls.Add(this.simpleButton22);
            // the insert and operator buttons
            this.simpleButton10.Name = "simpleButton10";
            this.simpleButton10.Text = "插入";
            this.simpleButton10.Location = new System.Drawing.Point(10, 20);
            this.simpleButton10.Click += new System.EventHandler(this.simpleButton10_Click);
            this.simpleButton11.Name = "simpleButton11";
            this.simpleButton11.Text = "-";
            this.simpleButton11.Location = new System.Drawing.Point(10, 50);
            this.simpleButton11.Click += new System.EventHandler(this.simpleButton11_Click);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Text = "操作";
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox1.Width = 100;
            this.groupBox1.Controls.Add(this.simpleButton10);
            this.groupBox1.Controls.Add(this.simpleButton11);
            // the values to insert
            this.olvColumn1.AspectName = "CnJss";
            this.olvColumn1.Text = "名称";
            this.olvColumn1.Width = 160;
            this.olvColumn2.AspectName = "EnJss";
            this.olvColumn2.Text = "代码";
            this.olvColumn2.Width = 100;
            this.olvColumnGroup.AspectName = "Group";
            this.olvColumnGroup.Text = "分组";
            this.olvColumnGroup.Width = 100;
            this.objlstvJss.Name = "objlstvJss";
            this.objlstvJss.AllColumns.Add(this.olvColumn1);
            this.objlstvJss.AllColumns.Add(this.olvColumn2);
            this.objlstvJss.AllColumns.Add(this.olvColumnGroup);
            this.objlstvJss.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.olvColumn1, this.olvColumn2, this.olvColumnGroup });
            this.objlstvJss.Dock = System.Windows.Forms.DockStyle.Fill;
            this.objlstvJss.FullRowSelect = true;
            this.objlstvJss.MultiSelect = false;
            this.objlstvJss.View = System.Windows.Forms.View.Details;
            this.objlstvJss.DoubleClick += new System.EventHandler(this.objlstvJss_DoubleClick);
            this.cxTLJss.Name = "cxTLJss";
            this.cxTLJss.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cxTLJss.DoubleClick += new System.EventHandler(this.cxTLJss_DoubleClick);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Text = "计算参数";
            this.xtraTabPage1.Controls.Add(this.objlstvJss);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Text = "常用元素";
            this.xtraTabPage2.Controls.Add(this.cxTLJss);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.TabPages.Add(this.xtraTabPage1);
            this.xtraTabControl1.TabPages.Add(this.xtraTabPage2);
            // OK and cancel
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "确定";
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.groupBox1.Controls.Add(this.btnOk);
            this.groupBox1.Controls.Add(this.btnCancel);
            this.errorProvider1.ContainerControl = this;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(620, 420);
            this.Name = "CExpSettingFrm";
            this.Text = "计算式设置";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Click += new System.EventHandler(this.MathSettingFrm_Click);
            this.Load += new System.EventHandler(this.CExpSettingFrm_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One insertable value: CnJss is the name shown and inserted, EnJss the code that replaces
        /// it in MathStr_EN, and Group the fee table's name shown in the 分组 column.
        /// </summary>
        public class JssValue
        {
            private string cnJss;
            private string enJss;
            private string group;


            public string CnJss
            {
                get { return cnJss; }
                set { cnJss = value; }
               
            }

            public string EnJss
            {
                get { return enJss; }
                set { enJss = value; }

            }

            public string Group
            {
                get { return group; }
                set { group = value; }

            }

        }
    }
}
