/*
 * A wrapper that presents one material record through IMaterialData and related interfaces by
 * forwarding nearly every member to the object held in _material. Getters read through on each
 * access and cache nothing, so values reflect the wrapped material at the moment they are read.
 * Only Idx is stored on the wrapper itself. The Gyfs setter and UpdateDjBySqsh act on the wrapped
 * object, so any change they make shows up in later reads of the forwarded properties.
 */
namespace RaldaZa.QD2013 {
    /// <summary>
    /// 材料数据类
    /// </summary>
    public class CMaterialData : IMaterialData, RaldaZa.QD2013.Model.IBaseReadClInfo, RaldaZa.QD2013.Model.IClBh
    {
        #region 材料原始信息
        /// <summary>
        /// Each read-only property here returns the wrapped material's current value, so results
        /// can change between reads if that object changes.
        /// </summary>
        public string DW
        {
            get {
                return _material.DW;
            }
        }
        public double JJ
        {
            get {
                return _material.JJ;
            }
        }
        public double SQJJ
        {
            get {
                return _material.SQJJ;
            }
        }
        public string MC
        {
            get {
                return _material.MC;
            }
        }
        public string FDJ
        {
            get {
                return _material.FDJ;
            }
        }

        /// <summary>
        /// Idx is the only property kept on this object, so it can differ from any index the
        /// wrapped material holds.
        /// </summary>
        public int Idx
        {
            get {
                return _idx;
            }
            set {
                _idx = value;
            }
        }
        public double CKJ
        {
            get {
                return _material.CKJ;
            }
        }
        public string BZ
        {
            get {
                return _material.BZ;
            }
        }
        public int ID
        {
            get {
                return _material.ID;
            }
        }
        public double SL
        {
            get {
                return _material.SL;
            }
        }
        public double DJ
        {
            get {
                return _material.DJ;
            }
        }
        public double SQDJ
        {
            get {
                return _material.SQDJ;
            }
        }
        public double SHDJ
        {
            get {
                return _material.SHDJ;
            }
        }
        public double SHJJ
        {
            get {
                return _material.SHJJ;
            }
        }
        public string PP
        {
            get {
                return _material.PP;
            }
        }
        public string CLINFOBH
        {
            get {
                return _material.CLINFOBH;
            }
        }
        public string CC
        {
            get {
                return _material.CC;
            }
        }
        public string BHSFDJ
        {
            get {
                return _material.BHSFDJ;
            }
        }
        public string BH
        {
            get {
                return _material.BH;
            }
        }
        public string GG
        {
            get {
                return _material.GG;
            }
        }
        public string LB
        {
            get {
                return _material.LB;
            }
        }
        /// <summary>
        /// The setter writes into the wrapped material rather than this wrapper, so every later
        /// read of Gyfs, here or through the wrapped object, sees the new value.
        /// </summary>
        public string Gyfs
        {
            get {
                return _material.Gyfs;
            }
            set {
                _material.Gyfs = value;
            }
        }

        /// <summary>
        /// Returns whatever list the wrapped material produces, with no copying or filtering at
        /// this level.
        /// </summary>
        public System.Collections.Generic.IList<IMaterialData> GetMaterials()
        {
            return _material.GetMaterials();
        }

        /// <summary>
        /// Any price recalculation happens inside the wrapped material, and because the price
        /// getters above read through live, DJ and related values reflect the update right away.
        /// </summary>
        public void UpdateDjBySqsh()
        {
            _material.UpdateDjBySqsh();
        }
        #endregion

        #region 待使用编码
        /// <summary>
        /// Backing field for Idx, starting at 0 until set.
        /// </summary>
        private int _idx;
        private double _savedPrice;
        private string _savedUnit;
        private string _savedName;
        private string _savedRemark;
        private int _savedIdx;
        private double _savedCheckPrice;
        #endregion

        /// <summary>
        /// Every forwarding member dereferences this field, so it must be non-null before any
        /// member other than Idx is used, or a NullReferenceException follows.
        /// </summary>
        IMaterialData _material;

        /// <summary>
        /// Like the members above, these read through on every access and hold no copy.
        /// </summary>
        public Model.HLItem Progeny { get { return _material.Progeny; } }
        public string Wf { get { return _material.Wf; } }
        public string EffectiveLb { get { return _material.EffectiveLb; } }
        public string TzZZC { get { return _material.TzZZC; } }
        public string PYM { get { return _material.PYM; } }
        public string SJTM { get { return _material.SJTM; } }
        public string MaterialType { get { return _material.MaterialType; } }
        public double bhsDJ { get { return _material.bhsDJ; } }
        public string JGM { get { return _material.JGM; } }
    }
}
