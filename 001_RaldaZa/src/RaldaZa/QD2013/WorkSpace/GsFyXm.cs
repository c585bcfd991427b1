/*
 * Builds a tree of fee items from XML. Each element's attributes become the item's text, flag and
 * rate values, and each child element becomes a nested item built the same way. The constructor is
 * the only code that reads XML: it recurses through the child elements, then copies the parent's
 * BH into children that have none and the parent's IsHjx into every child. After that, the
 * properties are plain read/write values with no checks.
 */
namespace RaldaZa.QD2013.WorkSpace
{
    using RaldaZa.QD2013.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    public class GsFyXm
    {
        /// <summary>
        /// Nested items, one per child element in document order; created in the constructor, so it
        /// is never null and is empty for a leaf element.
        /// </summary>
        private List<GsFyXm> _DalrenorGsFyItems;
        private string _bh;
        private string _mc;
        private string _name;
        private string _jss;
        private string _zjss;
        private string _bz;
        private string _cExp;
        private string _jsbf;
        private bool _isHjx;
        private double _fl;
        private bool _isPrint;
        private bool _isExcWj;
        private string _fyMc;

        public GsFyXm(XElement element)
        {
            // Missing attributes fall back to the given defaults; MC is filled from the BZFile
            // attribute.
            this.MC = QcUtils.GetXmlAttribute(element, "BZFile", "");
            this.Name = QcUtils.GetXmlAttribute(element, "Name", "");
            this.JSS = QcUtils.GetXmlAttribute(element, "JSS", "");
            this.ZJSS = QcUtils.GetXmlAttribute(element, "ZJSS", "");
            this.Bz = QcUtils.GetXmlAttribute(element, "BZ", "");
            this.CExp = QcUtils.GetXmlAttribute(element, "CExp", "");
            this.JSBF = QcUtils.GetXmlAttribute(element, "JSBF", "");
            // A flag is true only for the integer 1, so "0" or "2" give false, while text that
            // isn't an integer makes Convert.ToInt32 throw and stops the whole build.
            this.IsHjx = Convert.ToInt32(QcUtils.GetXmlAttribute(element, "IsHjx", "0")) == 1;
            this.FL = Convert.ToDouble(QcUtils.GetXmlAttribute(element, "FL", "0"));
            this.IsPrint = Convert.ToInt32(QcUtils.GetXmlAttribute(element, "IsPrint", "0")) == 1;
            this.IsExcWj = Convert.ToInt32(QcUtils.GetXmlAttribute(element, "IsExcWj", "0")) == 1;
            this.FyMc = QcUtils.GetXmlAttribute(element, "FyMc", "");
            this.BH = QcUtils.GetXmlAttribute(element, "BH", "");
            this._DalrenorGsFyItems = new List<GsFyXm>();
            // Elements() yields the direct children of any name, so every child element, whatever
            // its tag, becomes an item.
            IEnumerable<XElement> enumerable = from x in element.Elements() select x;
            foreach (XElement element2 in enumerable)
            {
                // The child's constructor runs first and fills its own children from the child's
                // XML values, before the inheritance steps below.
                GsFyXm item = new GsFyXm(element2);
                this._DalrenorGsFyItems.Add(item);
                // BH is inherited only by a child whose own BH is empty: with parent BH "A", a
                // child with "" gets "A", while a child with "B" keeps "B".
                if (string.IsNullOrEmpty(item.BH))
                {
                    item.BH = this.BH;
                }
                // IsHjx is copied from the parent whatever the child's own attribute said; only
                // direct children are set here, because each child already set its own children
                // while it was being built.
                item.IsHjx = this.IsHjx;
            }
        }

        /// <summary>
        /// Returns the live list, so changes made through it change this item's children.
        /// </summary>
        public List<GsFyXm> DalrenorGsFyItems
        {
            get
            {
                return this._DalrenorGsFyItems;
            }
        }

        public string BH
        {
            get
            {
                return this._bh;
            }
            set
            {
                this._bh = value;
            }
        }

        public string MC
        {
            get
            {
                return this._mc;
            }
            set
            {
                this._mc = value;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public string JSS
        {
            get
            {
                return this._jss;
            }
            set
            {
                this._jss = value;
            }
        }

        public string ZJSS
        {
            get
            {
                return this._zjss;
            }
            set
            {
                this._zjss = value;
            }
        }

        public string Bz
        {
            get
            {
                return this._bz;
            }
            set
            {
                this._bz = value;
            }
        }

        public string CExp
        {
            get
            {
                return this._cExp;
            }
            set
            {
                this._cExp = value;
            }
        }

        public string JSBF
        {
            get
            {
                return this._jsbf;
            }
            set
            {
                this._jsbf = value;
            }
        }

        public bool IsHjx
        {
            get
            {
                return this._isHjx;
            }
            set
            {
                this._isHjx = value;
            }
        }

        public double FL
        {
            get
            {
                return this._fl;
            }
            set
            {
                this._fl = value;
            }
        }

        public bool IsPrint
        {
            get
            {
                return this._isPrint;
            }
            set
            {
                this._isPrint = value;
            }
        }

        public bool IsExcWj
        {
            get
            {
                return this._isExcWj;
            }
            set
            {
                this._isExcWj = value;
            }
        }

        public string FyMc
        {
            get
            {
                return this._fyMc;
            }
            set
            {
                this._fyMc = value;
            }
        }
    }
}
