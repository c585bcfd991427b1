using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// Material price record. Its sub-materials are kept in the Materials list, which is never null
    /// when read.
    /// </summary>
    public class XXJMaterialData : IMaterialData, IBaseReadClInfo, IClBh
    {
        #region IMat

        private int id;

        /// <summary>
        /// ID and Idx are separate fields, but MatCache fills both from the same Idx element.
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        private string pym;

        public string PYM
        {
            get { return pym; }
            set { pym = value; }
        }

        /// <summary>
        /// 材料编码
        /// </summary>
        private string bh;

        public string BH
        {
            get { return bh; }
            set { bh = value; }
        }

        /// <summary>
        /// 材料名称
        /// </summary>
        private string mc;

        public string MC
        {
            get { return mc; }
            set { mc = value; }
        }

        /// <summary>
        /// 单位
        /// </summary>
        private string dw;

        public string DW
        {
            get { return dw; }
            set { dw = value; }
        }

        /// <summary>
        /// 规格及主要特征
        /// </summary>
        private string gg;

        public string GG
        {
            get { return gg; }
            set { gg = value; }
        }

        /// <summary>
        /// 损耗率
        /// </summary>
        private double sl;

        public double SL
        {
            get { return sl; }
            set { sl = value; }
        }

        /// <summary>
        /// 定额基价
        /// </summary>
        private double dj;

        public double DJ
        {
            get { return dj; }
            set { dj = value; }
        }

        /// <summary>
        /// 实去定额单价
        /// </summary>
        private double sqdj;

        public double SQDJ
        {
            get { return sqdj; }
            set { sqdj = value; }
        }

        /// <summary>
        /// 实后定额单价，指用户最终设定的定额价,顺码时候是该项的全费价
        /// </summary>
        private double shdj;

        public double SHDJ
        {
            get { return shdj; }
            set { shdj = value; }
        }

        /// <summary>
        /// 计价价格
        /// </summary>
        private double jj;

        public double JJ
        {
            get { return jj; }
            set { jj = value; }
        }

        /// <summary>
        /// 实去计价价格
        /// </summary>
        private double sqjj;

        public double SQJJ
        {
            get { return sqjj; }
            set { sqjj = value; }
        }

        /// <summary>
        /// 实后计价价格
        /// </summary>
        private double shjj;

        public double SHJJ
        {
            get { return shjj; }
            set { shjj = value; }
        }

        /// <summary>
        /// 类别 取值为：设备、甲供物资
        /// </summary>
        private string lb;

        public string LB
        {
            get { return lb; }
            set { lb = value; }
        }

        /// <summary>
        /// 供应方式 0-软件决定，1- 甲供(业主供应)
        /// </summary>
        private string gyfs;

        public string Gyfs
        {
            get { return gyfs; }
            set { gyfs = value; }
        }

        /// <summary>
        /// 参考价
        /// </summary>
        private double ckj;

        public double CKJ
        {
            get { return ckj; }
            set { ckj = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string bz;

        public string BZ
        {
            get { return bz; }
            set { bz = value; }
        }
        
        /// <summary>
        /// Zero in SQDJ means "not set". For example, SQDJ 12.5 and SHDJ 10 give SHDJ 12.5, while
        /// SQDJ 0 leaves SHDJ at 10.
        /// </summary>
        public void UpdateDjBySqsh()
        {
            // This is an exact comparison, so a tiny nonzero value such as 1e-12 still overwrites
            // SHDJ.
            if (SQDJ != 0)
            {
                SHDJ = SQDJ;
            }            
        }

        /// <summary>
        /// 供应品牌--设备
        /// </summary>
        private string pp;

        public string PP
        {
            get { return pp; }
            set { pp = value; }
        }

        /// <summary>
        /// 指向具体信息表Id,用于设备参数的关联
        /// </summary>
        private string clinfobh;

        public string CLINFOBH
        {
            get { return clinfobh; }
            set { clinfobh = value; }
        }

        /// <summary>
        /// 制造商--设备
        /// </summary>
        private string fdj;

        public string FDJ
        {
            get { return fdj; }
            set { fdj = value; }
        }

        /// <summary>
        /// 产地--设备
        /// </summary>
        private string cc;

        public string CC
        {
            get { return cc; }
            set { cc = value; }
        }

        /// <summary>
        /// 编号顺序,用于保留设备排序
        /// </summary>
        private string bhsfdj;

        public string BHSFDJ
        {
            get { return bhsfdj; }
            set { bhsfdj = value; }
        }

        /// <summary>
        /// 顺序码
        /// </summary>
        public int Idx { get; set; }

        /// <summary>
        /// The JGM code of the price-library row (xxjmx.JGM), as XxjDbHelper reads it.
        /// </summary>
        public string JGM { get; set; }

        #endregion IMat

        /// <summary>
        /// 设置明细材料
        /// </summary>
        /// <param name="material"></param>
        public void SetMat(IMaterialData material)
        {
        }

        /// <summary>
        /// 获取明细材料
        /// </summary>
        /// <returns></returns>
        public IList<IMaterialData> GetMaterials()
        {
            // Returns the same list as Materials, not a copy. Callers that add or remove items
            // change this record's sub-materials.
            return this.Materials;
        }

        private IList<IMaterialData> materials;

        /// <summary>
        /// 明细材料
        /// </summary>
        public IList<IMaterialData> Materials
        {
            get
            {
                // The list is created on first read. After Materials is set to null, the next read
                // yields a fresh empty list.
                if (this.materials == null)
                    this.materials = new List<IMaterialData>();
                return materials;
            }
            // Stores the caller's list reference, so later changes made through that reference
            // show up here.
            set { materials = value; }
        }

        /// <summary>
        /// A price record is split off no resource line and has no 尾分 or 调整主材 mark; it goes
        /// by its own category.
        /// </summary>
        public Model.HLItem Progeny { get { return null; } }
        public string Wf { get { return null; } }
        public string EffectiveLb { get { return LB; } }
        public string TzZZC { get { return null; } }

        /// <summary>
        /// Price-library columns (xxjmx SJTM, material type, bhscldj) kept with the row.
        /// </summary>
        public string SJTM { get; set; }
        public string MaterialType { get; set; }
        public double bhsDJ { get; set; }
    }
}
