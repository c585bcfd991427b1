/*
 * Holds one row of values: eight pairs of doubles whose names end in XS and BL, a PDBL value, an
 * HJ total and four text fields. Each setter raises a change notice only when the value differs.
 * CalHj adds the eight XS values into HJ, and the BL values and PDBL play no part in that sum. An
 * item can also carry a DxXsList of further rows through dxxsItems, which raises no notice when
 * replaced.
 */
using System;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model.地形系数
{
    /// <summary>
    /// 地形系数选项
    /// </summary>
    [Serializable]
    public class DxXsItem : Element
    {
        private string _xh;

        /// <summary>
        /// 序号
        /// </summary>
        public string XH { get { return _xh; } set { if (_xh != value) { _xh = value; this.OnPropertyChanged(28984, 2273604); } } }


        private string _xmmc;

        /// <summary>
        /// 项目名称
        /// </summary>
        public string XMMC { get { return _xmmc; } set { if (_xmmc != value) { _xmmc = value; this.OnPropertyChanged(28892, 9304917); } } }


        private double _qlxs;

        /// <summary>
        /// Each XS value is a term of CalHj; changing one leaves HJ stale until CalHj runs again,
        /// since no setter calls it.
        /// </summary>
        public double QLXS { get { return _qlxs; } set { if (_qlxs != value) { _qlxs = value; this.OnPropertyChanged(15971, 1314466); } } }


        private double _sdxs;

        public double SDXS { get { return _sdxs; } set { if (_sdxs != value) { _sdxs = value; this.OnPropertyChanged(15445, 1314466); } } }


        private double _gsdlxs;

        public double GSDLXS { get { return _gsdlxs; } set { if (_gsdlxs != value) { _gsdlxs = value; this.OnPropertyChanged(15700, 2830172); } } }


        private double _nzxs;

        public double NZXS { get { return _nzxs; } set { if (_nzxs != value) { _nzxs = value; this.OnPropertyChanged(15058, 2225252); } } }


        private double _hwxs;

        public double HWXS { get { return _hwxs; } set { if (_hwxs != value) { _hwxs = value; this.OnPropertyChanged(16995, 1303337); } } }


        private double _qlsqxs;

        public double QLSQXS { get { return _qlsqxs; } set { if (_qlsqxs != value) { _qlsqxs = value; this.OnPropertyChanged(25475, 4314466); } } }


        private double _ybsdxs;

        public double YBSDXS { get { return _ybsdxs; } set { if (_ybsdxs != value) { _ybsdxs = value; this.OnPropertyChanged(26321, 4314466); } } }


        private double _nzddxs;

        public double NZDDXS { get { return _nzddxs; } set { if (_nzddxs != value) { _nzddxs = value; this.OnPropertyChanged(24155, 5218762); } } }


        private double _qlbl;

        /// <summary>
        /// The BL values pair by name with the XS values but are only stored; CalHj does not read
        /// any of them.
        /// </summary>
        public double QLBL { get { return _qlbl; } set { if (_qlbl != value) { _qlbl = value; this.OnPropertyChanged(15971, 1364895); } } }


        private double _sdbl;

        public double SDBL { get { return _sdbl; } set { if (_sdbl != value) { _sdbl = value; this.OnPropertyChanged(15445, 1364895); } } }


        private double _gsdlbl;

        public double GSDLBL { get { return _gsdlbl; } set { if (_gsdlbl != value) { _gsdlbl = value; this.OnPropertyChanged(15700, 2880601); } } }


        private double _nzbl;

        public double NZBL { get { return _nzbl; } set { if (_nzbl != value) { _nzbl = value; this.OnPropertyChanged(15058, 2274681); } } }


        private double _hwbl;

        public double HWBL { get { return _hwbl; } set { if (_hwbl != value) { _hwbl = value; this.OnPropertyChanged(16995, 1353766); } } }


        private double _qlsqbl;

        public double QLSQBL { get { return _qlsqbl; } set { if (_qlsqbl != value) { _qlsqbl = value; this.OnPropertyChanged(25475, 4364895); } } }


        private double _ybsdbl;

        public double YBSDBL { get { return _ybsdbl; } set { if (_ybsdbl != value) { _ybsdbl = value; this.OnPropertyChanged(26321, 4364895); } } }


        private double _nzddbl;

        public double NZDDBL { get { return _nzddbl; } set { if (_nzddbl != value) { _nzddbl = value; this.OnPropertyChanged(24155, 5268332); } } }


        private double _pdbl;

        /// <summary>
        /// PDBL has no XS partner and is left out of the HJ sum.
        /// </summary>
        public double PDBL { get { return _pdbl; } set { if (_pdbl != value) { _pdbl = value; this.OnPropertyChanged(20559, 1365222); } } }


        /// <summary>
        /// HJ can also be set directly; such a value stands until the next CalHj call overwrites
        /// it.
        /// </summary>
        private double _hj;

        /// <summary>
        /// 合计
        /// </summary>
        public double HJ { get { return _hj; } set { if (_hj != value) { _hj = value; this.OnPropertyChanged(21503, 1317774); } } }


        private string _fw;

        public string Fw { get { return _fw; } set { if (_fw != value) { _fw = value; this.OnPropertyChanged(23806, 1308062); } } }


        private string _yz;

        public string Yz { get { return _yz; } set { if (_yz != value) { _yz = value; this.OnPropertyChanged(19634, 1363259); } } }


        /// <summary>
        /// HJ is assigned through its setter, so only a changed total raises a notice; a NaN in any
        /// of the eight terms makes HJ NaN.
        /// </summary>
        public void CalHj()
        {
            // Example: QLXS 0.5, SDXS 0.25 and the other six at 0 give HJ 0.75.
            HJ = QLXS + SDXS + GSDLXS + NZXS + HWXS + QLSQXS + YBSDXS + NZDDXS;
        }

        /// <summary>
        /// Plain get/set with no change notice and no null check; the list is null until something
        /// assigns it.
        /// </summary>
        private DxXsList _dxxsItems;
        public DxXsList dxxsItems { get { return _dxxsItems; } set { _dxxsItems = value; } }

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
