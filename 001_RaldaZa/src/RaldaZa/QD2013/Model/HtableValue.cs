using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The stored form of a fee table (费率表) a project setting chooses.
    /// </summary>
    public static class HtableValue
    {
        /// <summary>
        /// A stored fee table: its fee rows.
        /// </summary>
        [Serializable]
        public class HtableItem
        {
            public HtableItem()
            {
                YhfyList = new FlList();
            }

            public FlList YhfyList { get; set; }
        }
    }
}
