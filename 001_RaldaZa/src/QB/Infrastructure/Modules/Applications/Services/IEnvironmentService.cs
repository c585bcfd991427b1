using System;
using System.ComponentModel.Composition;

namespace QB.Infrastructure.Modules.Applications.Services
{
	/// <summary>
	/// Environment Service interface
	/// </summary>
	public interface IEnvironmentService
	{
		#region Properties
		/// <summary>
		/// The directories here are get-only properties, while NewTempDirectory alone is a method.
		/// Treat each call as possibly yielding a different location, and keep the result if it is
		/// reused.
		/// </summary>
		string ProjectFileName { get; }
		/// <summary>
		/// Gets the configuration directory location. 
		/// </summary>
		string ConfigDirectory { get; }

		/// <summary>
		/// Gets the data directory location. 
		/// </summary>
		string DataDirectory { get; }

		/// <summary>
		/// Gets the project directory location. 
		/// </summary> 
		string ProjectDirectory { get; }

		/// <summary>
		/// Gets the template directory location. 
		/// </summary> 
		string TemplateDirectory { get; }

		/// <summary>
		/// Gets the new temporary directory location. 
		/// </summary> 
		string NewTempDirectory();

		/// <summary>
		/// Gets the root directory location. 
		/// </summary>
		string RootDirectory { get; }

		#endregion

		/// <summary>
		/// Gets the program's folder (the template item files lie below it).
		/// </summary>
		string AppPath { get; }

		/// <summary>
		/// Gets the content folders below the template folder.
		/// </summary>
		EnvironmentFolders Folders { get; }
		/// <summary>
		/// The host application's services (its database service, ...).
		/// </summary>
		HostApplicationContainer GetHostApplicationContainer();
	}
}
