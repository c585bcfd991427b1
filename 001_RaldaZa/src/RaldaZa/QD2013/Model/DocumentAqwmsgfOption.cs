using System;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 安全文明施工措施费相关设置
    /// </summary>
    [Serializable]
    public class DocumentAqwmsgfOption
    {

        /// <summary>
        /// 设置安全文明施工费的取费专业锁定类型
        /// </summary>
        DocumentLockAqwmsgfType lockType;

        /// <summary>
        /// The class is Serializable, so the field names lockType, m_bUseKzjFl and
        /// m_bLockClScjWhenMinus are part of its serialized form. Renaming them affects data stored
        /// that way.
        /// </summary>
        public DocumentLockAqwmsgfType LockType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return lockType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { lockType = value; }
        }

        bool m_bUseKzjFl;
        public bool UseKzjFl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bUseKzjFl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bUseKzjFl = value; }
        }

        bool m_bLockClScjWhenMinus;
        public bool LockClScjWhenMinus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bLockClScjWhenMinus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bLockClScjWhenMinus = value; }
        }

        /// <summary>
        /// The safety fee of the building and installation works (jzazList) is adjusted.
        /// </summary>
        public bool Jzazgc { get; set; }

        /// <summary>
        /// The safety fee of the works of other items and attachments (qtxmList) is adjusted.
        /// </summary>
        public bool JjlbGcAndFj { get; set; }

        /// <summary>
        /// The safety fee of the works of the cost summary (gczjList) is adjusted.
        /// </summary>
        public bool QypzGc { get; set; }

        /// <summary>
        /// The safety fee of the other works (otherGcList) is adjusted.
        /// </summary>
        public bool QtGc { get; set; }

        /// <summary>
        /// The safety fee of the sub-part works (fbList) is adjusted.
        /// </summary>
        public bool Fbfx { get; set; }

        /// <summary>
        /// The unit's safety fee is adjusted a second time (the automatic adjustment of a unit is then skipped).
        /// </summary>
        public bool TwiceAdj { get; set; }

        /// <summary>
        /// The control-price rate (%) a held safety fee is taken at, and the least rate a safety-fee row keeps.
        /// </summary>
        public double Fl { get; set; }

        /// <summary>
        /// How the safety fee is held: at the control price, plain, or at a user's amount.
        /// </summary>
        public RaldaZa.QD2013.PrjCalc.ProjectCalctor.AqwmsgfType Type { get; set; }

        /// <summary>
        /// The unit work's safety fee (单位安全费) a held fee is made up to.
        /// </summary>
        public double Dwaqf { get; set; }

        /// <summary>
        /// The building and installation works' safety fee (建筑安装安全费).
        /// </summary>
        public double Jzazaqf { get; set; }

        /// <summary>
        /// The user's safety fee (自定义安全费).
        /// </summary>
        public double Zdyaqf { get; set; }
    }
}
