/*
 * A serializable set of six independent boolean switches, each a plain property over its own
 * field, all false after construction. The class itself enforces no relation between them, for
 * example between IsUpdateZzslOnly and IsRecalSqOnly.
 */
using System;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Serialization through this attribute works on the private fields, so renaming a field breaks
    /// reading data serialized under the old name.
    /// </summary>
    [Serializable]
    public class UpdateZZSLOptions
    {
        private bool _isAlwaysRecalSq;
        private bool _isUpdateZzslOnly;
        private bool _isCalByZzslFirst;
        private bool _isCoverZzsl;
        private bool _isRecalSqOnly;
        private bool _isRecalShOnly;

        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateZZSLOptions()
        {
        }

        public bool IsAlwaysRecalSq
        {
            get { return _isAlwaysRecalSq; }
            set { _isAlwaysRecalSq = value; }
        }

        public bool IsUpdateZzslOnly
        {
            get { return _isUpdateZzslOnly; }
            set { _isUpdateZzslOnly = value; }
        }

        public bool IsCalByZzslFirst
        {
            get { return _isCalByZzslFirst; }
            set { _isCalByZzslFirst = value; }
        }

        public bool IsCoverZzsl
        {
            get { return _isCoverZzsl; }
            set { _isCoverZzsl = value; }
        }

        public bool IsRecalSqOnly
        {
            get { return _isRecalSqOnly; }
            set { _isRecalSqOnly = value; }
        }

        public bool IsRecalShOnly
        {
            get { return _isRecalShOnly; }
            set { _isRecalShOnly = value; }
        }
    }
}
