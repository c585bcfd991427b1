using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace QB.Fx.Applications.Services
{
	/// <summary>
	/// Provides a class for storing information about file types.
	/// </summary>
	[ComVisible(false)]
	public class FileType
	{
		#region Private Fields

		readonly string description;
		/// <summary>
		/// The sequence is kept as passed, not copied. Later changes to the caller's collection
		/// show up in FileExtensions.
		/// </summary>
		readonly IEnumerable<string> fileExtensions;

		#endregion

		#region Public Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="FileType"/> class.
		/// </summary>
		/// <param name="description">The description.</param>
		/// <param name="fileExtension">The file extension.</param>
		public FileType(string description, string fileExtension)
			: this(description, new[] { fileExtension }) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="FileType"/> class.
		/// </summary>
		/// <param name="description">The description.</param>
		/// <param name="fileExtensions">The collection of file extensions.</param>
		public FileType(string description, IEnumerable<string> fileExtensions)
		{
			// Neither argument is checked, so a null description or extension list is stored as
			// is.
			this.description = description;
			this.fileExtensions = fileExtensions;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets a textual description of the file type.
		/// </summary>
		public string Description
		{
			get { return description; }
		}

		/// <summary>
		/// Gets a collection of file extensions, associated with the file type.
		/// </summary>
		public IEnumerable<string> FileExtensions
		{
			get { return fileExtensions; }
		}

		#endregion
	}
}
