/*
 * Plain data classes for the template that QtxmXxMb reads and edits. QtxmXxTables lists
 * QtxmXxTable entries, each with a name Mc, a rate number Bl and its rows in a QtxmXxFyTables
 * list. Each QtxmXxFyTable row carries a group title, project name, content, rate, checked flag,
 * input items and columns of the template database. Every member is a plain get/set property with
 * no checks.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.DataCenter
{
    /// <summary>
    /// 清单专项标准模板
    /// </summary>
    public class QtxmXxTables : List<QtxmXxTable>
    {
        
    }

    /// <summary>
    /// 清单专项项目名
    /// </summary>
    public class QtxmXxTable
    {
        private string _mc;
        /// <summary>
        /// ResetFyTable uses the tables whose Bl equals the requested rate. UpdateQtxmXxTable only
        /// touches tables with 20, 30, 40, 50, 60 or 70.
        /// </summary>
        private string _bl;

        public string Mc
        {
            get
            {
                return _mc;
            }
            set
            {
                _mc = value;
            }
        }

        public string Bl
        {
            get
            {
                return _bl;
            }
            set
            {
                _bl = value;
            }
        }

        /// <summary>
        /// This list may be null, and UpdateQtxmXxTable skips such a table.
        /// </summary>
        private QtxmXxFyTables _tables;

        public QtxmXxFyTables QtxmXxFyTables
        {
            get
            {
                return _tables;
            }
            set
            {
                _tables = value;
            }
        }
    }

    public class QtxmXxFyTables:List<QtxmXxFyTable>
    {
    }

    /// <summary>
    /// 清单专项费用内容名，和内容
    /// </summary>
    public class QtxmXxFyTable
    {
        string _fzbt;

        /// <summary>
        /// For rows whose Bl is not one of 20 to 70 in steps of ten, UpdateQtxmXxTable overwrites
        /// this with the owning table's Mc.
        /// </summary>
        public string Fzbt
        {
            get
            {
                return _fzbt;
            }
            set
            {
                _fzbt = value;
            }
        }
        /// <summary>
        /// 工程名称
        /// </summary>
        string _gcmc;

        /// <summary>
        /// ResetFyTable uses Gcmc as the new fee item's MC and Gclmc, and Gcnr as its Mode2.
        /// </summary>
        public string Gcmc
        {
            get
            {
                return _gcmc;
            }
            set
            {
                _gcmc = value;
            }
        }
        /// <summary>
        /// 工程内容
        /// </summary>
        string _gcnr;

        public string Gcnr
        {
            get
            {
                return _gcnr;
            }
            set
            {
                _gcnr = value;
            }
        }
        /// <summary>
        /// 工程费用
        /// </summary>
        string _bl;

        /// <summary>
        /// ResetFyTable copies this into the new fee item's BL, Fl and NzblValue, and skips rows
        /// whose value is min or zmxapjjf.
        /// </summary>
        public string Bl
        {
            get
            {
                return _bl;
            }
            set
            {
                _bl = value;
            }
        }

        bool _checked;

        /// <summary>
        /// Only rows with Checked true become fee items in ResetFyTable.
        /// </summary>
        public bool Checked
        {
            get
            {
                return _checked;
            }
            set
            {
                _checked = value;
            }
        }
        /// <summary>
        /// 费用内容
        /// </summary>
        private QtxmXxInputItems _inputitems;

        public QtxmXxInputItems QtxmXxInputItems
        {
            get
            {
                return _inputitems;
            }
            set
            {
                _inputitems = value;
            }
        }
        // A row of the template database (QtxmXxDB) and what the user chose of it in AddDefaultFeeFrm.
        /// <summary>项目名称</summary>
        public string XMMC { get; set; }
        /// <summary>序号</summary>
        public string XH { get; set; }
        /// <summary>分组</summary>
        public string SFZK { get; set; }
        /// <summary>是否选中</summary>
        public bool SELECTED { get; set; }
        /// <summary>选定的项目代码</summary>
        public string SELECTED_VALUE { get; set; }
        /// <summary>项目代码</summary>
        public string QTXMXHJZ_1_CODE { get; set; }
    }

    public class QtxmXxInputItems:List<QtxmXxInputItem>
    {
    }
}
