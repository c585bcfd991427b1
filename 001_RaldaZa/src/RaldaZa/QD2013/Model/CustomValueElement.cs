/*
 * Gives calculated elements a fee lookup by name. GetFyJe searches the Fy items and, on no match,
 * tries GetFyByBl and then GetFyByFxCatalog, stopping at the first that returns true. Here Fy is
 * empty and both hooks return false, so only subclass overrides can make a lookup succeed.
 */
using RaldaZa.Framework.Core;
using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public abstract class CustomValueElement : ValuationElement
    {
        /// <summary>
        /// Calced, CalcedInfo and Calcing are NonSerialized and XmlIgnore, so neither binary nor
        /// XML serialization keeps them; after loading they hold their default values.
        /// </summary>
        [NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        [TreeLeafNode]
        public bool Calced;

        /// <summary>
        /// 计算依赖于的条件
        /// </summary>
        [NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        public ICalcedInfo CalcedInfo;

        /// <summary>
        /// 计算时是否需要重新运算
        /// </summary>
        [NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        public int Calcing;

        public double GetFyJe(string name)
        {
            // Stays 0 when nothing matches, so a missing fee reads as 0.
            double value = 0;
            GetFyJe(name,ref value);
            return value;
        }

        public bool GetFyJe(string name, ref double value,bool iszb=false)
        {
            var fyItems = Fy;
            // With iszb, BH must equal name as text; otherwise both are compared as integers, so
            // "07" finds BH "7".
            var find = iszb ? FyListExtension.FindFyItemByBh(fyItems, name) : FyListExtension.FindFyItem(fyItems, name); 
            if (find != null)
            {
                value = find.JE;
                return true;
            }
            return GetFyByBl(name, ref  value) || GetFyByFxCatalog(name, ref value);
        }

        public override void InternalSetCalcState(bool calced)
        {
        }

        public string Bz
        {
            get { return AttributeValue("Bz"); }
            set { AttributeValue("Bz", value); }
        }

        //获取费用项，并考虑费率
        public virtual bool GetFyByBl(string name, ref double value)
        {
            return false;
        }

        /// <summary>
        /// The element's fee items, which GetFyJe searches; none here, an element with a fee
        /// table gives its items.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerable<FyItem> Fy
        {
            get { return System.Linq.Enumerable.Empty<FyItem>(); }
        }

        //获取机械费中第一个JE>0 的费用项
        public virtual bool GetFyByFxCatalog(string name, ref double value)
        {
            return false;
        }
    }

}
