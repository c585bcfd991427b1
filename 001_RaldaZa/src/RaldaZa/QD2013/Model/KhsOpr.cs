/*
 * Holds the settings of one conversion operation as plain mutable properties with no logic: string
 * pairs such as RGXS/RGDJ for each cost kind, flags telling whether JJ includes ZC or SB, a code
 * range given by StartCode and EndCode, and numeric factors. The string pairs are kept as text, so
 * any caller doing arithmetic with them must parse them and handle null or non-numeric values
 * itself.
 */
namespace RaldaZa.QD2013.Model
{
    public class KhsOpr
    {
        private string jj;
        private string dj;
        private bool isJjHaveZc;
        private bool isJjHaveSb;
        private string rgxs;
        private string rgdj;
        private string fcxs;
        private string fcdj;
        private string jxxs;
        private string jxdj;
        private string zcxs;
        private string zcdj;
        private string sbxs;
        private string sbdj;
        private string jxrgxs;

        public string JJ { get { return jj; } set { jj = value; } }

        public string DJ { get { return dj; } set { dj = value; } }

        /// <summary>
        /// Both flags start false until set.
        /// </summary>
        public bool IsJjHaveZc { get { return isJjHaveZc; } set { isJjHaveZc = value; } }

        public bool IsJjHaveSb { get { return isJjHaveSb; } set { isJjHaveSb = value; } }

        public string RGXS { get { return rgxs; } set { rgxs = value; } }

        public string RGDJ { get { return rgdj; } set { rgdj = value; } }

        public string FCXS { get { return fcxs; } set { fcxs = value; } }

        public string FCDJ { get { return fcdj; } set { fcdj = value; } }

        public string JXXS { get { return jxxs; } set { jxxs = value; } }

        public string JXDJ { get { return jxdj; } set { jxdj = value; } }

        public string ZCXS { get { return zcxs; } set { zcxs = value; } }

        public string ZCDJ { get { return zcdj; } set { zcdj = value; } }

        public string SBXS { get { return sbxs; } set { sbxs = value; } }

        public string SBDJ { get { return sbdj; } set { sbdj = value; } }

        public string JXRGXS { get { return jxrgxs; } set { jxrgxs = value; } }

        // Plain values the callers read and write; each keeps the value last set.
        public float Cl { get; set; }
        public string FxbfFlag { get; set; }
        public string IgnoreType { get; set; }
        public double JLGZJEXS { get; set; }
        public double JXEDDJXS { get; set; }
        public double JXFJS { get; set; }
        /// <summary>
        /// Cl, JXRGSLXS, Jx, Jxrcbddj, QTXPCLDJZJS, QTXPCLFLXS, Rg and Sb are float while their
        /// neighbours are double, so a value moved between them keeps only about seven significant
        /// digits.
        /// </summary>
        public float JXRGSLXS { get; set; }
        public float Jx { get; set; }
        public float Jxrcbddj { get; set; }
        public float QTXPCLDJZJS { get; set; }
        public float QTXPCLFLXS { get; set; }
        public float Rg { get; set; }
        public double SBDJZJF { get; set; }
        public double SBSLXS { get; set; }
        public float Sb { get; set; }
        /// <summary>
        /// StartCode and EndCode are plain strings: nothing here checks that either is set or that
        /// the start sorts before the end.
        /// </summary>
        public string StartCode { get; set; }
        public double ZCDJZJF { get; set; }
        public string EndCode { get; set; }
        public double RCGL { get; set; }

        // The batch conversion dialog (DeBatchHsForm) sums and divides these as numbers: labour
        // (RG), machine (JX), main material (ZC) and equipment (SB) fee bases (FJS), quantity
        // factors (SLXS) and unit-price additions (DJZJS, DJZJF), with the fee parts FCS, SK, QYGL
        // and QT; each keeps the value last set.
        public double FCS { get; set; }
        public double SK { get; set; }
        public double QYGL { get; set; }
        public double QT { get; set; }
        /// <summary>
        /// Every numeric property reads 0 until set; since they are floating-point, dividing by an
        /// unset one gives Infinity or NaN rather than throwing.
        /// </summary>
        public double RGFJS { get; set; }
        public double RGSLXS { get; set; }
        public double RGDJZJS { get; set; }
        public double RGDJZJF { get; set; }
        public double JXSLXS { get; set; }
        public double JXDJZJS { get; set; }
        public double JXDJZJF { get; set; }
        public double ZCFJS { get; set; }
        public double ZCSLXS { get; set; }
        public double ZCDJZJS { get; set; }
        public double SBFJS { get; set; }
        public double SBDJZJS { get; set; }
    }
}
