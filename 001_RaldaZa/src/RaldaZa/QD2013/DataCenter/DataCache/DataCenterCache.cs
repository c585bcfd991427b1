/*
 * Holds the data center's caches as static members only: get-only ClkCache properties, public
 * ClkCache and database cache fields, and private ClkCache stores, all reached through the
 * abstract type itself.
 */
namespace RaldaZa.QD2013.DataCenter.DataCache
{
	using System.Windows.Forms;
	using System.Xml.Serialization;
	
	
	/// <summary>
	/// 数据中心缓存
	/// </summary>
	public abstract class DataCenterCache
	{		
		/// <summary>
		/// Get-only auto-property, so only this class's static initialization can assign it;
		/// SecondaryCache and TertiaryCache follow the same rule.
		/// </summary>
		public static ClkCache PrimaryCache { get; }
		
		
		private static string currentCode = null;
		
		
		public static ClkCache DefaultCache;
		
		
		private static ClkCache cacheStore0 = null;
		
		public static ClkCache SecondaryCache { get; }
		
		
		private static ClkCache cacheStore1 = null;
		
		public static ClkCache TertiaryCache { get; }
		
		
		private static ClkCache cacheStore2 = null;
		
		
		private static ClkCache cacheStore3 = null;
		
		
		private static ClkCache cacheStore4 = null;
		
		
		public static RationDbCache RationDbCache;
		
		
		public static RationContentDbCache RationContentDbCache;
		
		
		public static CustomRationDbCache CustomRationDbCache;
		
		
		public static ListingDbCache ListingDbCache;
		
		
		internal static DataCenterCache sharedInstance = null;
	}
}
