/*
 * Holds one change that a ration conversion makes to a ration line, as a plain mutable record. It
 * stores the line's number and names, an operation string, flags for which of content, spec,
 * coefficient, name, unit and category change, and the old and new value of each. It also stores
 * flags for special characters met when changing, adding or deleting. Each property only reads or
 * writes its own backing field or auto-property, so no property computes, checks or updates
 * another, and callers must set the flags and the matching values themselves.
 */
namespace RaldaZa.QD2013.WorkSpace.Units
{
    /// <summary>
    /// 定额换算具体信息
    /// </summary>
    public class NewKwhl
    {
        /// <summary>
        /// The explicitly initialised string fields start as empty strings, so a new instance
        /// returns "" rather than null for them until a caller assigns null, which no setter
        /// rejects.
        /// </summary>
        private string bh = string.Empty;
        private string oldMc = string.Empty;
        private string mc = string.Empty;
        /// <summary>
        /// Opr is stored as free text; nothing in this class restricts it to a set of values or
        /// acts on it.
        /// </summary>
        private string opr = string.Empty;
        private string modifyField = string.Empty;
        /// <summary>
        /// Each Modify flag starts false and is independent of the others and of the Old/New pairs
        /// below: setting ModifyHl does not fill OldHl or NewHl, and filling them does not raise
        /// the flag.
        /// </summary>
        private bool modifyHl = false;
        private bool modifyGg = false;
        private bool modifyJj = false;
        private bool modifyMc = false;
        private bool modifyDw = false;
        private bool modifyLb = false;
        /// <summary>
        /// The numeric old and new values start at 0.0, so an instance whose OldHl and NewHl were
        /// never set reads the same as one converted from 0 to 0; nothing here records whether they
        /// were assigned.
        /// </summary>
        private double oldHl = 0.0;
        private double newHl = 0.0;
        private string oldGg = string.Empty;
        private string newGg = string.Empty;
        private double oldJj = 0.0;
        private double newJj = 0.0;
        private string oldDw = string.Empty;
        private string newDw = string.Empty;
        private string oldLb = string.Empty;
        private string newLb = string.Empty;
        /// <summary>
        /// NewBh and NewMc have no flag pair of their own: ModifyMc is the only name flag, and
        /// there is no Modify flag for the number at all.
        /// </summary>
        private string newBh = string.Empty;
        private string newMc = string.Empty;
        /// <summary>
        /// The HasSpec, AddSpec and DeleteSpec flags are plain booleans filled by callers; no code
        /// here examines any string for special characters, so each flag stays false until
        /// assigned.
        /// </summary>
        private bool hasSpecOldHl = false;
        private bool hasSpecNewHl = false;
        private bool addSpecHl = false;
        /// <summary>
        /// The five DeleteSpec flags cover name, spec, coefficient, unit and category with no
        /// content case, while adding has AddSpecHl beside its own five flags.
        /// </summary>
        private bool deleteSpecMc = false;
        private bool deleteSpecGg = false;
        private bool deleteSpecJj = false;
        private bool deleteSpecDw = false;
        private bool deleteSpecLb = false;
        private bool addSpecMc = false;
        private bool addSpecGg = false;
        private bool addSpecJj = false;
        private bool addSpecDw = false;
        private bool addSpecLb = false;

        /// <summary>
        /// 被换算定额的编号
        /// </summary>
        public string Bh
        {
            // Returns exactly what was last assigned, with no trimming or case change.
            get { return bh; }
            set { bh = value; }
        }


        /// <summary>
        /// 被换算的定额的名称
        /// </summary>
        public string OldMc
        {
            get { return oldMc; }
            set { oldMc = value; }
        }        


        /// <summary>
        /// 被换算的定额的规格
        /// </summary>
        public string Mc
        {
            // Mc is a separate field from OldMc and NewMc; writing one of the three never changes
            // the others.
            get { return mc; }
            set { mc = value; }
        }

        /// <summary>
        /// 操作类型
        /// </summary>
        public string Opr
        {
            get { return opr; }
            set { opr = value; }
        }

