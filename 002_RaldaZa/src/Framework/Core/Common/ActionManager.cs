namespace RaldaZa.Framework.Core.Common
{
	/// <summary>
	/// Gives the program's commands: the object factory that creates an action from its command name.
	/// </summary>
	public class ActionManager
	{
		private readonly ObjectFactory objectFactory = new ObjectFactory();

		public ObjectFactory ObjectFactory
		{
			get { return this.objectFactory; }
		}
	}
}
