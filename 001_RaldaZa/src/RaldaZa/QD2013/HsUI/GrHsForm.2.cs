/*
 * Partial WinForms dialog with fields for item selection, per-item tick state in _dic and its
 * controls, plus two helpers. CB8Folding reads the A8Folding switch from Cfy.ini under
 * StringHelper.SystemPath into the static _GR8Folding. OnCheck validates the factor typed in
 * TxtRation and answers each failure with a warning and a refocus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.Framework.Core.Helper;
using RaldaZa.QD2013.BusinessEvent;
using RaldaZa.QD2013.Forms.Document;
using RaldaZa.QD2013.Interface;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.WeiFenXiController;
using DataProcess;
using DataProcess.GlobalData;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// 目的工程年份换算，该窗体的作用就是调整
    /// 工程中的人材机或者工程项目的单价的
    /// </summary>
    public partial class GrHsForm : Form
    {
        /// <summary>
        /// 过滤的内容
        /// </summary>
        private Dictionary<XmItem, bool> _dic = new Dictionary<XmItem, bool>();

        /// <summary>
        /// 工程序列数字
        /// </summary>
        private IEnumerable<XmItem> _xmItems = null;

        /// <summary>
        /// 选择的工程项目
        /// </summary>
        private XmItem _selectXmItem = null;

        /// <summary>
        /// 该控件主要用来提供工程项目列表和可维护的工程关联
        /// 供用户选择和应用
        /// </summary>
        private XmSelector _xmSelector = null;

        /// <summary>
        /// 当前文档
        /// </summary>
        private IDocumentWorkspace _activeDoc = null;

        /// <summary>
        /// 换算操作
        /// </summary>
        private readonly List<RadioButton> _list = null;

        private CgHsGroup _cgHsGroup = null;

        private int _readOnlyCount = 0;
        private IContainer _components;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private ListView listView1;
        private Panel panel4;
        private ImageList imageList1;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton3;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Panel panel5;
        private SimpleButton simpleButton4;
        private SimpleButton simpleButton5;
        private Panel panel6;
        private Label label1;
        private GroupBox groupBox1;
        private SimpleButton simpleButton6;
        private GroupBox groupBox2;
        private Panel panel7;
        private Panel panel8;
        private TextBox TxtRation;
        private ListView listView2;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private XmSelectionControl xmSelectionControl1;
        private CheckBox checkBox1;
        private CheckBox checkBox2;

        /// <summary>
        /// 关于八折：添加一个复选框，系数为0.8
        /// 设置ace.8的值为1
        /// 当进入到窗口时判断这个值
        /// 所有的人材机都相应调整为八折
        /// 当取消是把再调整到原来的值即可
        /// </summary>
        public static void CB8Folding()
        {
            // _HasList acts as a busy flag: a call made while another is reading returns at once
            // and leaves _GR8Folding as it is.
            if (_HasList)
            {
                return;
            }

            _HasList = true;

            //全部人工，沙石水泥单价调整为八折
            RaldaZa.Framework.Core.Helper.IniFileHelper iniFile = new RaldaZa.Framework.Core.Helper.IniFileHelper();
            string value;

            // value is compared only when Read returns nonzero; a zero return, or any value other
            // than "1", leaves _GR8Folding false.
            _GR8Folding = (iniFile.Read("配置", "A8Folding", out value, StringHelper.SystemPath + "Cfy.ini") != 0) && value.Equals("1");
            // Cleared after the read, so the next call reads the file again.
            _HasList = false;
        }

        /// <summary>
        /// 鉴定是否符合条件
        /// 1：第一定额输入框应该有字符而且是个数
        /// 2：整个调整比例大于0.01% 和小于300%
        /// </summary>
        /// <returns></returns>
        private bool OnCheck()
        {
            // Blank or whitespace-only input is refused before parsing, and focus goes back to
            // TxtRation.
            if (TxtRation.Text.Trim().Length == 0)
            {
                MessageBoxHelper.ShowWarning("第一定额定额不能为空！");
                TxtRation.Focus();
                return false;
            }

            try
            {
                // Convert.ToDecimal parses with the current culture. Bad text throws
                // FormatException and too large a number throws OverflowException, and both are
                // caught below.
                var rado = Convert.ToDecimal(TxtRation.Text.Trim());

                // Both ends are excluded: 0.5 or 1.2 passes, while 0.001, 300 and any negative
                // value fail.
                if (rado <= 0.001M || rado >= 300 )
                {
                    MessageBoxHelper.ShowWarning("第一定额应在0.001和300之间！");
                    TxtRation.Focus();
                    // Selecting the whole text lets the user type over the bad value at once.
                    TxtRation.SelectionStart = 0;
                    TxtRation.SelectionLength = TxtRation.Text.Length;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any parse failure ends here, with the same focus and selection as a range
                // failure.
                MessageBoxHelper.ShowWarning("第一定额定额非法！");
                TxtRation.Focus();
                TxtRation.SelectionStart = 0;
                TxtRation.SelectionLength = TxtRation.Text.Length;
                return false;
            }

            // True only for a decimal strictly between 0.001 and 300.
            return true;
        }
    }
}
