namespace QB.Fx
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// 视图辅助类
	/// </summary>
	[ComVisible(false)]
	public static class ViewHelper
	{
		/// <summary>
		/// 用视图取ViewModel
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="view"></param>
		/// <returns></returns>
		public static T GetViewModel<T>(this Applications.IView view) where T : class
		{
			// Direct cast: a DataContext of another type throws InvalidCastException, and a null
			// DataContext returns null.
			return (T)view.DataContext;
		}
	}
}
