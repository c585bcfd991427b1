using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace QB.Fx.Applications.Services
{
	/// <summary>
	/// Provides an extensions to the <see cref="IFileDialogService"/> interface.
	/// </summary>
	/// <seealso cref="IFileDialogService"/>
	[ComVisible(false)]
	public static class FileDialogServiceExtensions
	{
		#region Public Methods

		/// <summary>
		/// Opens the specified file.
		/// </summary>
		/// <param name="service">An underlying <see cref="IFileDialogService">file dialog service</see>.</param>
		/// <param name="fileType">Type of the file.</param>
		/// <returns>An instance of the <see cref="FileDialogResult"/> class.</returns>
		public static FileDialogResult ShowOpenFileDialog(this IFileDialogService service, FileType fileType)
		{
			// The one type serves as both the only filter and the default selection. With no owner
			// and no default name, the implementation decides both.
			return service.ShowOpenFileDialog(null, new[] { fileType }, fileType, null);
		}

		/// <summary>
		/// Opens the specified file.
		/// </summary>
		/// <param name="service">An underlying <see cref="IFileDialogService">file dialog service</see>.</param>
		/// <param name="owner">The owner application for the dialog box to be displayed.</param>
		/// <param name="fileType">Type of the file.</param>
		/// <returns>An instance of the <see cref="FileDialogResult"/> class.</returns>
		public static FileDialogResult ShowOpenFileDialog(this IFileDialogService service, object owner, FileType fileType)
		{
			// Same as the single-type overload, with an explicit owner window.
			return service.ShowOpenFileDialog(owner, new[] { fileType }, fileType, null);
		}

		/// <summary>
		/// Opens the specified file.
		/// </summary>
		/// <param name="service">An underlying <see cref="IFileDialogService">file dialog service</see>.</param>
		/// <param name="fileType">Type of the file.</param>
		/// <param name="defaultFileName">The name of the default file.</param>
		/// <returns>An instance of the <see cref="FileDialogResult"/> class.</returns>
		public static FileDialogResult ShowOpenFileDialog(this IFileDialogService service, FileType fileType, string defaultFileName)
		{
			// The default name is passed through unchanged. A null name means the dialog opens
			// without a preset name.
			return service.ShowOpenFileDialog(null, new[] { fileType }, fileType, defaultFileName);
		}

		/// <summary>
		/// Opens the specified file.
		/// </summary>
		/// <param name="service">An underlying <see cref="IFileDialogService">file dialog service</see>.</param>
		/// <param name="owner">The owner application for the dialog box to be displayed.</param>
		/// <param name="fileType">Type of the file.</param>
		/// <param name="defaultFileName">The name of the default file.</param>
		/// <returns>An instance of the <see cref="FileDialogResult"/> class.</returns>
		public static FileDialogResult ShowOpenFileDialog(this IFileDialogService service, object owner, FileType fileType, string defaultFileName)
		{
			// This is the most specific single-type open overload. All four values reach the
			// service as given.
			return service.ShowOpenFileDialog(owner, new[] { fileType }, fileType, defaultFileName);
		}

		/// <summary>
		/// Opens a file of one of the specified types.
		/// </summary>
		/// <param name="service">An underlying <see cref="IFileDialogService">file dialog service</see>.</param>
		/// <param name="fileTypes">The supported file types.</param>
		/// <returns>An instance of the <see cref="FileDialogResult"/> class.</returns>
		public static FileDialogResult ShowOpenFileDialog(this IFileDialogService service, IEnumerable<FileType> fileTypes)
		{
			// No default type is passed, so which of the listed types starts selected is left to
			// the service. The sequence is passed as is; an empty one reaches the service
			// unchanged.
			return service.ShowOpenFileDialog(null, fileTypes, null, null);
		}

		/// <summary>
		/// Opens a file of one of the specified types.
		/// </summary>
		/// <param name="service">An underlying <see cref="IFileDialogService">file dialog service</see>.</param>
		/// <param name="owner">The owner application for the dialog box to be displayed.</param>
		/// <param name="fileTypes">The supported file types.</param>
		/// <returns>An instance of the <see cref="FileDialogResult"/> class.</returns>
		public static FileDialogResult ShowOpenFileDialog(this IFileDialogService service, object owner, IEnumerable<FileType> fileTypes)
		{
			// Same as above, with an explicit owner window.
			return service.ShowOpenFileDialog(owner, fileTypes, null, null);
		}

		/// <summary>
		/// Opens a file of one of the specified types.
		/// </summary>
		/// <param name="service">An underlying <see cref="IFileDialogService">file dialog service</see>.</param>
		/// <param name="fileTypes">The supported file types.</param>
		/// <param name="defaultFileType">The default file type.</param>
		/// <param name="defaultFileName">The name of the default file.</param>
		/// <returns>An instance of the <see cref="FileDialogResult"/> class.</returns>
		public static FileDialogResult ShowOpenFileDialog(this IFileDialogService service, IEnumerable<FileType> fileTypes, FileType defaultFileType, string defaultFileName)
		{
			// The default type is not checked against fileTypes here. A type outside the list
			// reaches the service unchanged.
			return service.ShowOpenFileDialog(null, fileTypes, defaultFileType, defaultFileName);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Saves the specified file.
		/// </summary>
		/// <param name="service">An underlying <see cref="IFileDialogService">file dialog service</see>.</param>
		/// <param name="fileType">Type of the file.</param>
		/// <returns>An instance of the <see cref="FileDialogResult"/> class.</returns>
		public static FileDialogResult ShowSaveFileDialog(this IFileDialogService service, FileType fileType)
		{
			// Mirrors the open overloads. The one type serves as both the only filter and the
			// default, with no owner or file name.
			return service.ShowSaveFileDialog(null, new[] { fileType }, fileType, null);
		}

		/// <summary>
		/// Saves the specified file.
		/// </summary>
		/// <param name="service">An underlying <see cref="IFileDialogService">file dialog service</see>.</param>
		/// <param name="owner">The owner application for the dialog box to be displayed.</param>
		/// <param name="fileType">Type of the file.</param>
		/// <returns>An instance of the <see cref="FileDialogResult"/> class.</returns>
		public static FileDialogResult ShowSaveFileDialog(this IFileDialogService service, object owner, FileType fileType)
		{
			// Same as the single-type save overload, with an explicit owner window.
			return service.ShowSaveFileDialog(owner, new[] { fileType }, fileType, null);
		}

		/// <summary>
		/// Saves the specified file.
		/// </summary>
		/// <param name="service">An underlying <see cref="IFileDialogService">file dialog service</see>.</param>
		/// <param name="fileType">Type of the file.</param>
		/// <param name="defaultFileName">The name of the default file.</param>
		/// <returns>An instance of the <see cref="FileDialogResult"/> class.</returns>
		public static FileDialogResult ShowSaveFileDialog(this IFileDialogService service, FileType fileType, string defaultFileName)
		{
			// A null default name means no file name is preset in the save dialog.
			return service.ShowSaveFileDialog(null, new[] { fileType }, fileType, defaultFileName);
		}

		/// <summary>
		/// Saves the specified file.
		/// </summary>
		/// <param name="service">An underlying <see cref="IFileDialogService">file dialog service</see>.</param>
		/// <param name="owner">The owner application for the dialog box to be displayed.</param>
		/// <param name="fileType">Type of the file.</param>
		/// <param name="defaultFileName">The name of the default file.</param>
		/// <returns>An instance of the <see cref="FileDialogResult"/> class.</returns>
		public static FileDialogResult ShowSaveFileDialog(this IFileDialogService service, object owner, FileType fileType, string defaultFileName)
		{
			// This is the most specific single-type save overload. All four values reach the
			// service as given.
			return service.ShowSaveFileDialog(owner, new[] { fileType }, fileType, defaultFileName);
		}

		/// <summary>
		/// Saves a file of one of the specified types.
		/// </summary>
		/// <param name="service">An underlying <see cref="IFileDialogService">file dialog service</see>.</param>
		/// <param name="fileTypes">The supported file types.</param>
		/// <returns>An instance of the <see cref="FileDialogResult"/> class.</returns>
		public static FileDialogResult ShowSaveFileDialog(this IFileDialogService service, IEnumerable<FileType> fileTypes)
		{
			// No default type or name is passed, so the initial selection is left to the service.
			return service.ShowSaveFileDialog(null, fileTypes, null, null);
		}

		/// <summary>
		/// Saves a file of one of the specified types.
		/// </summary>
		/// <param name="service">An underlying <see cref="IFileDialogService">file dialog service</see>.</param>
		/// <param name="owner">The owner application for the dialog box to be displayed.</param>
		/// <param name="fileTypes">The supported file types.</param>
		/// <returns>An instance of the <see cref="FileDialogResult"/> class.</returns>
		public static FileDialogResult ShowSaveFileDialog(this IFileDialogService service, object owner, IEnumerable<FileType> fileTypes)
		{
			// Same as above, with an explicit owner window.
			return service.ShowSaveFileDialog(owner, fileTypes, null, null);
		}

		/// <summary>
		/// Saves a file of one of the specified types.
		/// </summary>
		/// <param name="service">An underlying <see cref="IFileDialogService">file dialog service</see>.</param>
		/// <param name="fileTypes">The supported file types.</param>
		/// <param name="defaultFileType">The default file type.</param>
		/// <param name="defaultFileName">The name of the default file.</param>
		/// <returns>An instance of the <see cref="FileDialogResult"/> class.</returns>
		public static FileDialogResult ShowSaveFileDialog(this IFileDialogService service, IEnumerable<FileType> fileTypes, FileType defaultFileType, string defaultFileName)
		{
			// The default type is not checked against fileTypes here before it is handed on.
			return service.ShowSaveFileDialog(null, fileTypes, defaultFileType, defaultFileName);
		}

		#endregion
	}
}
