using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 企业管理费 setting of a fee item (FyItem.QyglfSet): the management categories (GLQY) the fee
    /// is split by.
    /// </summary>
    [Serializable]
    public class FyQyglfSet : List<FyQyglfItem>
    {
        public void ForEachItems(Action<FyQyglfItem> action)
        {
            this.ForEach(action);
        }
    }

    /// <summary>
    /// One management category of a 企业管理费 setting.
    /// </summary>
    [Serializable]
    public class FyQyglfItem
    {
        /// <summary>
        /// Code of the management category.
        /// </summary>
        public string GLQY { get; set; }
    }
}
