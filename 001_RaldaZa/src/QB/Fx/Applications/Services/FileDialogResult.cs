using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace QB.Fx.Applications.Services
{
	/// <summary>
	/// Provides file dialog results, which are returned when invoking <see cref="IFileDialogService"/> instance and
	/// interacting with a user by its help.
	/// </summary>
	[ComVisible(false)]
	public class FileDialogResult
	{
		#region Private Fields

		readonly string fileName;
		readonly FileType selectedFileType;

		#endregion

		#region Public Constructors

		/// <summary>
		/// Initializes a new instance of the <c>FileDialogResult</c> class.
		/// </summary>
		/// <remarks>
		/// Object created with this constructor is an invalid result of an interaction with user by the file dialog service.
		/// </remarks>
		public FileDialogResult()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <c>FileDialogResult</c> class.
		/// </summary>
		/// <param name="fileName">The name of file, selected by the user.</param>
		/// <param name="selectedFileType">Type of selected file.</param>
		public FileDialogResult(string fileName, FileType selectedFileType)
		{
			this.fileName = fileName;
			this.selectedFileType = selectedFileType;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets a value indicating whether the result is valid and file has been selected.
		/// </summary>
		/// <value>
		/// <c>true</c> if a user has been interacted with by the file dialog and a file has been selected, <c>false</c> if a user cancelled
		/// the dialog or otherwise if the result is not valid (default constructor was used).
		/// </value>
		public bool IsValid
		{
			// Validity depends only on the file name. A null or empty name counts as cancelled,
			// whatever SelectedFileType holds. A result from the parameterless constructor is
			// never valid.
			get { return !string.IsNullOrEmpty(fileName); }
		}

		/// <summary>
		/// Gets the name of the file, selected by the user.
		/// </summary>
		public string FileName
		{
			get { return fileName; }
		}

		/// <summary>
		/// Gets the type of the file, selected by the user.
		/// </summary>
		public FileType SelectedFileType
		{
			// This is null for a result from the parameterless constructor.
			get { return selectedFileType; }
		}

		#endregion
	}
}
