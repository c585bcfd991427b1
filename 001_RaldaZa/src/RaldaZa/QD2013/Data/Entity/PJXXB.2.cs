/*
 * Serializable PJXXB whose constructors first give every name in sSNames an empty entry in _Data,
 * then can copy values from a JSListItemEntity.
 */
using System;

namespace RaldaZa.QD2013.Data.Entity
{
    /// <summary>
    /// PJXXBEntity 的摘要说明
    /// </summary>
    [Serializable]
    public partial class PJXXB
    {
        private string _name;

        /// <summary>
        /// Declared with new, so it replaces ToString only where the static type is PJXXB; calls
        /// made through object still use the inherited ToString.
        /// </summary>
        public new string ToString()
        {
            return JSCommValueEntity.sSEntityName;
        }

        #region 初始化
        public PJXXB()
        {
            foreach (string name in sSNames)
            {
                _Data.Add(name, "");
            }
        }

        /// <summary>
        /// 用Item列表初始化
        /// </summary>
        public PJXXB(JSListItemEntity jSListItemEnttity)
            : this()
        {
            foreach (JSListSubItemEntity jSListSubItemEntity in jSListItemEnttity.Items())
            {
                this[jSListSubItemEntity.Field] = jSListSubItemEntity.FieldVal;
            }
        }
        #endregion
    }
}
