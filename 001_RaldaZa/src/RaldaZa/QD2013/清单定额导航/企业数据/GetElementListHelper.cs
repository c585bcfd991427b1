using RaldaZa.QD2013.Model;
using System;

namespace RaldaZa.QD2013.清单定额导航.企业数据
{
    /// <summary>
    /// The forms of a bill's sub-number figures and the form type that works out an entry.
    /// </summary>
    public class GetElementListHelper
    {
        public GetElementListHelper(XmItem qd)
        {
            this.QdXm = qd;
            this.FormDataBY = new FormQdYbh(qd, "BY");
            this.FormDataDW = new FormQdYbh(qd, "DW");
            this.FormDataFX = new FormQdYbh(qd, "FX");
            this.FormDataRG = new FormQdYbh(qd, "RG");
            this.FormDataDX = new FormQdYbh(qd, "DX");
            this.FormDataQdNotSplit = new FormQdYbh(qd, "QdNotSplit");
            this.FormDataQdSplit = new FormQdYbh(qd, "QdSplit");
        }

        public XmItem QdXm { get; private set; }
        public object FormDataBY { get; private set; }
        public object FormDataDW { get; private set; }
        public object FormDataFX { get; private set; }
        public object FormDataRG { get; private set; }
        public object FormDataDX { get; private set; }
        public object FormDataQdNotSplit { get; private set; }
        public object FormDataQdSplit { get; private set; }

        /// <summary>
        /// Every entry is worked out by FormQdYbh.
        /// </summary>
        public Type GetFormType(string entry)
        {
            return typeof(FormQdYbh);
        }
    }
}
