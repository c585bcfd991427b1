using RaldaZa.Framework.DI;

namespace QB.App.Lite
{
	/// <summary>
	/// Resolves QB's services from the locator the program registers its services with.
	/// </summary>
	internal static class Notifier
	{
		/// <summary>
		/// The service registered under T, or null while none is registered.
		/// </summary>
		public static T Resolve<T>() where T : class
		{
			return I.I1.Get<T>();
		}
	}
}
