/*
 * Holds the settings for one material summary: flags and a filter backed by private fields, plain
 * text and bool values, and numbered summary conditions with one active condition per directory
 * type. ApplyActiveCondition picks an active condition from HzConditions and stores it in
 * ActiveConditions. GetActiveCondition reads it back for a catalog type, falling back on
 * HzConditions. Copy takes every setting and the conditions from another instance but leaves
 * ActiveConditions as they were.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// Option set for one material summary. Every flag defaults to false and Filter to null rather
    /// than empty, so code reading Filter has to allow for null.
    /// </summary>
    public class ClHzOption
    {
        #region 属性
        public bool IsOnlyJjcl
        {
            get { return _isOnlyJjcl; }
            set { _isOnlyJjcl = value; }
        }

        public bool IsOnlyFxtc
        {
            get { return _isOnlyFxtc; }
            set { _isOnlyFxtc = value; }
        }

        public bool IsReadHlSqInfo
        {
            get { return _isReadHlSqInfo; }
            set { _isReadHlSqInfo = value; }
        }

        public bool IsReadHlKzjInfo
        {
            get { return _isReadHlKzjInfo; }
            set { _isReadHlKzjInfo = value; }
        }


        public bool IsSkipZero
        {
            get { return _isSkipZero; }
            set { _isSkipZero = value; }
        }

        public bool IsSkipSynGcCl
        {
            get { return _isSkipSynGcCl; }
            set { _isSkipSynGcCl = value; }
        }


        public string Filter
        {
            get { return _filter; }
            set { _filter = value; }
        }
        #endregion

        #region 字段
        /// <summary>
        /// These two are properties although they sit in the field region; like the rest they only
        /// wrap a private field with no checks.
        /// </summary>
        public bool IsClearAndSaveHzExtInfo
        {
            get { return _isClearAndSaveHzExtInfo; }
            set { _isClearAndSaveHzExtInfo = value; }
        }
        
        public bool IsSkipJxZx
        {
            get { return _isSkipJxZx; }
            set { _isSkipJxZx = value; }
        }
        /// <summary>
        /// Stays null until set; Copy can also put null back.
        /// </summary>
        private string _filter;
        private bool _isOnlyJjcl;
        private bool _isReadHlKzjInfo;
        private bool _isReadHlSqInfo;
        private bool _isSkipZero;
        private bool _isOnlyFxtc;
        private bool _isClearAndSaveHzExtInfo;
        private bool _isSkipJxZx;
        private bool _isSkipSynGcCl;
        #endregion

        // Plain values the callers read and write; each keeps the value last set.
        public string CXJSXE { get; set; }
        public string FLFL { get; set; }
        public string GLJMSL { get; set; }
        public bool GLJTJ { get; set; }
        public string MRSL { get; set; }
        public string MRYSJJ { get; set; }
        public string PGJJ { get; set; }
        public string PGJJLB { get; set; }
        public string RGFMLX { get; set; }
        public string RMZRR { get; set; }
        public string SLDQ { get; set; }
        public string SSZC { get; set; }
        public string TJTMBF { get; set; }
        public string YJFL { get; set; }
        public string YJMX { get; set; }
        public string YJMXDWSFCJ { get; set; }
        public string YJRGF { get; set; }
        public string YJXZ { get; set; }
        public string YJYZ { get; set; }
        public bool YZGJ { get; set; }
        public string CITYJSJ { get; set; }
        public string ZYSBID { get; set; }

        /// <summary>
        /// 汇总条件，按序号存放
        /// </summary>
        public Dictionary<int, HzCondition> HzConditions { get; set; } = new Dictionary<int, HzCondition>();

        /// <summary>
        /// 取另一组选项的全部设置（汇总条件取同一组对象）
        /// </summary>
        /// <summary> 各类目录激活的汇总条件 </summary>
        public Dictionary<DirType, HzCondition> ActiveConditions { get; set; } = new Dictionary<DirType, HzCondition>();

        /// <summary>
        /// 该类目录激活的汇总条件：分项工程（Fxgc）为 FBGC 的，其他为 JFGC 的；没有时取 HzConditions 的第一个，再没有时为 null
        /// </summary>
        public HzCondition GetActiveCondition(System.Type catalogType)
        {
            // Only the Fxgc type maps to FBGC; any other type, including a null argument, maps to
            // JFGC.
            var dirType = catalogType == typeof(Fxgc) ? DirType.FBGC : DirType.JFGC;
            HzCondition condition;
            // An entry stored by ApplyActiveCondition for this directory type wins over
            // HzConditions.
            if (ActiveConditions.TryGetValue(dirType, out condition))
                return condition;
            // Returns the first value the dictionary enumerates, which need not be the one with
            // the smallest key; the loop body never runs a second time.
            foreach (var item in HzConditions.Values)
                return item;
            // Reached only when neither dictionary gives a condition, so callers must allow for
            // null.
            return null;
        }

        /// <summary>
        /// 激活该类目录的汇总条件：HzConditions 中第一个适用于 Feature 来源的汇总数据条件；没有时不变
        /// </summary>
        public void ApplyActiveCondition(DirType dirType, FenLeiClSource source)
        {
            // Scans in the dictionary's enumeration order; the source argument plays no part in
            // the choice.
            foreach (var item in HzConditions.Values)
            {
                // ApplyFor is tested as a bit set, so a condition whose ApplyFor includes Feature
                // alongside other sources still qualifies, while one lacking the Feature bit or
                // using another HzMethod is skipped.
                if (item.HzMethod != HzCondition.HzMethodType.汇总数据 || (item.ApplyFor & ClSource.Feature) != ClSource.Feature)
                    continue;
                // Replaces any condition already active for this directory type.
                ActiveConditions[dirType] = item;
                // Stops at the first match; if nothing matches, an earlier entry for dirType stays
                // in place.
                return;
            }
        }

        public void Copy(ClHzOption option)
        {
            // A null source leaves every setting unchanged rather than clearing it.
            if (option == null)
                return;
            // Writes the backing fields directly; the matching properties only wrap these fields,
            // so the result is the same as using them.
            _filter = option._filter;
            _isOnlyJjcl = option._isOnlyJjcl;
            _isReadHlKzjInfo = option._isReadHlKzjInfo;
            _isReadHlSqInfo = option._isReadHlSqInfo;
            _isSkipZero = option._isSkipZero;
            _isOnlyFxtc = option._isOnlyFxtc;
            _isClearAndSaveHzExtInfo = option._isClearAndSaveHzExtInfo;
            _isSkipJxZx = option._isSkipJxZx;
            _isSkipSynGcCl = option._isSkipSynGcCl;
            // The auto-properties are copied one by one, so a new property added to the class must
            // also be added here or Copy will skip it.
            CXJSXE = option.CXJSXE;
            FLFL = option.FLFL;
            GLJMSL = option.GLJMSL;
            GLJTJ = option.GLJTJ;
            MRSL = option.MRSL;
            MRYSJJ = option.MRYSJJ;
            PGJJ = option.PGJJ;
            PGJJLB = option.PGJJLB;
            RGFMLX = option.RGFMLX;
            RMZRR = option.RMZRR;
            SLDQ = option.SLDQ;
            SSZC = option.SSZC;
            TJTMBF = option.TJTMBF;
            YJFL = option.YJFL;
            YJMX = option.YJMX;
            YJMXDWSFCJ = option.YJMXDWSFCJ;
            YJRGF = option.YJRGF;
            YJXZ = option.YJXZ;
            YJYZ = option.YJYZ;
            YZGJ = option.YZGJ;
            CITYJSJ = option.CITYJSJ;
            ZYSBID = option.ZYSBID;
            // The new dictionary holds the same HzCondition objects, so editing a condition shows
            // in both instances while adding or removing keys does not. option.HzConditions must
            // not be null, because the Dictionary copy constructor throws ArgumentNullException.
            HzConditions = new Dictionary<int, HzCondition>(option.HzConditions);
        }
    }
}
