namespace RaldaZa.QD2013.QDCommon.Utils
{
	/// <summary>
	/// 目录编码规则设置类
	/// </summary>
	public static class CatalogBmSetting
	{
		/// <summary>
		/// 是否允许自动编码
		/// true：允许插入行时，自动编码
		/// false：不允许插入行时，自动编码
		/// </summary>
		public static bool OnlyAllowedAutoBm;
	}
}
