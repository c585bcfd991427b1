using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 信息价的材料
    /// </summary>
    public class XXJMaterial : IMaterialData, IBaseReadClInfo, IClBh
    {
        private IMaterialData _materialData;
        private string _MC;
        private string _GG;
        private string _DW;
        private string _LB;

        /// <summary>
        /// 只能是用来作为当前操作的对象
        /// </summary>
        public XXJMaterial()
        {
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="material"></param>
        public XXJMaterial(IMaterialData material)
        {
            // SetMat reads the material's fields straight away, so material must not be null.
            SetMat(material);
        }

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            // Needs SetMat to have been called and at least one component material; the first
            // component's ID stands for the whole entry.
            get { return _materialData.GetMaterials()[0].ID; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string MC
        {
            get { return _MC; }
            set { _MC = value; }
        }
        /// <summary>
        /// 规格
        /// </summary>
        public string GG
        {
            get { return _GG; }
            set { _GG = value; }
        }
        /// <summary>
        /// 单位
        /// </summary>
        public string DW
        {
            get { return _DW; }
            set { _DW = value; }
        }
        /// <summary>
        /// 类别
        /// </summary>
        public string LB
        {
            get { return _LB; }
            set { _LB = value; }
        }
        /// <summary>
        /// 编号
        /// </summary>
        public string BH { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public int Idx { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public double DJ { get; set; }
        /// <summary>
        /// 市区单价
        /// </summary>
        public double SQDJ { get; set; }
        /// <summary>
        /// 市后单价
        /// </summary>
        public double SHDJ { get; set; }
        /// <summary>
        /// 来源
        /// </summary>
        public string LY { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        public string PP { get; set; }
        /// <summary>
        /// 渠道编号
        /// </summary>
        public string QKBH { get; set; }
        /// <summary>
        /// 供应方式
        /// </summary>
        public string Gyfs { get; set; }
        /// <summary>
        /// 参考价
        /// </summary>
        public double CKJ { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string BZ { get; set; }
        /// <summary>
        /// 拼音码
        /// </summary>
        public string PYM { get; set; }

        /// <summary>
        /// 用单价中的市区单价或市后单价计算单价
        /// </summary>
        public void UpdateDjBySqsh()
        {
        }
        /// <summary>
        /// 数量
        /// </summary>
        public double SL { get; set; }
        /// <summary>
        /// 材料信息编号
        /// </summary>
        public string CLINFOBH { get; set; }
        /// <summary>
        /// 包含的材料
        /// </summary>
        public IList<IMaterialData> Materials
        {
            // Each read builds a new list, so it costs a copy every time.
            get { return GetMaterials(); }
        }
        /// <summary>
        /// 得到材料，因为有些材料可能对于多个材料
        /// </summary>
        /// <returns></returns>
        public IList<IMaterialData> GetMaterials()
        {
            // A new list is built so callers can add or remove entries without changing
            // _materialData.GetMaterials(); the items themselves are shared.
            IList<IMaterialData> materials = new List<IMaterialData>();
            foreach (IMaterialData x in _materialData.GetMaterials())
            {
                materials.Add(x);
            }
            return materials;
        }
        /// <summary>
        /// 设置材料对象
        /// </summary>
        /// <param name="material"></param>
        public void SetMat(IMaterialData material)
        {
            // MC, GG, DW and LB are copied once here, so later edits to the wrapped material are
            // not picked up, and setting them here does not write back.
            _materialData = material;
            MC = material.MC;
            GG = material.GG;
            DW = material.DW;
            LB = material.LB;
        }
        /// <summary>
        /// 是否是特材
        /// </summary>
        /// <returns></returns>
        public bool IsTon()
        {
            // Exact match only: no trimming, and no match on a name that merely contains the text.
            return MC == "特殊材料";
        }
        /// <summary>
        /// 材料名称是否有特殊材料或商砼文件
        /// </summary>
        /// <returns></returns>
        public bool IsMcHasTonOrSj()
        {
            return false;
        }
        /// <summary>
        /// 基价
        /// </summary>
        public double JJ { get; }
        /// <summary>
        /// 得到基价
        /// </summary>
        /// <returns></returns>
        public double GetJJ()
        {
            double djzd = 0.0;
            // Every component must implement IClBzcs or the foreach cast throws. Example:
            // components 3×2 and 4×1 give 10, plus CKJ 5 gives 15, times SL 2 gives 30; nothing is
            // rounded here.
            foreach (IClBzcs x in Materials)
            {
                djzd += x.DJ * x.SL;
            }
            djzd += CKJ;
            djzd *= SL;
            return djzd;
        }
        /// <summary>
        /// 市区基价
        /// </summary>
        public double SQJJ { get; }
        /// <summary>
        /// 市后基价
        /// </summary>
        public double SHJJ { get; }
        /// <summary>
        /// 尺寸
        /// </summary>
        public string CC { get; }
        /// <summary>
        /// 发动机
        /// </summary>
        public string FDJ { get; set; }
        /// <summary>
        /// 变化后发动机
        /// </summary>
        public string BHSFDJ { get; set; }
        /// <summary>
        /// The JGM code of the price-library row (xxjmx.JGM), as XxjDbHelper reads it.
        /// </summary>
        public string JGM { get; set; }
        /// <summary>
        /// 基材料包含的信息价
        /// </summary>
        /// <returns></returns>
        public double GetXxj()
        {
            double djzd = 0.0;
            double djf = 0.0;
            double djbh = 0.0;
            bool flag = false;
            foreach (IClBzcs x in _materialData.GetMaterials())
            {
                if (x.IsXXJ())
                {
                    flag = true;
                    // Components whose name contains 辅, and those of price type [含], are left out
                    // of the sum; they are handled in the next loop.
                    djzd += (x.MC.Contains("辅") || x.GetDjlx() == "[含]") ? 0.0 : (x.DJ * x.SL);
                }
            }
            foreach (IClBzcs x in _materialData.GetMaterials())
            {
                if (x.IsXXJ())
                {
                    if (x.MC.Contains("辅"))
                    {
                        // Overwritten on each match, so only the last 辅 component's DJ counts, and
                        // its SL is ignored.
                        djf = x.DJ;
                    }
                    else
                    {
                        bool flag2 = x.GetDjlx() == "[不含]";
                        if (flag2)
                        {
                            djbh += x.DJ * x.SL;
                        }
                        else
                        {
                            bool flag3 = x.GetDjlx() == "[含]";
                            if (flag3)
                            {
                                djzd += x.DJ * x.SL;
                            }
                        }
                    }
                }
            }
            // With no bulletin-price component the result is 0, whatever CKJ and SL are.
            bool flag4 = !flag;
            double result;
            if (flag4)
            {
                result = 0.0;
            }
            else
            {
                // Example: djzd 200, CKJ 10, djf 5 gives 200×10/100 = 20.00, then 20 + 10 + 5 =
                // 35.
                djzd = Math.Round(djzd * CKJ / 100.0, 2, MidpointRounding.AwayFromZero) + CKJ + djf;
                // The total is rounded again after multiplying by SL, so 35 × 2 gives 70.00.
                // AwayFromZero sends a midpoint such as 0.125 to 0.13.
                djzd = Math.Round(djzd * SL, 2, MidpointRounding.AwayFromZero);
                result = djzd;
            }
            return result;
        }
        /// <summary>
        /// 得到单价
        /// </summary>
        /// <returns></returns>
        public double GetDj()
        {
            // Returns the wrapped material's DJ, not this object's DJ property.
            return _materialData.DJ;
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

        /// <summary>
        /// Result of the lookup that gave this material; OK unless the lookup says otherwise.
        /// </summary>
        public WebCanUsageErrCodes DwRetMsg { get; set; } = WebCanUsageErrCodes.OK;

        /// <summary>
        /// The material as a row of the price library (xxjmx).
        /// </summary>
        public Utils.XxjDbHelper.XxjRow ConvertToRow()
        {
            return new Utils.XxjDbHelper.XxjRow
            {
                CLBH = BH,
                CLMC = MC,
                CLGG = GG,
                CLDW = DW,
                CLDJ = DJ,
                CLLB = LB,
                PYM = PYM,
                bhscldj = bhsDJ,
                JGM = JGM,
                FDJ = FDJ,
                bhsFDJ = BHSFDJ,
                Idx = Idx,
            };
        }

        /// <summary>
        /// A material of the whole-library search (MaterialAllSearchFrm): its stock text, the paths and owners it is
        /// priced by (none for a library material), its group (zlh, zmc), the main material it is tied to and that
        /// material's kind, the search texts, whether its quantity is fixed (sfksl) and its stock editable, its mark
        /// (kgbj), the library entry it stands for (objectClass), and as such an entry its tag, code and name in the
        /// library (glh, glmc), its uses (tyList), measuring unit (jldw) and price-group kind (dylb).
        /// </summary>
        public string kc;
        public string jgListName;
        public string zczfPath;
        public string sggfPath;
        public string gljgPath;
        public string gldjPath;
        public string jsgzPath;
        public string gcslPath;
        public object belongXmProp;
        public object belongGcProp;
        public object belongDxProp;
        public object belongFbProp;
        public object belongZJProp;
        public string zlh;
        public string zmc;
        public string gcCLglZclbs;
        public string gcCLglZClbs_Type;
        public string sflbsms;
        public object sgjx;
        public object CLLGCCLList;
        public string simpleSearch;
        public string fullSearch;
        public bool sfksl;
        public string kgbj;
        public XXJMaterial objectClass;
        public bool isEditKc;
        public string tag;
        public string glh;
        public List<TyItem> tyList;
        public string glmc;
        public string jldw;
        public string dylb;
    }
}
