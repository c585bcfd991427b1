
namespace QB.App.Lite
{
	public static class QbServiceProvider
	{
		/// <summary>
		/// Resolves the registered IQbService from Notifier on every call.
		/// </summary>
		public static IQbService GetQbService()
		{
			return Notifier.Resolve<IQbService>();
		}
	}
}
