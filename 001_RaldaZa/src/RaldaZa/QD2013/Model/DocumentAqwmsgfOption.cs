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
    }
}
