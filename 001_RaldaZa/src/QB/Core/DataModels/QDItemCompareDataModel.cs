/*
 * A serializable row describing how one bill item compares across sources. It holds the items
 * being compared, their field-by-field differences, display text and flags. It has no constructor
 * and no logic, and callers fill it through setters, none of which raise change notifications.
 */
using System;
using System.Collections.Generic;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 清单项比较结果数据模型
    /// </summary>
    [Serializable]
    public class QDItemCompareDataModel
    {
        private string _path;
        private string _gcmc;
        private QB.Model.XmItem _oriValue;
        private QB.Model.XmItem _value1;
        /// <summary>
        /// Nothing in this class creates the list, so it stays null until a caller assigns one.
        /// </summary>
        private List<Difference<QB.Model.XmItem>> _difference;
        private string _message;
        private bool _isValid;
        private string _header;
        private bool _isHead;

        /// <summary>
        /// 投标单位名称
        /// </summary>
        public string Bidder
        {
            // An auto-property, unlike most members here, which wrap explicit fields; both kinds
            // behave the same.
            get;
            set;
        }

        /// <summary>
        /// 工程名称
        /// </summary>
        public string GCMC
        {
            get { return _gcmc; }
            set { _gcmc = value; }
        }

        /// <summary>
        /// 路径
        /// </summary>
        public string Path
        {
            // Read-only from outside, and no member of this class assigns the backing field.
            get { return _path; }
        }

        /// <summary>
        /// 原始值
        /// </summary>
        public QB.Model.XmItem OriValue
        {
            get { return _oriValue; }
        }

        /// <summary>
        /// 绑定值1
        /// </summary>
        public QB.Model.XmItem Value1
        {
            get { return _value1; }
            set { _value1 = value; }
        }

        /// <summary>
        /// 绑定值2
        /// </summary>
        public QB.Model.XmItem Value2
        {
            get;
            set;
        }

        /// <summary>
        /// 详细差异
        /// </summary>
        public List<Difference<QB.Model.XmItem>> Difference
        {
            get { return _difference; }
            set { _difference = value; }
        }

        /// <summary>
        /// 消息
        /// </summary>
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// 是否有差异
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Header
        {
            get { return _header; }
            set { _header = value; }
        }

        /// <summary>
        /// 是否是缩进
        /// </summary>
        public bool IsHead
        {
            get { return _isHead; }
            set { _isHead = value; }
        }
    }
}
