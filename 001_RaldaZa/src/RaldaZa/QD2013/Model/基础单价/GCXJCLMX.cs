/*
 * A row of four string fields, BH, MC, DW and XJ, each read and written through the inherited
 * attribute store under its own name. There is no constructor taking an owner.
 */
using System;

namespace RaldaZa.QD2013.Model.基础单价
{
    [Serializable]
    public class GCXJCLMX : Element
    {
        #region 模型
        public string BH
        {
            get { return AttributeValue("BH"); }
            set { AttributeValue("BH", value); }
        }

        public string MC
        {
            get { return AttributeValue("MC"); }
            set { AttributeValue("MC", value); }
        }
        public string DW
        {
            get { return AttributeValue("DW"); }
            set { AttributeValue("DW", value); }
        }
        public string XJ
        {
            get { return AttributeValue("XJ"); }
            set { AttributeValue("XJ", value); }
        }
        #endregion
    }
}
