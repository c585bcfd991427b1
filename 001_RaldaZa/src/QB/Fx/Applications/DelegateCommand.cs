using System;
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace QB.Fx.Applications
{
	/// <summary>
	/// A command whose Execute and CanExecute hand on to the delegates given, with or without the
	/// command parameter. Without a canExecute delegate the command can always run.
	/// </summary>
	[ComVisible(false)]
	public class DelegateCommand : ICommand
	{
		private readonly Action<object> execute;

		private readonly Func<object, bool> canExecute;

		public DelegateCommand(Action execute)
			: this(execute, (Func<bool>)null)
		{
		}

		public DelegateCommand(Action execute, Func<bool> canExecute)
			: this(execute == null ? null : new Action<object>(p => execute()), canExecute == null ? null : new Func<object, bool>(p => canExecute()))
		{
		}

		public DelegateCommand(Action<object> execute)
			: this(execute, null)
		{
		}

		public DelegateCommand(Action execute, Func<object, bool> canExecute)
			: this(execute == null ? null : new Action<object>(p => execute()), canExecute)
		{
		}

		public DelegateCommand(Action<object> execute, Func<object, bool> canExecute)
		{
			if (execute == null)
				throw new ArgumentNullException("execute");
			this.execute = execute;
			this.canExecute = canExecute;
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			return canExecute == null || canExecute(parameter);
		}

		/// <summary>
		/// Runs the command only while CanExecute allows it.
		/// </summary>
		public void Execute(object parameter)
		{
			if (!CanExecute(parameter))
				return;
			execute(parameter);
		}

		public void RaiseCanExecuteChanged()
		{
			EventHandler handler = CanExecuteChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
