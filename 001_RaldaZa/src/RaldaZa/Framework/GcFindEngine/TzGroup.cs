using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.Framework.GcFindEngine
{
    /// <summary>
    /// Same members as QdTzGroup. ZjQd uses this class.
    /// </summary>
    public class TzGroup : List<Tz>
    {
        bool _useTextTz;

        /// <summary>
        /// 用文本格式输出
        /// </summary>
        public bool UseTextTz
        {
            get { return _useTextTz; }
            set { _useTextTz = value; }
        }

        string _textTz;

        public string TextTz
        {
            get { return _textTz; }
            set { _textTz = value; }
        }

        /// <summary>
        /// 获取行号列表
        /// </summary>
        /// <returns></returns>
        public string GetLines()
        {
            // Joins names that are not empty with commas. For example, "A", "" and "B" give "A,B".
            // A null name passes the filter and joins as empty, giving "A,,B".
            string lines = "";
            var items = this.Where(p => p.Mc != "");
            if (items.Count() > 0)
                lines = string.Join(",", (from item in items select item.Mc).ToArray()).Trim();
            if (lines.Length <= 0) return "";
            return lines;
        }
        /// <summary>
        /// 得分
        /// </summary>
        public int Score { get; set; }
        /// <summary>
        /// 索引
        /// </summary>
        public int Idx { get; set; }

        /// <summary>
        /// 特征编号 the group is kept under.
        /// </summary>
        public string key { get; set; }

        /// <summary>
        /// The bill item the group was first seen with.
        /// </summary>
        public QdGroup qdGroup { get; set; }

        #region 重写
        /// <summary>
        /// The hash is Idx alone. Equals is not overridden.
        /// </summary>
        public override int GetHashCode()
        {
            return Idx;
        }
        #endregion

    }
}
