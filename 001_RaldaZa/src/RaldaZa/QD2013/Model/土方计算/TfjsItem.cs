/*
 * Holds one row of inputs and results for a calculation, and each setter stores a new value and
 * raises a change notice only when the value differs. CalcThis reads the stored inputs and fills
 * in a blank JCXS. It then writes HJ, KSL and MKFL in that order, each result feeding the next,
 * and no setter calls it.
 */
using System;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model.土方计算
{
    /// <summary>
    /// 土方计算项目
    /// </summary>
    [Serializable]
    public class TfjsItem : Element
    {
        private string _tz;

        /// <summary>
        /// String setters compare text by value, so assigning equal text raises no notice, while
        /// going from null to an empty string counts as a change.
        /// </summary>
        public string TZ { get { return _tz; } set { if (_tz != value) { _tz = value; this.OnPropertyChanged(16132, 1363439); } } }


        private string _jcxs;

        public string JCXS { get { return _jcxs; } set { if (_jcxs != value) { _jcxs = value; this.OnPropertyChanged(20402, 1303337); } } }


        private string _debh;

        /// <summary>
        /// 定额编号
        /// </summary>
        public string DEBH { get { return _debh; } set { if (_debh != value) { _debh = value; this.OnPropertyChanged(19507, 9012962); } } }


        private double _dc;

        /// <summary>
        /// Double setters use !=, and NaN never equals itself, so assigning NaN raises a notice
        /// every time.
        /// </summary>
        public double DC { get { return _dc; } set { if (_dc != value) { _dc = value; this.OnPropertyChanged(15736, 1322433); } } }


        private double _dk;

        /// <summary>
        /// 底宽
        /// </summary>
        public double DK { get { return _dk; } set { if (_dk != value) { _dk = value; this.OnPropertyChanged(15736, 1298058); } } }


        private double _cbfpxs;

        public double CBFPXS { get { return _cbfpxs; } set { if (_cbfpxs != value) { _cbfpxs = value; this.OnPropertyChanged(21142, 1372869); } } }


        private double _kbfpxs;

        public double KBFPXS { get { return _kbfpxs; } set { if (_kbfpxs != value) { _kbfpxs = value; this.OnPropertyChanged(23655, 1370098); } } }


        private double _ks;

        public double KS { get { return _ks; } set { if (_ks != value) { _ks = value; this.OnPropertyChanged(22783, 1303337); } } }


        private string _kstj;

        public string KSTJ { get { return _kstj; } set { if (_kstj != value) { _kstj = value; this.OnPropertyChanged(21922, 1386104); } } }


        private double _jsxs;

        public double JSXS { get { return _jsxs; } set { if (_jsxs != value) { _jsxs = value; this.OnPropertyChanged(19078, 1372489); } } }


        private double _mkfl;

        public double MKFL { get { return _mkfl; } set { if (_mkfl != value) { _mkfl = value; this.OnPropertyChanged(24127, 1375289); } } }


        private double _ksl;

        public double KSL { get { return _ksl; } set { if (_ksl != value) { _ksl = value; this.OnPropertyChanged(24599, 1363781); } } }


        private double _hj;

        /// <summary>
        /// 合计
        /// </summary>
        public double HJ { get { return _hj; } set { if (_hj != value) { _hj = value; this.OnPropertyChanged(21503, 1317774); } } }


        private string _bz;

        public string BZ { get { return _bz; } set { if (_bz != value) { _bz = value; this.OnPropertyChanged(24067, 1312594); } } }


        private string _xz;

        public string XZ { get { return _xz; } set { if (_xz != value) { _xz = value; this.OnPropertyChanged(26959, 1312594); } } }


        private string _jss;

        public string Jss { get { return _jss; } set { if (_jss != value) { _jss = value; this.OnPropertyChanged(29898, 1302923); } } }


         public void CalcThis()
        {
            // A blank JCXS becomes "1" through its setter, so the item itself changes and raises a
            // notice before KSL uses the value.
            if (string.IsNullOrWhiteSpace(JCXS))
            { JCXS = "1"; }

            double _kba = KBFPXS;
            double _cba = CBFPXS;
            double _kd;

            // When KSTJ holds text, the out value of SortComPrint.CalcExpression, rounded to four
            // places, takes the place of KBFPXS in _kd only; h1 below still uses KBFPXS through
            // _kba.
            if (string.IsNullOrEmpty(KSTJ) == false)
            {
                double v;
                SortComPrint.CalcExpression(KSTJ, out v);
                _kd = Math.Round(v, 4) * KS + DK;
            }
            else
            { _kd = KS * KBFPXS + DK; }

            double _cd = KS * CBFPXS + DC;

            // Each term equals 1.5 times (base + KS times multiplier). Example with KS 2, both
            // multipliers 0.5, DK and DC 1 and KSTJ empty: _kd 2, _cd 2, h1 = 2 + 1 + 1 + 0.5 =
            // 4.5, h2 4.5, HJ 9.
            double h1 = _kd + KS * _kba + 0.5 * _kd + 0.5 * KS * _kba;
            double h2 = _cd + KS * _cba + 0.5 * _cd + 0.5 * KS * _cba;
            this.HJ = h1 + h2;

            // HJ must be set first because KSL reads it back through the property; with JCXS read
            // as 1 the example gives 9 / 6 * 2 * 1 = 3, and a KS of 0 gives 0.
            this.KSL = HJ / 6 * KS * this.JCXS.ToDouble();

            // Uses the KSL just written, so this step must stay last: 3 * 1.2 = 3.6 in the
            // example.
            this.MKFL = KSL * 1.2;
        }

        /// <summary>
        /// The setters name their property by two encoded numbers; the names stay hidden and are
        /// not decoded here, so the notice names no property (an empty name: every property of the
        /// item may have changed).
        /// </summary>
        private void OnPropertyChanged(int nameKey, int nameSalt)
        {
            // Both numbers are ignored, so every setter sends the same notice whichever value
            // changed.
            this.OnPropertyChanged(string.Empty);
        }
    }
}
