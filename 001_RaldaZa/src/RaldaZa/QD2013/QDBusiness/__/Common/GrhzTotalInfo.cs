using RaldaZa.QD2013.QDBusiness.计算.Common;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System;using System.Threading.Tasks;
using RaldaZa.QD2013.Model;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.QDBusiness.计算.Common
{
    /// <summary>
    /// 文件调整的工程信息
    /// </summary>
    internal class GrhzTotalInfo
    {
        #region 属性
        /// <summary>
        /// 人工工程量总和
        /// </summary>
        public double RgSl { get; set; }
        /// <summary>
        /// 人工总和
        /// </summary>
        public double RgHj { get; set; }
        /// <summary>
        /// 机械工程量总和
        /// </summary>
        public double JxSl { get; set; }
        /// <summary>
        /// 机械总和
        /// </summary>
        public double JxHj { get; set; }
        /// <summary>
        /// 工程项目
        /// </summary>
        public List<XmItem> xmlist
        {
            // Null until assigned. The four totals default to 0 until the caller fills them.
            get; set;
        }
        #endregion
        #region ctor
        /// <summary>
        /// ctor
        /// </summary>
        public GrhzTotalInfo()
        { }
        #endregion
    }
}
