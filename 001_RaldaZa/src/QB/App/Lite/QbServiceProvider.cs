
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

		/// <summary>
		/// Registers QB's service (a QbService) with the program's locator, where Notifier finds it.
		/// </summary>
		public static void Register()
		{
			RaldaZa.Framework.DI.I.I1.Register<IQbService>(new QbService());
		}
	}
}
