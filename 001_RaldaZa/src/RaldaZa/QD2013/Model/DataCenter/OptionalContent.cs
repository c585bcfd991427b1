/*
 * Carries one optional material or coefficient choice as a mutable bag of values: string codes for
 * the kind, rate, coefficient, material number, index expression, name and owner, a nullable flag
 * and a numeric amount. Nothing is validated or derived, and each property returns whatever was
 * last set.
 */
using System;


namespace RaldaZa.QD2013.Model.DataCenter
{
    /// <summary>
    /// 可选材料类别
    /// </summary>
    public class OptionalContent
    {
        private string id;//根据RAT或者FACOT是不同的类别, RAT, HL,FCL,JXL ,CLMC是主材名称
        private string ratId;//材料序列
        private string hlId;//可用系数代码
        private string matBh;//材料编号-甲供主材
        private string idx;//序列表达式
        /// <summary>
        /// Being nullable, ZC has a third state besides true and false, so callers must handle null
        /// before testing it.
        /// </summary>
        private Nullable<bool> zc;
        private double hl;
        private string selCondTag;//只有当SelectedRate时有用，用于表示那一行的系数
        private string clmc;
        private string ownerBH;

        public string ID { get { return id; } set { id = value; } }

        public string RatID { get { return ratId; } set { ratId = value; } }

        public string HlID { get { return hlId; } set { hlId = value; } }

        public string MatBH { get { return matBh; } set { matBh = value; } }

        public string Idx { get { return idx; } set { idx = value; } }

        public Nullable<bool> ZC { get { return zc; } set { zc = value; } }

        public double HL { get { return hl; } set { hl = value; } }

        public string SelCondTag { get { return selCondTag; } set { selCondTag = value; } }

        public string CLMC { get { return clmc; } set { clmc = value; } }

        public string OwnerBH { get { return ownerBH; } set { ownerBH = value; } }
    }
}
