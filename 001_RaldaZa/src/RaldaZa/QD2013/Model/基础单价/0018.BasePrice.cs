/*
 * Models a serializable price element that holds plain coded values and two child collections: a
 * nested list of the same element type and a fee collection, each built with this element passed
 * in. Both constructors tag the element with ElementType 基础单价. The child collections stay null
 * until GetChildElementList builds them or a caller assigns the properties, so code that reads
 * CLDJs or FYZC directly must allow for null.
 */
using System;

namespace RaldaZa.QD2013.Model.基础单价
{
    [Serializable]
    public class CLDJ : Element, IBasePrice
    {
        /// <summary>
        /// (构造函数)
        /// </summary>
        /// <param name="owner">属主集合</param>
        public CLDJ(object owner) :
            base(owner)
        {
            // Runs after base(owner). The parameterless constructor repeats this assignment
            // because it does not chain to this one.
            this.ElementType = ElementType.基础单价;
        }

        /// <summary>
        /// (构造函数)
        /// </summary>
		public CLDJ()
        {
            this.ElementType = ElementType.基础单价;
        }

        /// <summary>
        /// 获取元素的子元素
        /// </summary>
        /// <param name="isNew">是否新建的结合</param>
        /// <returns>子元素集合</returns>
        public override IElementList GetChildElementList(bool isNew = false)
        {
            // Each collection is built only when it is missing, unless isNew is true, in which
            // case a new empty one replaces whatever was there. Example: a first call with false
            // builds both, a second call with false returns the same CLDJs instance, and a call
            // with true returns a fresh empty list.
            if (CLDJs == null || isNew == true)
                this.CLDJs = new CLDJLst<CLDJ>(this);
            // FYZC is created under the same rule but is not returned. Only CLDJs serves as the
            // child list, and FYZC is reached through its own property.
            if (FYZC == null || isNew == true)
                this.FYZC = new FYZC<FYXM>(this);
            return CLDJs;
        }

        /// <summary>
        /// 编码
        /// </summary>
        private string bm;

        /// <summary>
        /// 编码
        /// </summary>
        public string BM
        {
            get
            {
                return bm;
            }
            set
            {
                bm = value;
            }
        }

        /// <summary>
        /// 合价
        /// </summary>
        private double hj;

        /// <summary>
        /// 合价
        /// </summary>
        public double HJ
        {
            get
            {
                return hj;
            }
            set
            {
                hj = value;
            }
        }

        /// <summary>
        /// 含量
        /// </summary>
        private string bl;

        /// <summary>
        /// 含量
        /// </summary>
        public string BL
        {
            get
            {
                return bl;
            }
            set
            {
                bl = value;
            }
        }

        private string appliedCLBH;

        public string AppliedCLBH
        {
            get
            {
                return appliedCLBH;
            }
            set
            {
                appliedCLBH = value;
            }
        }

        private double usedDJ;

        public double UsedDJ
        {
            get
            {
                return usedDJ;
            }
            set
            {
                usedDJ = value;
            }
        }

        private bool isApply;

        public bool IsApply
        {
            get
            {
                return isApply;
            }
            set
            {
                isApply = value;
            }
        }

        /// <summary>
        /// BL and BFB are strings while HJ and UsedDJ are doubles, so any numeric use of BL or BFB
        /// depends on the caller parsing them.
        /// </summary>
        private string bfb;

        public string BFB
        {
            get
            {
                return bfb;
            }
            set
            {
                bfb = value;
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string bz;

        /// <summary>
        /// 备注
        /// </summary>
        public string BZ
        {
            get
            {
                return bz;
            }
            set
            {
                bz = value;
            }
        }

        /// <summary>
        /// Cl列表
        /// </summary>
        private CLDJLst<CLDJ> cldjs;

        /// <summary>
        /// Cl列表
        /// </summary>
        public CLDJLst<CLDJ> CLDJs
        {
            get
            {
                return cldjs;
            }
            set
            {
                cldjs = value;
            }
        }

        /// <summary>
        /// Like CLDJs, this stays null until GetChildElementList runs or a caller sets it.
        /// </summary>
        private FYZC<FYXM> fyzc;

        public FYZC<FYXM> FYZC
        {
            get
            {
                return fyzc;
            }
            set
            {
                fyzc = value;
            }
        }
    }
}