        /// <summary>
        /// 被修改定额的编号或规格的描述
        /// </summary>
        public string ModifyField
        {
            get { return modifyField; }
            set { modifyField = value; }
        }

        /// <summary>
        /// 表示修改含量为真
        /// </summary>
        public bool ModifyHl
        {
            get { return modifyHl; }
            set { modifyHl = value; }
        }
        /// <summary>
        /// 表示修改规格为真
        /// </summary>
        public bool ModifyGg
        {
            get { return modifyGg; }
            set { modifyGg = value; }
        }

        /// <summary>
        /// 表示修改换算系数为真
        /// </summary>
        public bool ModifyJj
        {
            get { return modifyJj; }
            set { modifyJj = value; }
        }

        /// <summary>
        /// 表示修改定额名称为真
        /// </summary>
        public bool ModifyMc
        {
            get { return modifyMc; }
            set { modifyMc = value; }
        }        

        /// <summary>
        /// 表示修改单位为真
        /// </summary>
        public bool ModifyDw
        {
            get { return modifyDw; }
            set { modifyDw = value; }
        }
        /// <summary>
        /// 表示修改类别为真
        /// </summary>
        public bool ModifyLb
        {
            get { return modifyLb; }
            set { modifyLb = value; }
        }

        // 以下为修改的时候记录的旧的信息和新的信息

        /// <summary>
        /// 被换算的定额的原含量
        /// </summary>
        public double OldHl
        {
            // OldHl and NewHl are kept as given and the class does not compute H from them. For
            // example, with OldHl 1.2 and NewHl 1.5, H still reads 0 unless a caller assigns 0.3
            // or another value.
            get { return oldHl; }
            set { oldHl = value; }
        }

        /// <summary>
        /// 被换算的定额的新含量
        /// </summary>
        public double NewHl
        {
            get { return newHl; }
            set { newHl = value; }
        }
        /// <summary>
        /// 被换算定额的原规格
        /// </summary>
        public string OldGg
        {
            get { return oldGg; }
            set { oldGg = value; }
        }

        /// <summary>
        /// 被换算定额的新规格
        /// </summary>
        public string NewGg
        {
            get { return newGg; }
            set { newGg = value; }
        }

        /// <summary>
        /// 被换算定额的原换算系数
        /// </summary>
        public double OldJj
        {
            get { return oldJj; }
            set { oldJj = value; }
        }

        /// <summary>
        /// 被换算定额的新换算系数
        /// </summary>
        public double NewJj
        {
            get { return newJj; }
            set { newJj = value; }
        }

        /// <summary>
        /// 被换算定额的原单位
        /// </summary>
        public string OldDw
        {
            get { return oldDw; }
            set { oldDw = value; }
        }

        /// <summary>
        /// 被换算定额的新单位
        /// </summary>
        public string NewDw
        {
            get { return newDw; }
            set { newDw = value; }
        }

        /// <summary>
        /// 被换算定额的原类别
        /// </summary>
        public string OldLb
        {
            get { return oldLb; }
            set { oldLb = value; }
        }

        /// <summary>
        /// 被换算定额的新类别
        /// </summary>
        public string NewLb
        {
            get { return newLb; }
            set { newLb = value; }
        }


        /// <summary>
        /// 被换算定额的新的编号
        /// </summary>
        public string NewBh
        {
            get { return newBh; }
            set { newBh = value; }
        }
        /// <summary>
        /// 获取或设置被换算定额修改之后新的定额名称
        /// </summary>
        public string NewMc
        {
            get { return newMc; }
            set { newMc = value; }
        }

        /// <summary>
        /// 原定额需要换算时如果有特殊字符则返回真
        /// </summary>
        public bool HasSpecOldHl
        {
            get { return hasSpecOldHl; }
            set { hasSpecOldHl = value; }
        }
        /// <summary>
        /// 换算后的定额存在特殊字符返回真
        /// </summary>
        public bool HasSpecNewHl
        {
            get { return hasSpecNewHl; }
            set { hasSpecNewHl = value; }
        }
        /// <summary>
        /// 添加的时候如果有特殊字符则返回真
        /// </summary>
        public bool AddSpecHl
        {
            get { return addSpecHl; }
            set { addSpecHl = value; }
        }

