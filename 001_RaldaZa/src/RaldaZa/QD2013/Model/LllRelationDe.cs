namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 理论量相关定额：a ration an item's consumption comes from, as the adjustment object's window lists it
    /// (ration code, name and unit, the ration's quantity, the item's consumption in it, and the bill item it stands under).
    /// </summary>
    public class LllRelationDe
    {
        /// <summary> 定额编号 </summary>
        public string SHIGJBH;
        /// <summary> 定额名称 </summary>
        public string SHIGJMC;
        /// <summary> 定额单位 </summary>
        public string SHIGDDW;
        /// <summary> 定额工程量 </summary>
        public double GCL_SL3;
        /// <summary> 材料在该定额中的用量 </summary>
        public double XIAOHLIANG;
        /// <summary> 定额所在的分项（清单项目）名称 </summary>
        public string FENXIANG;

        public LllRelationDe(XmItem de, double xhl)
        {
            SHIGJBH = de.BH;
            SHIGJMC = de.MC;
            SHIGDDW = de.DW;
            GCL_SL3 = de.SL;
            XIAOHLIANG = xhl;
            FENXIANG = de.ParentXm == null ? null : de.ParentXm.MC;
        }
    }
}
