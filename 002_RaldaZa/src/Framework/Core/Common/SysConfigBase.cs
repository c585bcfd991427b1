using System;

namespace RaldaZa.Framework.Core.Common
{
	/// <summary>
	/// The program-wide configuration object: one instance per configuration type, reached through
	/// Current. It holds the action manager that turns command names into actions, and the event the
	/// main window listens to for action clicks.
	/// </summary>
	public class SysConfig<T> where T : SysConfig<T>, new()
	{
		private static T current;

		private readonly ActionManager actionManager = new ActionManager();

		public static T Current
		{
			get
			{
				if (current == null)
				{
					current = new T();
				}
				return current;
			}
		}

		public ActionManager ActionManager
		{
			get { return this.actionManager; }
		}

		/// <summary>
		/// Raised with the clicked item as sender; its Tag carries the action to perform.
		/// </summary>
		public event EventHandler ActionClick;

		/// <summary>
		/// A menu item that carries an action was clicked: the main window runs it.
		/// </summary>
		public void PerformActionClick(object sender)
		{
			if (ActionClick != null)
			{
				ActionClick(sender, EventArgs.Empty);
			}
		}
	}
}
