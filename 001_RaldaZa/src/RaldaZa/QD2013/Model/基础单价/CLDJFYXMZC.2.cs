/*
 * Wraps a settable ElementList of CLDJFYXMZC items so that foreach can walk it, with both
 * enumerators delegating to that list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.基础单价
{
    /// <summary>
    /// 基础单价列表，有元素列表
    /// </summary>
    [Serializable]
    public class CLDJFYXMZC<T> : IEnumerable<T> where T : CLDJFYXMZC, new()
    {
        private ElementList<T> cldjfyxmzcs;

		public ElementList<T> CLDJFYXMZCs
        {
            get
            {
                return cldjfyxmzcs;
            }
            set
            {
                cldjfyxmzcs = value;
            }
        }

		/// <summary>
		/// Leaves the list null. CLDJFYXMZCs must be assigned before enumerating, or GetEnumerator
		/// throws on the null list.
		/// </summary>
		public CLDJFYXMZC()
        {
        }

		public IEnumerator<T> GetEnumerator()
        {
            return CLDJFYXMZCs.GetEnumerator();
        }

		IEnumerator IEnumerable.GetEnumerator()
        {
            return CLDJFYXMZCs.GetEnumerator();
        }
    }
}
