/*
 * A user control that shows material rows in a tree list next to a list box and keeps the rows
 * ticked as a match in SelectData. The constructor builds the designer layout, stores the caller's
 * lists, adds columns and rebinds all materials before storing the four criterion flags. Ticking a
 * tree node runs DoSetNodeValue and SetNodeValue, which add rows to SelectData or take them out,
 * using the parent row's RefRow chain for single matches. Any of the four criterion boxes re-reads
 * all four, then hands Datas to _getDatas subscribers. Nothing can subscribe before construction
 * ends, so the GetDatas calls made by the constructor reach no listener.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.Framework.Common;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.UIControl;
using RaldaZa.Data.Winform.Common;

namespace QB.Presentation.Common
{
    public partial class ExcelMaterialData材料汇总投标 : UserControl
    {
        #region FIELD

        /// <summary>
        /// Rows handed to _getDatas listeners; replaced by BindMaterials and by CheckChanged, which
        /// stores a new list.
        /// </summary>
        List<CDataRow> _datas;

        List<string> _fields;

        /// <summary>
        /// 所有的材料内容
        /// </summary>
        List<CDataRow> _allMaterials;

        private List<CDataRow> _tempDatas;//临时变量,需要获取全部的材料显示
        private List<string> _fieldNames;
        private List<CDataRow> _matchMaterials;
        /// <summary>
        /// Holds the match selection in one of several shapes: null, a single CDataRow, an object[]
        /// or a list, as set by SetNodeValue.
        /// </summary>
        private object _matchedData;

        private CDataRow _currentData;

        /// <summary>
        /// 父级数据
        /// </summary>
        CDataRow _parentselectData;

        // 可匹配的列名
        List<string> _mstchFields;

        /// <summary>
        /// The criterion flags below are set from the constructor arguments and later overwritten
        /// by CheckChanged with the check boxes' states.
        /// </summary>
        string _filterValue;

        IEnumerable<XElement> _fieldElements;
        bool _useFieldList;

        string hzClInsteadValue;

        string replaceField;

        private bool _ischeckmc;
        private bool _ischeckdw;
        private bool _ischeckgg;
        private bool _ischeckdj;

        #endregion

        #region PROPERTY

        // 可选取的材料数据源
        public List<CDataRow> Datas
        {
            get
            {
                return _datas;
            }
            set
            {
                _datas = value;
            }
        }

        /// <summary>
        /// 可显示列名
        /// </summary>
        public List<string> Fields
        {
            get
            {
                return _fields;
            }
            set { _fields = value; }
        }

        /// <summary>
        /// 所有能用来匹配的材料
        /// </summary>
        public List<CDataRow> AllMaterials
        {
            get
            {
                return _allMaterials;
            }
            set
            {
                _allMaterials = value;
            }
        }

        /// <summary>
        /// 用来保存匹配选择的数据
        /// </summary>
        object _selectData;

        /// <summary>
        /// Not typed, because SetNodeValue stores a single row, an array or a list here; readers
        /// must test the runtime type as SetNodeValue does.
        /// </summary>
        public object SelectData
        {
            get
            {
                return _selectData;
            }
            set
            {
                _selectData = value;
            }
        }
        /// <summary>
        /// 父级数据
        /// </summary>
        public CDataRow ParentSelectData
        {
            get
            {
                return _parentselectData;
            }
            set
            {
                _parentselectData = value;
            }
        }

        /// <summary>
        /// 保存配置文件的文件名
        /// </summary>
        string ConfigFile
        {
            // A relative name, so File.Exists and XDocument.Load resolve it against the process's
            // current working directory.
            get
            {
                return "frmMaterialSelectable.xml";
            }
        }

        IEnumerable<XElement> XFields { get; set; }

        bool AutoShowField { get; set; }

        public List<string> MatchFields { get; set; }

        string HzClInsteadValue
        {
            get { return hzClInsteadValue; }
            set { hzClInsteadValue = value; }
        }

        string ReplaceField
        {
            get { return replaceField; }
            set { replaceField = value; }
        }

        public bool IsCheckMc
        {
            get { return _ischeckmc; }
            set { _ischeckmc = value; }
        }

        public bool IsCheckDw
        {
            get { return _ischeckdw; }
            set { _ischeckdw = value; }
        }

        public bool IsCheakGg
        {
            get { return _ischeckgg; }
            set { _ischeckgg = value; }
        }

        public bool IsCheakDj
        {
            get { return _ischeckdj; }
            set { _ischeckdj = value; }
        }

        #endregion

        #region LIFECYCLE

        /// <summary>
        /// 材料数据初始化构造
        /// </summary>
        /// <param name="forMatchMaterials">所有能用来匹配的材料</param>
        public ExcelMaterialData材料汇总投标(List<CDataRow> forMatchMaterials, List<CDataRow> datas, CDataRow parentcdb, string hzClInsteadValue, string replaceField, bool mc = false, bool dw = false, bool gg = false, bool dj = false)
        {
            InitializeComponent();

            // InitData does not read the flags, so assigning them afterwards leaves its result
            // unchanged.
            InitData(forMatchMaterials, datas, parentcdb,hzClInsteadValue,replaceField);

            _ischeckmc = mc;
            _ischeckdw = dw;
            _ischeckgg = gg;
            _ischeckdj = dj;
            
        }

        #endregion

        #region METHODS

        /// <summary>
        /// 汇总工料机窗口的参数及大小初始化
        /// </summary>
        private void InitData(List<CDataRow> forMatchMaterials, List<CDataRow> datas, CDataRow parentcdb, string hzClInsteadValue, string replaceField)
        {
            this._datas = datas;
            this._allMaterials = forMatchMaterials;
            // Both fields refer to the same list instance passed in, not to copies.
            this._matchMaterials = forMatchMaterials;

            this._parentselectData = parentcdb;
            this.hzClInsteadValue = hzClInsteadValue;
            this.replaceField = replaceField;

            // Adds columns before any binding; with _useFieldList false and XFields null this adds
            // only the Select edit column.
            InitFieldSelect();

            // 进行基本信息的填充
            this.lbMaterials.DisplayMember = "MC";
            // Neither radio button is checked yet, so this takes the all-materials branch, sets
            // Datas to AllMaterials and raises GetDatas once.
            BindAllDatas();
            rbAll.Checked = true;
            // Raises _getDatas a second time with the same Datas.
            GetDatas();
        }


        /// <summary>
        /// 初始化选择的列,每个模块可能需要前置显示的材料信息是不一样的,根据需要可以做个按钮来选择需要显示的列
        /// </summary>
        void InitConfigData()
        {
            // With no config file, XFields, AutoShowField and _mstchFields keep their previous
            // values.
            if (File.Exists(ConfigFile) == false)
                return;

            XDocument doc = XDocument.Load(ConfigFile);
            var elements = doc.Elements("MaterialDatas").Elements("Field");
            // Each Field element needs IsDefault and Match attributes holding "true" or "false"; a
            // missing attribute fails on .Value, and other text makes bool.Parse throw when the
            // query is enumerated.
            var defaultFields = elements.Where(e => bool.Parse(e.Attribute("IsDefault").Value));
            XFields = elements;

            // One default field is enough: afterwards InitFieldSelect shows only fields marked
            // IsDefault.
            if (defaultFields.Count() > 0)
                AutoShowField = true;

            var matchs = elements.Where(e => bool.Parse(e.Attribute("Match").Value));
            // Collects the Name attribute, not rawName, of every field marked Match.
            _mstchFields = matchs.Select(e => e.Attribute("Name").Value).ToList();
        }

        /// <summary>
        /// 初始化选择的列
        /// </summary>
        void InitFieldSelect()
        {
            if (_useFieldList)
            {
                // Fields must be non-null whenever this branch or the XFields branch runs.
                foreach (string field in Fields)
                {
                    TreeListColumn col = this.tlMaterialGrid.AddTextColumn(field);
                }
            }
            else if (XFields != null)
            {
                foreach (XElement e in XFields)
                {
                    // Example: with AutoShowField true, an element with IsDefault false is
                    // skipped; with AutoShowField false every element is considered.
                    bool bl = bool.Parse(e.Attribute("IsDefault").Value);
                    // 如果不是默认显示的无论是什么模板都要显示的则进行判断
                    if (AutoShowField == true && bl == false)
                        continue;

                    // 如果有默认配置信息,且默认信息就是false,则专门判断,不显示
                    string fieldName = e.Attribute("rawName").Value;
                    // A configured column is added only if its rawName is also one of the caller's
                    // Fields.
                    if (Fields.Contains(fieldName) == false)
                        continue;

                    TreeListColumn col = this.tlMaterialGrid.AddTextColumn(fieldName);
                }
            }

            // The Select edit column is added last on every path, so it follows all text columns.
            TreeListColumn editCol = this.tlMaterialGrid.AddEditColumn("Select");
        }


        /// <summary>
        /// 绑定所有数据,RadioButton
        /// </summary>
        public void BindAllDatas()
        {
            // Chooses the source by the radio buttons; only the all-materials path changes Datas.
            if (this.rbMached.Checked == true)
            {
                BindMatchedMaterial();
            }
            else
            {
                BindAllMaterials();
            }
        }


        /// <summary>
        /// 绑定已匹配数据
        /// </summary>
        void BindMatchedMaterial()
        {
            for (int i = this.lbMaterials.Items.Count - 1; i >= 0; i--)
            {
                CDataRow cdr = this.lbMaterials.Items[i] as CDataRow;
            }
        }


        /// <summary>
        /// 绑定所有数据
        /// </summary>
        void BindAllMaterials()
        {
            BindMaterials(AllMaterials);
        }


        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="datas"></param>
        void BindMaterials(List<CDataRow> datas)
        {
            // Replaces Datas with the given list itself and immediately notifies listeners.
            this.Datas = datas;
            GetDatas();
        }

        private void RebindData_Event(object sender, EventArgs e)
        {
            BindAllDatas();
        }

        private void lbMaterials_DoubleClick(object sender, EventArgs e)
        {
          
           
        }

        /// <summary>
        /// 从节点到表格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            // The tree list raises this when a node's check box changes; the node's data item is
            // expected to be a CDataRow.
            SetNodeValue(e.DataItem as CDataRow, e.Checked);
        }

        /// <summary>
        /// 设置单个节点的是否选中状态
        /// </summary>
        /// <param name="selectData"></param>
        /// <param name="bechecked"></param>
        void SetNodeValue(CDataRow selectData, bool bechecked)
        {
            // Unticking while the selection is a single row: clear it when that row, or the row it
            // refers to through RefRow, is the one unticked.
            if (bechecked == false)
            {
                CDataRow row = SelectData as CDataRow;
                if (row != null)
                {
                    if (row == selectData || row.RefRow == selectData)
                    {
                        SelectData = null;
                    }
                    else
                    {
                        IEnumerable<CDataRow> datas = SelectData as IEnumerable<CDataRow>;
                        bool bHaveData = false;
                        if (datas != null)
                        {
                            // Otherwise the unticked row must match some selected entry whose
                            // RefRow has the same BH; if none does, the user gets an error and the
                            // selection is kept.
                            bHaveData = datas.Any(v => v.RefRow != null && v.RefRow.BH == selectData.BH);
                        }

                        if (bHaveData == false)
                        {
                            MessageDxUtil.ShowError("与已匹配材料不符,请重新选择!");
                        }
                        else
                        {
                            var datasArr = (datas as object[]);

                            // Keeps the non-null entries whose RefRow is missing or has a
                            // different BH.
                            SelectData = datasArr != null ? datasArr.Where(v => v != null
                                                                                && ((v as CDataRow).RefRow == null || (v as CDataRow).RefRow.BH != selectData.BH)).ToList() : null;
                        }
                    }
                    // Every case where SelectData held a single row ends here, so the code below
                    // sees only null, arrays or lists in SelectData.
                    return;
                }
            }

            // The parent row is required for the rest of the method; without one the tick or
            // untick is ignored.
            CDataRow tmpRow = _parentselectData;

            //发生错误!
            if (tmpRow == null)
                return;

            var datasarr = SelectData as object[];
            List<CDataRow> matchedRows = SelectData as List<CDataRow>;
            var matchedselectdata = SelectData as CDataRow;
            if (bechecked == false)
            {
                if (datasarr != null)
                {
                    // Example: with rows whose BH values are 1, 2 and 3 selected, unticking the
                    // row with BH 2 leaves 1 and 3; an unticked BH not present leaves the
                    // selection unchanged.
                    bool bHaveData = datasarr.Any(v => (v as CDataRow).BH == selectData.BH);
                    if (bHaveData == false)
                        return;

                    SelectData = datasarr.Where(v => v != null
                                                       && (v as CDataRow).BH != selectData.BH).ToList();
                }
                else if (matchedRows != null)
                {
                    // A list is filtered only if some entry's RefRow shares the unticked row's BH;
                    // entries are then removed by object identity of RefRow, not by BH.
                    if (matchedRows.Exists(v => v.RefRow != null && v.RefRow.BH == selectData.BH) == false)
                        return;
                    SelectData = matchedRows.Where(v => v.RefRow != selectData).ToList();
                }
                else if (matchedselectdata != null)
                {
                    if (matchedselectdata.RefRow != null && matchedselectdata.RefRow.BH != selectData.BH)
                        return;

                    SelectData = null;
                    lbMaterials.SelectedIndex = lbMaterials.Items.Count - 1;
                }
            }
            else
            {
                if (datasarr != null)
                {
                    SelectData = datasarr.Concat(new[] { selectData }).ToArray();
                }
                // A List<CDataRow> selection becomes an array with the ticked row appended, e.g.
                // two rows become three.
                if (matchedRows != null)
                {
                    SelectData = matchedRows.Concat(new[] { selectData }).ToArray();
                }
                else if (matchedselectdata != null && matchedselectdata.RefRow == null)
                {
                    // A selected row that has no RefRow yet is linked as the RefRow of the
                    // parent's RefRow, and the selection is cleared; this needs the parent row to
                    // have a RefRow.
                    tmpRow.RefRow.RefRow = matchedselectdata;
                    SelectData = null;
                }
                else
                {

                    // With nothing of a known shape selected, the ticked row becomes the whole
                    // selection.
                    SelectData = selectData;
                }
            }
        }

        private void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
        }

        private void tlMaterialGrid_CustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
        {
        }

        private void tlMaterialGrid_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
        }


        #endregion
        /// <summary>
        /// 分析是否有选择Mc
        /// </summary>
        /// <param name="mc"></param>
        public delegate void Checkmc(bool mc);//代理
        /// <summary>
        /// 事件:选择的两者都有的包括mc
        /// </summary>
        public event Checkmc getIscheckmc;

        /// <summary>
        /// 分析是否有选择Dw
        /// </summary>
        /// <param name="dw"></param>
        public delegate void Checkdw(bool dw);
        /// <summary>
        /// 事件:选择的两者都有的包括dw
        /// </summary>
        public event Checkdw getIscheckdw;

        /// <summary>
        /// 分析是否有选择gg
        /// </summary>
        /// <param name="gg"></param>
        public delegate void Checkgg(bool gg);
        /// <summary>
        /// 事件:选择的两者都有的包括gg
        /// </summary>
        public event Checkgg getIscheckgg;

        /// <summary>
        /// 分析是否有选择dj
        /// </summary>
        /// <param name="dj"></param>
        public delegate void Checkdj(bool dj);
        /// <summary>
        /// 事件:选择的两者都有的包括dj
        /// </summary>
        public event Checkdj getIscheckdj;

        /// <summary>
        /// 比较复选框的结果
        /// </summary>
        private void GetMcCheck()
        {
            // Returns early in field-list mode; otherwise, when all four flags are false, raises
            // every criterion event with false, then raises the MC event with true if its box is
            // ticked.
            if (_useFieldList) return;
            if (_ischeckmc == false && _ischeckdw == false && _ischeckgg == false && _ischeckdj == false)
            {
                if (getIscheckmc != null)
                {
                    getIscheckmc(false);
                }
                if (getIscheckdw != null)
                {
                    getIscheckdw(false);
                }
                if (getIscheckgg != null)
                {
                    getIscheckgg(false);
                }
                if (getIscheckdj != null)
                {
                    getIscheckdj(false);
                }
            }
            if (chkMC.Checked == true)
            {
                if (getIscheckmc != null)
                {
                    getIscheckmc(true);
                }
            }
        }
        private void GetDwCheck()
        {
            // Same pattern as GetMcCheck without the field-list guard: all four events get false
            // when no flag is set, then the DW event gets true if chkDW is ticked.
            if (_ischeckmc == false && _ischeckdw == false && _ischeckgg == false && _ischeckdj == false)
            {
                if (getIscheckmc != null)
                {
                    getIscheckmc(false);
                }
                if (getIscheckdw != null)
                {
                    getIscheckdw(false);
                }
                if (getIscheckgg != null)
                {
                    getIscheckgg(false);
                }
                if (getIscheckdj != null)
                {
                    getIscheckdj(false);
                }
            }
            if (chkDW.Checked == true)
            {
                if (getIscheckdw != null)
                {
                    getIscheckdw(true);
                }
            }
        }
        private void GetGgCheck()
        {
            // Same pattern again, ending with the GG event raised with true when chkGG is ticked.
            if (_ischeckmc == false && _ischeckdw == false && _ischeckgg == false && _ischeckdj == false)
            {
                if (getIscheckmc != null)
                {
                    getIscheckmc(false);
                }
                if (getIscheckdw != null)
                {
                    getIscheckdw(false);
                }
                if (getIscheckgg != null)
                {
                    getIscheckgg(false);
                }
                if (getIscheckdj != null)
                {
                    getIscheckdj(false);
                }
            }
            if (chkGG.Checked == true)
            {
                if (getIscheckgg != null)
                {
                    getIscheckgg(true);
                }
            }
        }
        private void GetDjCheck()
        {
        }
        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            this.Datas = _datas;
            // All four criterion boxes share this handler, so any single tick re-reads every box
            // through CheckChanged, starting at row 0.
            this.CheckChanged(this.Datas, 0);
        }

        public delegate void DelegateGetDatas(List<CDataRow> Datas);

        /// <summary>
        /// Subscribers receive the current Datas list; it can be null if null was stored.
        /// </summary>
        public event DelegateGetDatas _getDatas;
         #region QBGJ-872 [已兼容Qf算法] 取消快捷汇总后,[工程量]列复选框的方式需要修改
        /// <summary>
        /// 取得数据
        /// </summary>
        public void GetDatas()
        {
            // With no subscriber this does nothing.
            if (_getDatas != null)
                _getDatas(this.Datas);
        }
        #endregion

        private void tlMaterialGrid_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
          
        }

        private void tlMaterialGrid_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// A matching criterion was ticked or unticked: the boxes' states become the criteria
        /// (IsCheckMc, IsCheckDw, IsCheakGg, IsCheakDj), and the rows from the given one on are handed
        /// on to the data listeners again.
        /// </summary>
        private void CheckChanged(List<CDataRow> datas, int index)
        {
            this.IsCheckMc = chkMC.Checked;
            this.IsCheckDw = chkDW.Checked;
            this.IsCheakGg = chkGG.Checked;
            this.IsCheakDj = chkDJ.Checked;
            // Skip returns a new list, so listeners get a copy; example: five rows with index 2
            // pass the last three, and index 0 passes all five.
            this.Datas = datas == null ? null : datas.Skip(index).ToList();
            GetDatas();
        }
    }
}
