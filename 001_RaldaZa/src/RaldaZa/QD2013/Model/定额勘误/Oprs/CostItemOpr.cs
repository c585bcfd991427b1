/*
 * Declares the base type for correction steps, together with the mapping between DekwOprKind
 * values and their display strings. DekwIsDekw is the only kind with a display name. ToDisplayName
 * gives a fallback label for every other kind, and FromDisplayName returns Unknown for null, empty
 * or unrecognised text, so the pair round-trips only that one kind. DekwOpr keeps a step's kind,
 * its IsUnOpr flag, a memento and the former values a step records, while each subclass supplies
 * Execute, which takes an item and returns a DekwOpr.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Model.定额勘误.Oprs
{
    public static class DekwOprKindExtensions
    {
        public static string ToDisplayName(this DekwOprKind kind)
        {
            var str = "";
            switch (kind)
            {
                case DekwOprKind.DekwIsDekw:
                    str = "定额是定额";
                    break;
                default:
                    str = "未知";
                    break;
            }
            return str;
        }
        /// <summary>
        /// 由界面配置到的字符串解析为枚举
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static DekwOprKind FromDisplayName(string name)
        {
            var ret = DekwOprKind.Unknown;
            if (string.IsNullOrEmpty(name))
            {
                return ret;
            }
            switch (name)
            {
                case "定额是定额":
                    ret = DekwOprKind.DekwIsDekw;
                    break;
                default:
                    break;
            }
            return ret;
        }
    }

    public abstract class DekwOpr
    {
        /// <summary>
        /// A step starts as Unknown, the same value FromDisplayName returns for text it does not
        /// recognise.
        /// </summary>
        private DekwOprKind m_kind = DekwOprKind.Unknown;
        private bool m_isUnOpr = false;
        public DekwOprKind Kind
        {
            get { return m_kind; }
            set { m_kind = value; }
        }

        public bool IsUnOpr
        {
            get { return m_isUnOpr; }
            set { m_isUnOpr = value; }
        }

        /// <summary>
        /// Each subclass decides which DekwOpr to return.
        /// </summary>
        public abstract DekwOpr Execute(XmItem de);

        public virtual bool IsSameOpr(DekwOpr opr)
        {
            // Two steps match on Kind alone unless a subclass overrides this, and a null argument
            // throws when its Kind is read.
            return Kind == (opr as DekwOpr).Kind;
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string Exps { get; set; }
        public string FormerKhName { get; set; }
        public int FormerKhSx { get; set; }
        public string FormerOldExp { get; set; }
        public string FormerNewExp { get; set; }
        public string FormerNewKhName { get; set; }
        public string FormerOldKhName { get; set; }

        /// <summary>
        /// 勘误时忽略此步（撤销步骤沿用原步骤的设置）
        /// </summary>
        public bool IsIgnore { get; set; }

        /// <summary>
        /// 执行前所取的备忘录，撤销步骤用它还原被修改的行
        /// </summary>
        public IMemento m { get; set; }

        /// <summary>
        /// 步骤所勘误的定额编号；之前的编号（定额编号被勘误时）
        /// </summary>
        public string BhFw { get; set; }
        public string FormerBhFw { get; set; }

        /// <summary>
        /// 用户取消了此步
        /// </summary>
        public bool Deleted { get; set; }
    }
}