        /// <summary>
        /// 删除的定额的名称含有特殊字符则返回真
        /// </summary>
        public bool DeleteSpecMc
        {
            get { return deleteSpecMc; }
            set { deleteSpecMc = value; }
        }

        /// <summary>
        /// 删除的时候的规格如果有特殊字符则返回真
        /// </summary>
        public bool DeleteSpecGg
        {
            get { return deleteSpecGg; }
            set { deleteSpecGg = value; }
        }

        /// <summary>
        /// 获取或设置删除时的换算系数是否为特殊字符
        /// </summary>
        public bool DeleteSpecJj
        {
            get { return deleteSpecJj; }
            set { deleteSpecJj = value; }
        }

        /// <summary>
        /// 获取或设置删除时的单位是否为特殊字符
        /// </summary>
        public bool DeleteSpecDw
        {
            get { return deleteSpecDw; }
            set { deleteSpecDw = value; }
        }

        /// <summary>
        /// 获取或设置删除时的类别是否为特殊字符
        /// </summary>
        public bool DeleteSpecLb
        {
            get { return deleteSpecLb; }
            set { deleteSpecLb = value; }
        }



        /// <summary>
        /// 添加的定额需要规格的时候如果含有特殊字符则返回真
        /// </summary>
        public bool AddSpecMc
        {
            get { return addSpecMc; }
            set { addSpecMc = value; }
        }

        /// <summary>
        /// 添加的定额的规格如果为特殊字符则返回真
        /// </summary>
        public bool AddSpecGg
        {
            get { return addSpecGg; }
            set { addSpecGg = value; }
        }
        /// <summary>
        /// 添加的定额的含量如果为特殊字符则返回真
        /// </summary>
        public bool AddSpecJj
        {
            get { return addSpecJj; }
            set { addSpecJj = value; }
        }
        /// <summary>
        /// 添加的定额的单位为特殊字符则返回真
        /// </summary>
        public bool AddSpecDw
        {
            get { return addSpecDw; }
            set { addSpecDw = value; }
        }
        /// <summary>
        /// 添加的定额的类别为特殊字符则返回真
        /// </summary>
        public bool AddSpecLb
        {
            get { return addSpecLb; }
            set { addSpecLb = value; }
        }       



        // The values a correction file's 混凝土 row gives beside the old and new consumption (OldHl, NewHl): the
        // layer, find text and segment it is matched by, the old and new budget and loss amounts, the change of
        // consumption (H), the loss unit, the bill key and the mould-table counts with their change (HTm).
        public string Ptcd { get; set; }
        /// <summary>
        /// The string auto-properties from Ptcd to PtQdKey have no initialiser, so unlike the
        /// fields above they read null on a new instance; code comparing them with "" must allow
        /// for null.
        /// </summary>
        public string FindSubStr { get; set; }
        public string Seg { get; set; }
        public string OldYsl { get; set; }
        public string OldKssl { get; set; }
        /// <summary>
        /// H defaults to 0 and is a double, while the budget and loss amounts around it are strings
        /// that need parsing before any arithmetic.
        /// </summary>
        public double H { get; set; }
        public string NewYsl { get; set; }
        public string NewKssl { get; set; }
        public string Kssldw { get; set; }
        public string PtQdKey { get; set; }
        /// <summary>
        /// OldHmtsl and NewHmtsl default to 0, so an unset mould count cannot be told apart from a
        /// real count of zero.
        /// </summary>
        public double OldHmtsl { get; set; }
        public double NewHmtsl { get; set; }
        /// <summary>
        /// HTm is not derived from OldHmtsl and NewHmtsl here: with 4 and 6 assigned it still reads
        /// 0 until a caller sets it, for example to 2.
        /// </summary>
        public double HTm { get; set; }

    }
}
