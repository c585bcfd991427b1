/*
 * Holds the data of one pricing item: several tag strings, a rounding mode with its display name,
 * a coefficient, a specialty name, a category, a DeHs value and a list of Xhl entries. Almost
 * every property is a plain wrapper over its field. The exceptions are XmHzType and XmHzPropName,
 * which keep each other in step: setting the mode can rewrite the name, and setting the name
 * always recomputes the mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace RaldaZa.QD2013.Model.组价
{
    public class Dex : ZjXmItem
    {
        private string cgTag;
        private string grTag;
        private string thTag;
        private string yzgj;
        private XmHzType xmHzType;
        private string xmHzPropName;
        private bool isJxtzxm;
        private double xmHzXs;
        private string specialtyName;
        private string lb;
        private DeHs dehs;
        private List<Xhl> xhls;

        public Dex()
        {
        }

        /// <summary>
        /// 超高降效标记, 对应费用定义字段 
        /// </summary>
        public string CgTag
        {
            get { return cgTag; }
            set { cgTag = value; }
        }

        /// <summary>
        /// 高度降效标记, 对应费用定义字段 
        /// </summary>
        public string GrTag
        {
            get { return grTag; }
            set { grTag = value; }
        }

        /// <summary>
        /// 台班降效标记
        /// </summary>
        public string ThTag
        {
            get { return thTag; }
            set { thTag = value; }
        }

        /// <summary>
        /// 运增高降效标记
        /// </summary>
        public string Yzgj
        {
            get { return yzgj; }
            set { yzgj = value; }
        }

        /// <summary>
        /// Setting 四舍五入 or 取十门槛调1 also writes the matching name through the XmHzPropName setter,
        /// and that setter assigns xmHzType itself; the assignment below then stores the value
        /// again. For any other mode the stored name is left unchanged.
        /// </summary>
        public XmHzType XmHzType
        {
            get { return xmHzType; }
            set
            {
                if (value == RaldaZa.QD2013.Model.组价.XmHzType.四舍五入)
                {
                    this.XmHzPropName = "四取五入取整";
                }
                if (value == RaldaZa.QD2013.Model.组价.XmHzType.取十门槛调1)
                {
                    this.XmHzPropName = "取十门槛调1";
                }
                xmHzType = value;
            }
        }

        /// <summary>
        /// The setter maps the name back to a mode. An exact "四取五入取整" gives 四舍五入. Any string
        /// containing "取十门槛调1" gives 取十门槛调1. Every other string gives 分部分项取整, so "四舍五入" (not the
        /// exact text) maps to 分部分项取整.
        /// </summary>
        public string XmHzPropName
        {
            get
            {
                return xmHzPropName;
            }
            set
            {
                // The name is stored before the mode is derived, so the getter returns exactly
                // what was set, including a suffixed "取十门槛调1" string.
                xmHzPropName = value;
                if (value == "四取五入取整")
                {
                    xmHzType = RaldaZa.QD2013.Model.组价.XmHzType.四舍五入;
                }
                else if (value.Contains("取十门槛调1"))
                {
                    xmHzType = RaldaZa.QD2013.Model.组价.XmHzType.取十门槛调1;
                }
                else
                {
                    xmHzType = QD2013.Model.组价.XmHzType.分部分项取整;
                }
            }
        }

        public bool IsJxtzxm
        {
            get { return isJxtzxm; }
            set { isJxtzxm = value; }
        }

        public double XmHzXs
        {
            get { return xmHzXs; }
            set { xmHzXs = value; }
        }
        public string SpecialtyName
        {
            get { return specialtyName; }
            set { specialtyName = value; }
        }

        public string LB
        {
            get { return lb; }
            set { lb = value; }
        }

        public DeHs Dehs
        {
            get { return dehs; }
            set { dehs = value; }
        }

        public List<Xhl> Xhls
        {
            get
            {
                return xhls;
            }
            set
            {
                xhls = value;
            }
        }
    }
}
