/*
 * A value store that carries a number BH and a project type alongside the values it inherits.
 * WipeOff empties the store but keeps its number.
 */
using System;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
	[Xm_StoreType(FullName = "B")]
	[Serializable]
	public class ClValueStore : XmValueStoreInfo, IClBh
	{
		public ClValueStore()
		{
		}

		public string BH
		{
			get
			{
				return this._bh;
			}
			set
			{
				this._bh = value;
			}
		}

		private string _bh;

		/// <summary>
		/// 所属分项工程的工程类型（ClValueStoreInfoList.UpdateZgFactor 交来）
		/// </summary>
		public GclxInt? Gclx { get; set; }

		/// <summary>
		/// 清掉记下的值，只留编号 BH
		/// </summary>
		public void WipeOff()
		{
			// BH is saved before Clear and written back afterwards, so it survives whatever Clear
			// resets.
			var bh = this._bh;
			this.Clear();
			this._bh = bh;
		}
	}
}
