using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 费率取定调整: runs the executed file adjustments of the settings (CSettings.AddinSetting.XGTZXMLB)
    /// on one unit (Dwgc) of a project.
    /// </summary>
    public class QdChangeFx
    {
        public enum EzCalMode
        {
            自动调整子目 = 0,
            自动狭义调整子目 = 1
        }

        public Document Document { get; set; }

        public bool GenConvert { get; set; }

        public bool IsCurrent { get; set; }

        public bool IsUpdateCallback { get; set; }

        public EzCalMode Mode { get; set; }

        /// <summary> The unit's place among the project's units. </summary>
        public int RegionIndex { get; set; }

        /// <summary> The region whose adjustments run; empty for all. </summary>
        public string Region { get; set; }

        public WorkMessages Work { get; set; }

        /// <summary>
        /// Runs the executed adjustments (those of the region, when one is given) on the unit.
        /// </summary>
        public void Start()
        {
            if (Document == null || RegionIndex < 0 || RegionIndex >= Document.Dwgcs.Count)
                return;
            Dwgc dwgc = Document.Dwgcs[RegionIndex];
            foreach (WjtzXm xm in CSettings.AddinSetting.XGTZXMLB)
            {
                if (!xm.IsExec || (!string.IsNullOrWhiteSpace(Region) && xm.Area != Region))
                    continue;
                xm.Document = Document;
                xm.DoExecWjtz(dwgc);
                if (Work != null)
                    Work.SendMessage(string.Format("{0}: {1}", dwgc.GcName, xm.Name));
            }
        }

        /// <summary>
        /// Runs the executed adjustments on the unit at regionIndex (the mode and the last index, the
        /// part within the unit, take no part here).
        /// </summary>
        public static void ExeChange(Document document, bool isCurrent, bool genConvert, int mode, int regionIndex, int index)
        {
            new QdChangeFx { Document = document, IsCurrent = isCurrent, GenConvert = genConvert, Mode = (EzCalMode)mode, RegionIndex = regionIndex }.Start();
        }
    }
}
