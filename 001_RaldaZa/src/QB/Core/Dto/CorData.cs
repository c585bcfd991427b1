namespace QB.Core.Dto
{
    /// <summary>
    /// The main items and main materials (主要项目, 主要材料设备) a document holds for the settings
    /// window: ZYCL2 its main materials, ZYXM2 its main items.
    /// </summary>
    public class CorData
    {
        public ZYXMSBDATA ZYCL2 { get; set; }

        public ZYXMSBDATA ZYXM2 { get; set; }
    }

    /// <summary>
    /// One list of the settings window's rows: Datas the materials (and equipment), Datas2 the
    /// items.
    /// </summary>
    public class ZYXMSBDATA
    {
        public ZYCLSBDATA[] Datas { get; set; }

        public ZYCLSBDATA[] Datas2 { get; set; }
    }

    /// <summary>
    /// A row of the settings window's lists: code, name, specification, unit, quantity, price, and
    /// whether it is chosen as a main one.
    /// </summary>
    public class ZYCLSBDATA
    {
        public string BH { get; set; }

        public string MC { get; set; }

        public string GG { get; set; }

        public string DW { get; set; }

        public decimal SL { get; set; }

        public decimal DJ { get; set; }

        public bool IsZY { get; set; }
    }
}
