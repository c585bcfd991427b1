/*
 * Lets the user view and edit tender-check tolerance settings held on the workspace document's
 * Dwgc, and stores them through QdbDAL. Init must be called after construction: it loads the
 * current block's local-parameter file, then copies Dwgc values into the text boxes, check boxes
 * and radio buttons. The save button reads the controls back into the six text properties and
 * QDEvaluationStr, writes them onto the same Dwgc and each entry of its GcDqCs, and then saves to
 * the same derived path. No control on this form changes NonCompeteFeeEvaluationStr or ZYCLSTB, so
 * they pass from load to save as they are.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.QDBusiness.投标检测
{
    public partial class CheckProjectByQbSettingForm : Form
    {

        /// <summary>
        /// Supplies the document whose file name, block name and Dwgc are read in both Init and the
        /// save handler.
        /// </summary>
        private readonly IDocumentWorkspace workspace;

        public CheckProjectByQbSettingForm(IDocumentWorkspace workspace)
        {
            this.workspace = workspace;

            //保留显示时的textbox所显示的值。
            _fbfxDownText = "≤";
            // Up values start empty while the matching down values start at "≤"; each of the six
            // is replaced from its text box when settings are saved.
            _fbfxUpText = "";

            _csfdDownText = "≤";
            _csfdUpText = "";

            _zyclDownText = "≤";
            _zyclUpText = "";

            // The preset values go into plain backing fields declared in the designer partial, so
            // they do not need the controls to exist yet.
            InitializeComponent();
            
        }

        public void Init()
        {
            // Replace removes every occurrence of the short name from the full path, so
            // "C:\a\proj.qdb" with short name "proj.qdb" gives "C:\a\", and the settings path
            // becomes "C:\a\(内部勿删)proj.qdb控制价系数设置.xml".
            string kzjPath = workspace.Document.FileName.Replace(workspace.Document.FileShortName, "");
            this.KzjXmlPath = kzjPath + "\\(内部勿删)" + workspace.Document.FileShortName + "控制价系数设置.xml";
            // Any exception ends loading silently, leaving the controls filled so far and the rest
            // at their designer values.
            try
            {
                object 危险性较大的工程key1 = this.KzjXmlPath;
                object 危险性较大的工程key2 = this.KzjXmlPath;
                Dwgc 危险性较大的工程 = this.workspace.Document.Dwgc;
                // Joins the directory part, the short name up to its first dot, "_", the current
                // block name and "_本地参数"; e.g. "C:\a\proj.qdb" in block "B1" gives
                // "C:\a\proj_B1_本地参数". The save handler builds the same string, and the two must
                // stay in step.
                string filepath = new string[]
                {
                     this.workspace.Document.FileName.Substring(0, this.workspace.Document.FileName.Length - this.workspace.Document.FileShortName.Length),
                     (this.workspace.Document.FileShortName.Split('.'))[0],
                     "_",
                     this.workspace.Document.CurrentBlockName,
                     "_本地参数"
                }.JoinAsString(string.Empty);
                // Runs before any Dwgc value is read, passing the settings XML path as key
                // together with the block's local-parameter path.
                QdbDAL.LoadFromFilePath(危险性较大的工程key1, filepath, out 危险性较大的工程key2);
                // Only the last non-null 综合单价 found across all items' ZcItems is kept; if there is
                // none, NonCompeteFeeEvaluationStr keeps its previous value.
                foreach (object obj in 危险性较大的工程.GetXmItems(false))
                {
                    XmItem xmItem = obj as XmItem;
                    foreach (ClItem clItem in xmItem.ZcItems())
                    {
                        bool flag = clItem.综合单价 != null;
                        if (flag)
                        {
                            this.NonCompeteFeeEvaluationStr = clItem.综合单价;
                        }
                    }
                }
                this.QDEvaluationStr = Convert.ToBoolean(危险性较大的工程.QDEvaluationStr);
                this.ZYCLSTB = Convert.ToBoolean(危险性较大的工程.ZYCLSTB);
                // Setting Checked raises checkBox1_CheckedChanged whenever the state changes, and
                // that handler writes QDEvaluationStr again; so when QBT_ZCJJF is true, the value
                // just read is replaced by true.
                this.checkBox1.Checked = Convert.ToBoolean(危险性较大的工程.QBT_ZCJJF);
                bool flag2 = 危险性较大的工程.GcDqCs != null;
                if (flag2)
                {
                    // Each entry overwrites the same controls, so the last entry in GcDqCs decides
                    // what is shown.
                    foreach (object obj in 危险性较大的工程.GcDqCs)
                    {
                        Dwgc dw=obj as Dwgc;
                        this.label8.Text = (dw.GcName != null) ? (dw.GcName + "：") : "：";
                        this.textBox_ZYCLXT.Text = dw.Qb_ZYCLXB;
                        this.textBox_ZYCLST.Text = dw.Qb_ZYCLXT;
                        this.checkBox2.Checked = Convert.ToBoolean(dw.QBT_ZYJF);
                        this.radioButton_费率.Checked = Convert.ToBoolean(dw.QBT_ZYJFSP_FL);
                        this.radioButton_金额.Checked = Convert.ToBoolean(dw.QBT_ZYJFSP_JE);
                    }
                }
                this.textBox_FBFXXT.Text = 危险性较大的工程.ImportantProjectsDown;
                this.textBox_FBFXST.Text = 危险性较大的工程.ImportantProjectsUp;
                this.textBox_CSFDXT.Text = 危险性较大的工程.MeasureProjectDown;
                this.textBox_CSFDST.Text = 危险性较大的工程.MeasureProjectUp;
                // This flag can only turn checkBox1 on, never off, so it overrides a false
                // QBT_ZCJJF.
                bool flag5 = 危险性较大的工程.Qb_ImportantProject_Qd;
                if (flag5)
                {
                    this.checkBox1.Checked = true;
                }
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Init reassigns KzjXmlPath, so a path set here before Init is replaced; it takes effect
        /// only when called after Init.
        /// </summary>
        public void SetKzjPath(string temppath)
        {
            KzjXmlPath = temppath;
        }

        #region ImportantProjects 主要项目

        /// <summary>
        /// Each of these six properties passes straight through to one backing field in the
        /// designer partial; the save handler fills them from the matching text boxes.
        /// </summary>
        public string _fbfxDownText
        {
            get
            {
                return this._CoordinateUrl_1;
            }
            set
            {
                this._CoordinateUrl_1 = value;
            }
        }
        /// <summary>
        /// The text-changed handlers do nothing; box contents are read only when settings are
        /// saved.
        /// </summary>
        private void textBox_FBFXXT_TextChanged(object sender, EventArgs e)
        {
            
        }

        public string _fbfxUpText
        {
            get
            {
                return this._CoordinateUrl_2;
            }
            set
            {
                this._CoordinateUrl_2 = value;
            }
        }

        private void textBox_FBFXST_TextChanged(object sender, EventArgs e)
        {
            
       
        }
        #endregion

        #region MeasureProject 措施费定额

        public string _csfdDownText
        {
            get
            {
                return this._CoordinateUrl_3;
            }
            set
            {
                this._CoordinateUrl_3 = value;
            }
        }

        private void textBox_CSFDXT_TextChanged(object sender, EventArgs e)
        {
            
        }

        public string _csfdUpText
        {
            get
            {
                return this._CoordinateUrl_4;
            }
            set
            {
                this._CoordinateUrl_4 = value;
            }
        }

        private void textBox_CSFDST_TextChanged(object sender, EventArgs e)
        {
           
        }
        #endregion

        #region Main ProjectText 主要材料/项目

        public string _zyclDownText
        {
            get
            {
                return this._CoordinateUrl_5;
            }
            set
            {
                this._CoordinateUrl_5 = value;
            }
        }

        private void textBox_ZYCLXT_TextChanged(object sender, EventArgs e)
        {
            
        }

        public string _zyclUpText
        {
            get
            {
                return this._CoordinateUrl_6;
            }
            set
            {
                this._CoordinateUrl_6 = value;
            }
        }

        private void textBox_ZYCLST_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Merges a typed bound with the previous one. A value with "±" or "＝" takes priority: the
        /// typed one first, else the old one. Empty, null or "0.0" typed text returns the old
        /// string if it has such a sign, else "". "~" and "-" become "～"; when the text has a
        /// marker and ends with one of ≥ ≤ ± ≈ ＝ ～, that last character is dropped, e.g. "5-" →
        /// "5～" → "5".
        /// </summary>
        private string getTextBoxString(string oriString, string tempTBText)
        {
            if (tempTBText == "" || tempTBText == null || tempTBText == "0.0")
            {
                if (oriString.IndexOf("±") != -1 || oriString.IndexOf("＝") != -1)
                    return oriString;
                else
                    return "";
            }
            tempTBText = tempTBText.Replace("~", "～");
            tempTBText = tempTBText.Replace("-", "～");
            if (tempTBText.IndexOf("易") != -1 || tempTBText.IndexOf("≤") != -1 || tempTBText.IndexOf("±") != -1 || tempTBText.IndexOf("＝") != -1 || tempTBText.IndexOf("～") != -1)
            {
                if (tempTBText.IndexOf("±") != -1 || tempTBText.IndexOf("＝") != -1)
                    return tempTBText;
                if (oriString.IndexOf("±") != -1 || oriString.IndexOf("＝") != -1)
                    return oriString;
                var matchs = Regex.Matches(tempTBText, "≥|≤|±|≈|＝|～");
                if (matchs[matchs.Count - 1].Index == tempTBText.Length - 1)
                    return tempTBText.Substring(0, tempTBText.Length - 1);
                return tempTBText;
            }
            if (oriString.IndexOf("±") != -1 || oriString.IndexOf("＝") != -1)
                return oriString;
            return tempTBText;
        }
        #endregion

        #region 费率/金额
        /// <summary>
        /// Like the text boxes, the radio buttons are read straight from Checked when saving.
        /// </summary>
        private void radioButton_费率_Click(object sender, EventArgs e)
        {
          
        }

        private void radioButton_金额_Click(object sender, EventArgs e)
        {
          
        }
        #endregion

        #region 保存关闭
        /// <summary>
        /// Closes the dialog without writing to the Dwgc or the file.
        /// </summary>
        private void btn_Determine_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        
        #region 打开虚拟文档调节主页
        /// <summary>
        /// Also passed to QdbDAL as the key in both load and save.
        /// </summary>
        public string KzjXmlPath
        {
            get
            {
                return this._kzjXmlPath;
            }
            set
            {
                this._kzjXmlPath = value;
            }
        }

        /// <summary>
        /// The six text properties and QDEvaluationStr are refreshed from the controls first, then
        /// copied onto the Dwgc, and only after that is SaveAs called.
        /// </summary>
        private void btn_SettingMain_Click(object sender, EventArgs e)
        {
            #region 锚定参数
            //参数1的要求
            _fbfxDownText = this.textBox_FBFXXT.Text;
            _fbfxUpText = this.textBox_FBFXST.Text;

            //参数2的要求
            _csfdDownText = this.textBox_CSFDXT.Text;
            _csfdUpText = this.textBox_CSFDST.Text;

            //参数3的要求
            _zyclDownText = this.textBox_ZYCLXT.Text;
            _zyclUpText = this.textBox_ZYCLST.Text;
            
            #endregion

            #region 是否比较清单
            
            // Re-reads checkBox1 so QDEvaluationStr matches the box at the moment of saving.
            if (checkBox1.Checked)
                QDEvaluationStr = true;
            else
                QDEvaluationStr = false;
            #endregion

            #region 保存本地控制价参数至危险性较大的工程
            // Unlike Init, a failure here is shown in a message box; Dwgc changes made before the
            // failure stay applied.
            try
            {
                object 危险性较大的工程key1 = KzjXmlPath;
                object 危险性较大的工程key2 = KzjXmlPath;
                Dwgc 危险性较大的工程 = workspace.Document.Dwgc;
                #region 危大工程赋值
                foreach (var item in 危险性较大的工程.GetXmItems(false))
                {
                    var zcfbItems = (item as XmItem).ZcItems();
                    foreach (ClItem item1 in zcfbItems)
                    {
                        // Only items that already had a 综合单价 receive NonCompeteFeeEvaluationStr,
                        // and null entries stay null; if NonCompeteFeeEvaluationStr is null, those
                        // items become null.
                        if (item1.综合单价 != null)
                        {
                            item1.综合单价 = NonCompeteFeeEvaluationStr;
                        }
                    }
                }

                危险性较大的工程.QDEvaluationStr = QDEvaluationStr;
                危险性较大的工程.ZYCLSTB = ZYCLSTB;
                // Each bound is stored with exactly one leading "≤": "5" and "≤≤5" both give "≤5"
                // because TrimStart removes every leading "≤", and an empty box gives "≤0".
                危险性较大的工程.ImportantProjectsDown = (textBox_FBFXXT.Text != "" && textBox_FBFXXT.Text != null)
                    ? "≤" + textBox_FBFXXT.Text.TrimStart('≤')
                    : "≤0";

                危险性较大的工程.ImportantProjectsUp = (textBox_FBFXST.Text != "" && textBox_FBFXST.Text != null)
                    ? "≤" + textBox_FBFXST.Text.TrimStart('≤')
                    : "≤0";

                危险性较大的工程.MeasureProjectDown = (textBox_CSFDXT.Text != "" && textBox_CSFDXT.Text != null)
                    ? "≤" + textBox_CSFDXT.Text.TrimStart('≤')
                    : "≤0";

                危险性较大的工程.MeasureProjectUp = (textBox_CSFDST.Text != "" && textBox_CSFDST.Text != null)
                    ? "≤" + textBox_CSFDST.Text.TrimStart('≤')
                    : "≤0";
                // Stores the same box state that Init restores from this property.
                危险性较大的工程.QBT_ZCJJF = checkBox1.Checked; 
                if (null != 危险性较大的工程.GcDqCs)
                {
                    // Every GcDqCs entry gets identical values, whereas Init showed only the last
                    // entry.
                    foreach (Dwgc item in 危险性较大的工程.GcDqCs)
                    {
                        item.GcName = label8.Text;
                        item.Qb_ZYCLXB = this.textBox_ZYCLXT.Text;
                        item.Qb_ZYCLXT = this.textBox_ZYCLST.Text;
                        item.QBT_ZYJF = checkBox2.Checked;
                        item.QBT_ZYJFSP_FL = radioButton_费率.Checked;
                        item.QBT_ZYJFSP_JE = radioButton_金额.Checked;
                    }
                }
                #endregion
                // The same material bounds and fee options are also stored on the top-level Dwgc
                // itself.
                危险性较大的工程.Qb_ZYCLXB = this.textBox_ZYCLXT.Text;
                危险性较大的工程.Qb_ZYCLXT = this.textBox_ZYCLST.Text;
                危险性较大的工程.QBT_ZYJF = this.checkBox2.Checked;
                危险性较大的工程.QBT_ZYJFSP_FL = this.radioButton_费率.Checked;
                危险性较大的工程.QBT_ZYJFSP_JE = this.radioButton_金额.Checked;

               
                // Uses the same directory, name stem, block name and "_本地参数" format that Init uses
                // when loading.
                string filepath =  this.workspace.Document.FileName.Substring(0, this.workspace.Document.FileName.Length - this.workspace.Document.FileShortName.Length) +
                 this.workspace.Document.FileShortName.Split('.')[0] + "_" + this.workspace.Document.CurrentBlockName + "_本地参数" ;
                //保存至xml文件
                QdbDAL.SaveAs(危险性较大的工程key1, filepath, out 危险性较大的工程key2);

            #endregion
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }
        #endregion

        #region 调整panel大小
        private void splitContainer1_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
           
        }

        /// <summary>
        /// Also fires when Init sets Checked in code, so QDEvaluationStr follows the box from
        /// loading onward.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                QDEvaluationStr = true;
            }
            else
            {
                QDEvaluationStr = false;
            }
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
