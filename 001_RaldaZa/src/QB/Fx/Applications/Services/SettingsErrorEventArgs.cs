using System;
using System.Runtime.InteropServices;

namespace QB.Fx.Applications.Services
{
	/// <summary>
	/// Provides data for events that are raised by the settings services.
	/// </summary>
	[ComVisible(false)]
	public class SettingsErrorEventArgs : EventArgs
	{
		/// <summary>
		/// All three values are fixed at construction, so every handler sees the same error, action
		/// and file name. Nothing is validated, so null values come through as passed.
		/// </summary>
		readonly Exception exception;
		readonly SettingsServiceAction action;
		readonly string fileName;


		/// <summary>
		/// Initializes a new instance of the <see cref="SettingsErrorEventArgs"/> class.
		/// </summary>
		/// <param name="error">An exception, which caused the error condition.</param>
		/// <param name="action">An action being performed by the service while encountering the error.</param>
		/// <param name="fileName">Name of the file, associated with the service.</param>
		public SettingsErrorEventArgs( Exception error, SettingsServiceAction action, string fileName )
		{
			this.exception = error;
			this.action = action;
			this.fileName = fileName;
		}


		/// <summary>
		/// Gets an exception, which caused the error condition.
		/// </summary>
		public Exception Error
		{
			get { return exception; }
		}

		/// <summary>
		/// Gets an action being performed by the service while encountering the error.
		/// </summary>
		public SettingsServiceAction Action
		{
			get { return action; }
		}

		/// <summary>
		/// Gets the name of the file, associated with the service.
		/// </summary>
		public string FileName
		{
			get { return fileName; }
		}
	}
}
