using RaldaZa.QD2013;

namespace RaldaZa.Framework.Core
{
	/// <summary>
	/// Creates the objects the program names by category and name. The "Generic" category holds the
	/// application actions: the class carrying the CmdAttribute of that name (ActionUtils finds it).
	/// </summary>
	public class ObjectFactory
	{
		public const string GenericCategory = "Generic";

		/// <summary>
		/// Returns false, with instance null, when the category is unknown or no action carries the name.
		/// </summary>
		public bool CreateInstance(string category, string name, out object instance)
		{
			instance = null;
			if (category == GenericCategory && !string.IsNullOrEmpty(name))
			{
				instance = ActionUtils.CreateActionByAssembly<IAppAction>(name, 0);
			}
			return instance != null;
		}
	}
}
