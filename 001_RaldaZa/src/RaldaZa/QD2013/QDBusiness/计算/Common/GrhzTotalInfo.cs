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

        /// <summary>
        /// The total of the code hsbm, started with the labour and machine quantities and amounts of the items (xs: the
        /// factor they are taken with).
        /// </summary>
        public GrhzTotalInfo(string hsbm, double rgsl, double jxsl, double rghj, double jxhj, XmItem xm, double xs)
            : this(hsbm, rgsl, jxsl, rghj, jxhj, xm == null ? new List<XmItem>() : new List<XmItem> { xm }, xs)
        { }

        public GrhzTotalInfo(string hsbm, double rgsl, double jxsl, double rghj, double jxhj, List<XmItem> xms, double xs)
        {
            Hsbm = hsbm;
            Xs = xs;
            xmlist = new List<XmItem>(xms ?? new List<XmItem>());
            Total(rgsl, jxsl, rghj, jxhj);
        }
        #endregion

        /// <summary>汇总编码: the code the quantities are totalled by.</summary>
        public string Hsbm { get; set; }

        public double Xs { get; set; }

        /// <summary>The items totalled.</summary>
        public List<XmItem> XmItems
        {
            get { return xmlist ?? (xmlist = new List<XmItem>()); }
        }

        /// <summary>The totals: labour and machine quantities and amounts.</summary>
        public double HJRgsl { get { return RgSl; } }
        public double HJJxsl { get { return JxSl; } }
        public double HJRghj { get { return RgHj; } }
        public double HJJxhj { get { return JxHj; } }

        /// <summary>Adds the labour and machine quantities and amounts.</summary>
        public void Total(double rgsl, double jxsl, double rghj, double jxhj)
        {
            RgSl += rgsl;
            JxSl += jxsl;
            RgHj += rghj;
            JxHj += jxhj;
        }
    }
}
