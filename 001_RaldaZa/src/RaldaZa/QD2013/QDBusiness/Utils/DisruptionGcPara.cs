/*
 * Holds a set of option values as public auto-properties with no logic of its own. Nothing in the
 * class checks, links or orders them. The empty constructor leaves every bool false, every number
 * zero, and every string or reference property null until a caller assigns it.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.QDBusiness.Utils;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    public class DisruptionGcPara
    {
        public DisruptionGcPara()
        {

        }

        public bool IsDeMerge { get; set; }
        public bool IsReplaceDebh { get; set; }
        public bool IsReplaceDemc { get; set; }
        public bool IsDeGclXs { get; set; }
        public string deXsSymbol { get; set; }
        /// <summary>
        /// deXsBegin and deXsEnd are independent doubles, and nothing here requires Begin to be at
        /// most End, so any check has to happen where they are read.
        /// </summary>
        public double deXsBegin { get; set; }
        public double deXsEnd { get; set; }
        public bool IsHlXs { get; set; }
        public bool HasXhlHsjl { get; set; }
        public bool ChangeZc { get; set; }
        public bool ChangeSb { get; set; }
        public string hlXsSymbol { get; set; }
        /// <summary>
        /// The three Begin/End pairs that follow all share the single hlXsSymbol string above
        /// rather than having one each.
        /// </summary>
        public double rgHlXsBegin { get; set; }
        public double rgHlXsEnd { get; set; }
        public double clHlXsBegin { get; set; }
        public double clHlXsEnd { get; set; }
        public double jxHlXsBegin { get; set; }
        public double jxHlXsEnd { get; set; }

        public bool IsBcDebh { get; set; }
        public bool IsDeSort { get; set; }
        public bool ChangeZjfs { get; set; }
        /// <summary>
        /// The rate properties are plain ints with no range check, so negative or very large values
        /// are accepted as they are.
        /// </summary>
        public int Hj2DjRate { get; set; }
        public int Dj2HjRate { get; set; }
        public bool IsChangeKzjCl { get; set; }
        public int BcclRate { get; set; }
        public bool ChangeHsjl { get; set; }
        public int HsjlRate { get; set; }
        public bool SkipDjEqKzjQd { get; set; }
        public bool SkipJgClDe { get; set; }
        public bool SkipLbIsRg { get; set; }
        public bool RecodeClbh { get; set; }
        public int OutputCount { get; set; }

        // The options of 智能组价's window (NewSmartCompositionForm).
        public bool IsAddDe { get; set; }
        public bool IsAddKzjCl { get; set; }
        public bool IsFsQdZhdj { get; set; }
        public bool IsBzxGrhz { get; set; }
        public bool IsApplyHs { get; set; }
        public bool IsCtDe { get; set; }
        public int IntNumberOfOneQd { get; set; }
        public bool IsStageTwo { get; set; }
        public double PageSize { get; set; }
        public int InvalidPercent { get; set; }
        public int NumberLimit { get; set; }
        /// <summary>
        /// DataSource starts null, so code reading it before assignment must handle null.
        /// </summary>
        public RaldaZa.QD2013.Model.组价.CompositionDataSource DataSource { get; set; }
        public bool IsCover { get; set; }
        public bool IsAIDiff { get; set; }
        public bool IsRecodeClbh { get; set; }
        public bool OnlyEmpty { get; set; }
        /// <summary>The bill items the rework takes (none set: none).</summary>
        public System.Collections.Generic.List<RaldaZa.QD2013.Model.XmItem> XmItems { get; set; }
    }
}
