using System;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 继承自<see cref="DataModelBase"/>，用于设计分层的数据。
    /// </summary>
    [Serializable]
    public abstract class HierarchalDataModelBase : DataModelBase, ICanExpanded
    {
        private bool _isExpanded;

        /// <summary>
        /// Set when IsExpanded is assigned after construction.
        /// </summary>
        public bool IsChanged { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="HierarchalDataModelBase"/> class.
        /// </summary>
        /// <param name="isExpanded"></param>
        public HierarchalDataModelBase(bool isExpanded = true)
        {
            _isExpanded = isExpanded;
        }

        /// <summary>
        /// 表示当前是否已经可以进行扩展了。
        /// </summary>
        /// <value>
        /// 如果当前数据已经可以扩展，请为True，否则为False。
        /// </value>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                // Every assignment marks the node changed, even when the value is the same. The
                // constructor writes the field directly, so the initial state is not counted as a
                // change.
                _isExpanded = value;
                IsChanged = true;
            }
        }
    }
}
