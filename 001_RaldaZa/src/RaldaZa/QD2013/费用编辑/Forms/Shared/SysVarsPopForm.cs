/*
 * Drop-down panel for editing an expression against system variables. It shows a source list, the
 * owner's variables in a list view, a row of operator keys, and a rich text box holding the
 * expression. The host sets JssString and CalcedInfo, which fill the box with slashes shown as
 * backslashes, then calls InitializeObject to fill the sources and the variables. Double-clicking
 * a variable or pressing a key inserts its wrapped name in blue, subject to the owner's rules, and
 * the host reads EditedJssString and IsJssChanged afterwards. Setting UsuaJss switches the panel
 * to a variant with its own buttons and message. Almost all data and rules come from the
 * ISysVarPopup owner.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using RaldaZa.QD2013.Model;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Collections;


namespace RaldaZa.QD2013.费用编辑.Forms.Shared
{
    /// <summary>
    /// 系统变量选择面板。
    /// </summary>
    public partial class SysVarsPopForm : UserControl
    {
        /// <summary>
        /// 获取系统变量定义的有效范围集合
        /// </summary>
        public FyList Fylist
        {
            // Asked from the owner on every read.
            get { return _owner.GetFyList(); }
        }

        private ICalcedInfo _calcedInfo;
        /// <summary>
        /// The expression as given by the host; CanJssEdit compares the edited text with it.
        /// </summary>
        private string _jssstring;
        private string _initialStr;
        public FyItem Item;
        /// <summary>
        /// Null for the normal panel; otherwise an array of one or two entries, read by the UsuaJss
        /// setter.
        /// </summary>
        private object[] _usuaJss;
        public PopupContainerControl PopControl;
        public bool CheckError;
        public bool IsAlreadyExchange = false;
        /// <summary>
        /// Source of the variables, sources and edit rules. It stays null with the parameterless
        /// constructor, and the methods that use it then throw.
        /// </summary>
        private ISysVarPopup _owner;
        /// <summary>
        /// Visible info items ordered by origin type. They are null until BandOriginFilter runs,
        /// and InitializeObject resets them.
        /// </summary>
        private IEnumerable<IInfoItem> _items;
        /// <summary>
        /// The source chosen in lstOrigins; the value 清单计价 hides items of origin Sje and Zte in
        /// BandItems.
        /// </summary>
        private string lastSelectOriginFilter;
        /// <summary>
        /// Group name used by BandItems to pick variables.
        /// </summary>
        private string curGruop;
        Hashtable ht;
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Label label2;
        private Panel panel2;
        private Panel panel5;
        private ListBox lstOrigins;
        private Panel panel4;
        private Label label1;
        private Panel panel3;
        private Panel panel6;
        private ListView lvItems;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ToolStrip toolStrip2;
        private ToolStripLabel toolStripLabel1;
        private ToolStripLabel txtInfo;
        private ToolStripButton btnClopyVarName;
        private FlowLayoutPanel pnlIdents;
        private Button button3;
        private Button button2;
        private Button button1;
        private RichTextBox txtJss;
        private ErrorProvider errorProvider1;
        private Label lblerror;
        private ToolStripButton toolStripButton1;
        private Button button4;
        /// <summary>
        /// 获取、设置当前表达式值
        /// </summary>
        public string JssString
        {
            get
            {
                return _jssstring;
            }
            set
            {
                // Every set refills the box through InitPop, dropping edits not yet read.
                _initialStr = value;
                _jssstring = value;
                InitPop();
            }
        }
        /// <summary>
        /// 初始化弹出界面。
        /// </summary>
        private void InitPop()
        {
            ///启用用户自定义
            if (UsuaJss != null)
            {
                // In the custom variant the box is not filled; only a two-entry array shows its
                // second entry as the message.
                if (UsuaJss.Length == 2)
                {
                    SetLabel(lblerror, UsuaJss[1].ToString());
                }
                return;
            }


            SetLabel(lblerror, "");
            errorProvider1.Clear();
            // A null expression becomes empty, so the getter gives "" after the first fill.
            if (_jssstring == null) _jssstring = "";

            // Slashes are shown as backslashes and EditedJssString turns them back: "A/B" shows as
            // "A\B" and reads back as "A/B".
            txtJss.Text = _jssstring.Replace('/', '\\');
        }
        /// <summary>
        /// 用户自定义界面，初始化
        /// </summary>
        public object[] UsuaJss
        {
            get { return _usuaJss; }
            set
            {
                _usuaJss = value;
                // Null brings back the normal panel: both tool buttons are shown and every visible
                // button in panel6 is hidden.
                if (value == null)
                {
                    toolStripButton1.Visible = true;
                    btnClopyVarName.Visible = true;
                    foreach (Control control in panel6.Controls)
                    {
                        if (control.Visible == true)
                            control.Visible = false;
                    }
                    return;
                }
                // One entry only shows the restore button. Two entries hide panel6's buttons, show
                // the second entry as the message, and show the button named by the first entry;
                // button1 to button3 also hide the tool buttons, while button4 leaves them shown.
                // Any other length changes nothing.
                switch (_usuaJss.Length)
                {
                    case 1:
                        button4.Visible = true;
                        break;
                    case 2:
                        toolStripButton1.Visible = true;
                        btnClopyVarName.Visible = true;
                        foreach (Control control in panel6.Controls)
                        {
                            if (control.Visible == true)
                                control.Visible = false;
                        }
                        SetLabel(lblerror, _usuaJss[1].ToString());
                        if (_usuaJss[0].ToString() == ("button1"))
                        {
                            button1.Visible = true;
                            toolStripButton1.Visible = false;
                            btnClopyVarName.Visible = false;
                        }
                        else if (_usuaJss[0].ToString() == ("button2"))
                        {
                            button2.Visible = true;
                            toolStripButton1.Visible = false;
                            btnClopyVarName.Visible = false;
                        }
                        else if (_usuaJss[0].ToString() == ("button3"))
                        {
                            button3.Visible = true;
                            toolStripButton1.Visible = false;
                            btnClopyVarName.Visible = false;
                        }
                        else if ((_usuaJss[0].ToString() == "button4"))
                        {
                            button4.Visible = true;
                        }

                        break;
                    default:
                        break;
                }
            }
        }

        public string CaptionString
        {
            get;
        }
        /// <summary>
        /// 获取、设置当前计算式　
        /// </summary>
        public ICalcedInfo CalcedInfo
        {
            get { return _calcedInfo; }
            set
            {
                // Also refills the box from _jssstring through InitPop.
                _calcedInfo = value;
                InitPop();
            }
        }

        public SysVarsPopForm()
        {
            InitializeComponent();
            ///初始化公式库
            ht = new Hashtable();
            // Loads name-to-equation pairs into ht; a repeated name makes Hashtable.Add throw.
            string sql = "select name,equation from " + SharedMethod.GetHashEquation() + "";

            System.Data.DataTable dt = DBHelper.ExecuteDataTable(sql);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ht.Add(dt.Rows[i][0].ToString(), dt.Rows[i][1].ToString());
            }
         
            EditorStyle = true;
        }

        /// <summary>
        /// Runs the parameterless constructor first, then stores the owner.
        /// </summary>
        public SysVarsPopForm(ISysVarPopup owner)
            : this()
        {
            _owner = owner;
        }

        
        private void BandItems()
        {
            // The first call loads _items, which also fills the source list.
            if (_items == null) BandOriginFilter();
            // With no group or an unmapped one, itemfilter stays 0. Because && binds before ||, an
            // item is then listed when its group is non-empty or equals curGruop, including a null
            // group when curGruop is null. 其他, 过滤信息项 and 其他变量 map to 3, 1 and 2, and then only
            // items of exactly that group are listed.
            int itemfilter = 0; //全部
            if (!string.IsNullOrEmpty(curGruop))
            {
                switch (curGruop)
                {
                    case "其他":
                        itemfilter = 3;
                        break;
                    case "过滤信息项":
                        itemfilter = 1;
                        break;
                    case "其他变量":
                        itemfilter = 2;
                        break;
                }
            }
            lvItems.BeginUpdate();
            lvItems.Items.Clear();

            // Rows come from the owner's fee list. The 清单计价 source drops items whose origin is Sje
            // or Zte.
            var itemSource = (IEnumerable<IInfoItem>)Fylist;
            if (lastSelectOriginFilter == "清单计价")
                itemSource = itemSource.Where(p => p.GetInfoItemOriginType() != InfoItemOriginType.Sje && p.GetInfoItemOriginType() != InfoItemOriginType.Zte);
            foreach (var item in itemSource)
            {
                if (!string.IsNullOrEmpty(item.EditorGroup) && itemfilter == 0||
                    item.EditorGroup == curGruop)
                {
                        // Every row is typed SysVar, so a double-click inserts it as [key].
                        if (curItemType != ItemType.SysVar)
                    {
                        curItemType = ItemType.SysVar;
                    }
                    AddItem(item, item.ItemName, item.ItemKey, curItemType);
                }
            }

            lvItems.EndUpdate();
        }

        private void BandOriginFilter()
        {
            // The owner's default source goes in first and is selected. Each other source name
            // follows once, in origin-type order, with the default skipped.
            lastSelectOriginFilter = _owner.GetDefaultOriginFilter();

            _items = _owner.GetInfoItems();
            // The query is deferred, so the owner's items are enumerated again each time _items is
            // read.
            _items = _items.Where(p => p.Visible);

            ///当前默认窗口筛选控件可见
            if (_owner.IsOriginFilterVisible)
            {
                lstOrigins.BeginUpdate();
                lstOrigins.Items.Add(lastSelectOriginFilter);
                _items = _items.OrderBy(p => p.GetInfoItemOriginType()).Select(p => p);

                var types = _items.Select(p => p.GetInfoItemOriginType());
                // Distinct origin types are mapped to filter names, then made distinct again,
                // since several types can map to one name.
                var filters = types.Distinct().Select(p => _owner.GetOriginFilterByInfoItemOriginType(p)).Distinct(new FuncComparer<string>((a, b) => a == b));

                foreach (var filter in filters)
                {
                    if (lastSelectOriginFilter.ToString() != filter)
                        lstOrigins.Items.Add(filter);
                }
                // Selecting index 0 raises SelectedIndexChanged, which stores the default source
                // in lastSelectOriginFilter again.
                if (lstOrigins.SelectedIndex < 0) lstOrigins.SelectedIndex = 0;
                lstOrigins.EndUpdate();
                return;
            }

            // With the source list hidden, the items are only ordered.
            _items = _items.OrderBy(p => p.GetInfoItemOriginType())
                     .Select(p => p);
        }

        private void BandGroups()
        {
        }

        private void Band()
        {
            // InitializeObject calls this before BandItems, so _items is already loaded when the
            // rows are built.
            BandOriginFilter();
            BandGroups();
        }


        private void lvItems_DoubleClick(object sender, EventArgs e)
        {

            // The row under the mouse is inserted, not the selected row; a double-click away from
            // any row does nothing.
            ListViewHitTestInfo lvhti = this.lvItems.HitTest(this.lvItems.PointToClient(Control.MousePosition));
            if (lvhti.Item != null)
            {
				SetLabel(lblerror,"");
                errorProvider1.Clear();
                // The row type picks the wrapping: Others gives [text], SysVar [key], Operation
                // the key unwrapped, and Originals [[key]]. Rows must be TypedListViewItem, as
                // AddItem makes them.
                switch (((TypedListViewItem)lvhti.Item).ItemType)
                {
                    case ItemType.Others:
                        /// 增加
                        this.AddNameToTxt("[" + lvhti.Item.Text + "]");
                        break;
                    case ItemType.SysVar:
                        /// 增加
                        this.AddNameToTxt("[" + lvhti.Item.Name + "]");
                        break;
                    case ItemType.Operation:
                        this.AddNameToTxt(lvhti.Item.Name);
                        break;
                    case ItemType.Originals:
                        this.AddNameToTxt("[[" + lvhti.Item.Name + "]]");
                        break;
                }
            }
        }

		#region 方法

		/// <summary>
		/// Maps a single name. A key of SharedMethod.GetBlList returns its value. Otherwise a row
		/// of Atxx_GcLbs with that name returns "$$", the number of XmglValueType.xmgl_gcl, ".",
		/// and the row's SJ. Otherwise the name comes back unchanged. The local ht hides the field
		/// of the same name.
		/// </summary>
		public string EnMathStrToCnMathStr(string name)
		{
			string str1, str2,str;

		    str = name;

		   Hashtable ht= SharedMethod.GetBlList();

			foreach (DictionaryEntry item in ht)
			{

				str1 = item.Key.ToString();
				str2 = item.Value.ToString();

				if (str1==name.ToString())
				{

					return str2;
				}
			}

            var dt = FyItem.Database.ExecuteDataTable("select * from Atxx_GcLbs where name=?", new Object[] { name });
            if (dt.Rows.Count>0)
            {
                return "$$" + (int)Enum.Parse(typeof(Enums.XmglValueType), "xmgl_gcl") + "." + dt.Rows[0]["SJ"].ToString() + "";
            }
            dt.Dispose();

            return str;
		}

		/// <summary>
		/// Colours s.Length characters starting at index i; the text there is not compared with s.
		/// </summary>
		public static void MySelect(RichTextBox tb, int i, string s, Color c)
		{
			tb.SelectionStart = i;  //光标所在位置;   
			tb.SelectionLength = s.Length;  //选中 s.Length 个字符;    
			tb.SelectionColor = c;  //颜色为 c;   

		}

		/// <summary>
		/// Colours blue every match that StringUtil.FormatString finds for each keyword. Each
		/// search resumes at the previous match's EndPosFix and stops at the first empty or null
		/// ContainString.
		/// </summary>
		public void Read_text(List<string> keyword)   //参:要提取的关键词   
		{
			if (keyword.Count == 0)
				return;
			string content = this.txtJss.Text;
            List<PieceStringInfo> pieceLst = new List<PieceStringInfo>();
			
			
            foreach(string key in keyword)
            {
                int rnIndex=0;
                while(true)
                {
                     PieceStringInfo psi = new PieceStringInfo();					
                    StringUtil.FormatString(content, key, out psi, rnIndex);
                    if(psi.ContainString==""||psi.ContainString==null)
                    {
                        break;
                    }
                    else
                    {
                        rnIndex=psi.EndPosFix;
                    }
                    pieceLst.Add(psi);
                }
            }
			foreach (PieceStringInfo item in pieceLst)
			{
                this.txtJss.SelectionStart = item.BeginPosFix;
				this.txtJss.SelectionLength = item.ContainString.Length;
				this.txtJss.SelectionColor = Color.Blue;

			}
		}

		
		/// <summary>
		/// 名称添加到txt
		/// </summary>
		/// <param name="name"></param>
		private void AddNameToTxt(string name)
        {
            // For a DaLei_FyInfo, 工程信息 is refused unless the count of distinct gcfl over the
            // project's units is exactly 1; a count of 0 or 2 shows the message and returns.
            if (name == "[工程信息]" || name == "$$3.工程造价")
            {
                if ( _calcedInfo as DaLei_FyInfo != null)
                {
                    int c = _owner.ExcuteDataReader("SELECT count(distinct gcfl) FROM Atxx_JsXxs where Code in (SELECT Bm from Rvw_ProjectFymx where AttachGcxmID = (select TreeID from Rvw_ProjectFymx where rowguid=?))", ((DaLei_FyInfo)_calcedInfo).ZD.Uid.ToString());
                    if (c != 1)
                    {
                        XtraMessageBox.Show("工程信息总价模式下，取工程信息数据必须保证各个单项工程的工程类别一致","提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
            }
            ///增加 是否超级管理员修改权限
			if (_owner.CanCalcExtendVar == false)
            {
                // Without extended rights, and unless the edited object is an XmItem, a plain name
                // (no [[, ((, < or ]]) that is a fee of Fylist is refused. The four 自定义 forms skip
                // the check.
                if (!(name == "[自定义]" || name == "自定义" || name == "<自定义>" || name == "((自定义))"))//自定义不受约束
                {
                    if(_calcedInfo as XmItem == null){
                    if ((name.IndexOf("[[") < 0 && name.IndexOf("((") < 0 && name.IndexOf("<") < 0))
                    {
                        if (name.IndexOf("]]") < 0)
                        {
                          {
                                if (!IsFyComputable(name))
                                {
                                    XtraMessageBox.Show("此处禁止引用费用或过滤信息变量。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                            }
                        }
                    }
                    }
                }
            }

            // The name replaces the selection or goes in at the caret, and is then selected and
            // coloured blue.
            if (this.txtJss.SelectedText == "")
            {
                this.txtJss.SelectedText = name;
                // After insertion the caret sits after the name. For example, inserting "[A]" at 5
                // leaves the caret at 8, and subtracting 3 selects positions 5 to 8.
                this.txtJss.SelectionStart = this.txtJss.SelectionStart - name.Length;
                this.txtJss.SelectionLength = name.Length;
                this.txtJss.SelectionColor = Color.Blue;
            }
            else
            {
                this.txtJss.SelectedText = "";
                this.txtJss.SelectedText = name;
                this.txtJss.SelectionStart = this.txtJss.SelectionStart - name.Length;
                this.txtJss.SelectionLength = name.Length;
                this.txtJss.SelectionColor = Color.Blue;
            }
        }

        private void AddName()
        {
            // Set referenced text to an empty string.
            this.txtJss.Text = "";
        }

        /// <summary>
        /// Returns false while the owner's ForeColorFalse is red. With jssChanged it is true only
        /// when the trimmed text differs from _jssstring.
        /// </summary>
        private bool CanJssEdit(bool jssChanged = false)
        {
            if (_owner.ForeColorFalse == Color.Red)
            {
                return false;
            }
            if (jssChanged)
            {
                return this.txtJss.Text.Trim() != _jssstring;
            }

            return true;

        }

        #endregion

        #region UI操作事件

        private void txtJss_TextChanged(object sender, EventArgs e)
        {
        }





        /// <summary>
        /// A key the owner recognises through GetHasGuifanKey is inserted by its caption. Any other
        /// click goes to the owner's KeyClick, if one is set.
        /// </summary>
        private void BtnClick(object sender, EventArgs e)
        {
            if (_owner.GetHasGuifanKey((Control)sender))
            {
                AddNameToTxt(((Control)sender).Text);
                return;
            }
            if (_owner.KeyClick != null)
            {
                _owner.KeyClick(sender, e);
            }
        }

        #endregion

        /// <summary>
        /// Every message, error text included, is shown in blue.
        /// </summary>
        private void SetLabel(Label label,string lab)
        {
            label.ForeColor = Color.Blue;
            label.Text = lab;
        }

        /// <summary>
        /// 复制当前选中的路径放到粘贴板里面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClopyVarName_Click(object sender, EventArgs e)
        {
            // Copies the selected variable's name wrapped by its info type: Fy gives [name], Info
            // [[name]], Const ((name)), and CalcPara the bare name. Any other type copies an empty
            // string.
            if (lvItems.SelectedItems.Count > 0)
            {
                object _selectedInfoItem = lvItems.SelectedItems[0].Tag;
                CClipboard cClipboard = new CClipboard();
                 string atext = "";
                 switch (((IInfoItem)_selectedInfoItem).GetInfoItemType())
                 {
                     case InfoItemType.Fy:
                         atext = "[" + ((TypedListViewItem)lvItems.SelectedItems[0]).Name.Trim() + "]";
                         break;

                     case InfoItemType.Info:
                         atext = "[[" + ((TypedListViewItem)lvItems.SelectedItems[0]).Name.Trim() + "]]";
                         break;

                     case InfoItemType.Const:
                         atext =  "((" + ((TypedListViewItem)lvItems.SelectedItems[0]).Name.Trim() + "))";
                         break;
                     case InfoItemType.CalcPara:
                         atext = ((TypedListViewItem)lvItems.SelectedItems[0]).Name.Trim();
                         break;
                 }
                 cClipboard.SetText(atext);
     }
        }

        /// <summary>
        /// For a FyItem, looks up its dm in Ecp_FyBm, and for other objects leaves the code empty.
        /// It stops unless SharedMethod.GetFyAttachGljf allows the object, then reloads through
        /// ArgumentTaskService with that code. When SharedMethod.NewOldInfo is set afterwards, the
        /// owner runs Tongji and the fee form is refreshed.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            string velex = string.Empty;
            if (_calcedInfo is FyItem)
            {
                velex = FyItem.Database.ExecuteScalarString("select dm from Ecp_FyBm where rowguid=?", new Object[] { ((FyItem)_calcedInfo).UID });
            }
            if (SharedMethod.GetFyAttachGljf(_calcedInfo) == false)
            {
                return;
            }

            ArgumentTaskService.JiaZaiBidaoDaoAdHoc(velex);

            if (SharedMethod.NewOldInfo==null)
            {
                return;
            }

            _owner.Tongji();
            SharedMethod.refreshFeeForm(velex);

        }

        private void button4_Click(object sender, EventArgs e)
        {
            // The restore button is shown only in a custom variant, where InitPop just shows the
            // message again.
            InitPop();
        }


        
        private void button2_Click(object sender, EventArgs e)
        {
            
        }

        private void button3_Click(object sender, EventArgs e)
        {
            
        }

        private void button1_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Row type used by BandItems; it is set to SysVar before each row is added.
        /// </summary>
        private ItemType curItemType;

        /// <summary>
        /// Whether the panel is shown as an editor's drop-down (set by the constructor).
        /// </summary>
        public bool EditorStyle { get; set; }

        /// <summary>
        /// The expression as edited in the panel, with the backslashes shown for slashes turned back.
        /// </summary>
        public string EditedJssString
        {
            get { return txtJss.Text.Trim().Replace('\\', '/'); }
        }

        /// <summary>
        /// Whether the edited expression differs from the one given, and the owner lets it be edited.
        /// </summary>
        public bool IsJssChanged
        {
            get { return CanJssEdit(true); }
        }

        /// <summary>
        /// Fills the origin filter and the variable list from the owner.
        /// </summary>
        public void InitializeObject()
        {
            // Clearing _items and the source list lets Band refill both from the owner without
            // listing any source twice.
            _items = null;
            lstOrigins.Items.Clear();
            Band();
            BandItems();
            // Init is raised only when Item has a Fxgc ancestor and a handler is attached.
            Fxgc fxgc = OwnerFxgc();
            if (Init != null && fxgc != null) Init(fxgc);
        }

        private void AddItem(IInfoItem item, string name, string key, ItemType itemType)
        {
            // Name holds the key, which insertion and copying use, and Tag holds the item; the
            // columns show name, key and value. item.Value must not be null.
            var lvi = new TypedListViewItem(name, itemType) { Name = key, Tag = item };
            lvi.SubItems.Add(key);
            lvi.SubItems.Add(item.Value.ToString());
            lvItems.Items.Add(lvi);
        }

        /// <summary>
        /// Whether a name may stand in the expression where fees and filter information may not be named: only names
        /// that are no fee of the owner's list.
        /// </summary>
        private bool IsFyComputable(string name)
        {
            // Trim removes every leading and trailing bracket, so [x] and [[x]] give the same key.
            // The name passes when there is no fee list or no fee matches it.
            string key = name.Trim('[', ']');
            return Fylist == null || Fylist.FindByBl(key) == null;
        }

        /// <summary>
        /// Builds the source list on the left and the variable list with its tool strip and variant
        /// buttons. Below them come the key row, the expression box and the message label.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Panel();
            this.label2 = new Label();
            this.panel2 = new Panel();
            this.panel5 = new Panel();
            this.lstOrigins = new ListBox();
            this.panel4 = new Panel();
            this.label1 = new Label();
            this.panel3 = new Panel();
            this.panel6 = new Panel();
            this.lvItems = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.toolStrip2 = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.txtInfo = new ToolStripLabel();
            this.btnClopyVarName = new ToolStripButton();
            this.toolStripButton1 = new ToolStripButton();
            this.pnlIdents = new FlowLayoutPanel();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.button4 = new Button();
            this.txtJss = new RichTextBox();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.lblerror = new Label();
            this.SuspendLayout();

            this.label2.Dock = DockStyle.Top;
            this.label2.Text = "来源";
            this.lstOrigins.Dock = DockStyle.Fill;
            this.lstOrigins.SelectedIndexChanged += (sender, e) =>
            {
                if (lstOrigins.SelectedItem != null) lastSelectOriginFilter = lstOrigins.SelectedItem.ToString();
            };
            this.panel5.Dock = DockStyle.Fill;
            this.panel5.Controls.Add(this.lstOrigins);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Width = 120;
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.label2);

            this.label1.Dock = DockStyle.Fill;
            this.label1.Text = "变量";
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Height = 20;
            this.panel4.Controls.Add(this.label1);
            this.columnHeader1.Text = "名称";
            this.columnHeader1.Width = 160;
            this.columnHeader2.Text = "变量";
            this.columnHeader2.Width = 80;
            this.columnHeader3.Text = "值";
            this.columnHeader3.Width = 80;
            this.lvItems.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3 });
            this.lvItems.Dock = DockStyle.Fill;
            this.lvItems.FullRowSelect = true;
            this.lvItems.HideSelection = false;
            this.lvItems.View = System.Windows.Forms.View.Details;
            this.lvItems.DoubleClick += this.lvItems_DoubleClick;
            this.toolStripLabel1.Text = "说明:";
            this.btnClopyVarName.Text = "复制变量名";
            this.btnClopyVarName.Click += this.btnClopyVarName_Click;
            this.toolStripButton1.Text = "重新加载";
            this.toolStripButton1.Click += this.toolStripButton1_Click;
            this.toolStrip2.Dock = DockStyle.Bottom;
            this.toolStrip2.Items.AddRange(new ToolStripItem[] { this.toolStripLabel1, this.txtInfo, this.btnClopyVarName, this.toolStripButton1 });
            this.button1.Text = "确定";
            this.button1.Visible = false;
            this.button1.Click += this.button1_Click;
            this.button2.Text = "取消";
            this.button2.Visible = false;
            this.button2.Click += this.button2_Click;
            this.button3.Text = "清除";
            this.button3.Visible = false;
            this.button3.Click += this.button3_Click;
            this.button4.Text = "还原";
            this.button4.Visible = false;
            this.button4.Click += this.button4_Click;
            this.panel6.Dock = DockStyle.Bottom;
            this.panel6.Height = 28;
            this.panel6.Controls.AddRange(new Control[] { this.button1, this.button2, this.button3, this.button4 });
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Controls.Add(this.lvItems);
            this.panel3.Controls.Add(this.toolStrip2);
            this.panel3.Controls.Add(this.panel6);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.panel4);

            // The operator keys: a click puts the key's caption into the expression (BtnClick).
            this.pnlIdents.Dock = DockStyle.Bottom;
            this.pnlIdents.Height = 30;
            foreach (string key in new[] { "+", "-", "*", "/", "(", ")" })
            {
                var btn = new Button { Text = key, Width = 30 };
                btn.Click += this.BtnClick;
                this.pnlIdents.Controls.Add(btn);
            }
            this.txtJss.Dock = DockStyle.Bottom;
            this.txtJss.Height = 48;
            this.txtJss.TextChanged += this.txtJss_TextChanged;
            this.lblerror.Dock = DockStyle.Bottom;
            this.lblerror.Height = 18;
            this.errorProvider1.ContainerControl = this;

            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlIdents);
            this.Controls.Add(this.txtJss);
            this.Controls.Add(this.lblerror);
            this.Size = new Size(520, 320);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Raised when the panel is filled for a row of a sub-project (分项工程): the host keeps the values before the edit.
        /// </summary>
        public event Action<Fxgc> Init;

        /// <summary>
        /// The sub-project the edited row belongs to; null when it belongs to none.
        /// </summary>
        private Fxgc OwnerFxgc()
        {
            for (Element e = Item == null ? null : Item.Parent; e != null; e = e.Parent)
                if (e is Fxgc) return (Fxgc)e;
            return null;
        }
    }
}
