/*
 * Shows open and save file dialogs over an owner; each takes the allowed file types, a default
 * type and a default name, and returns a FileDialogResult.
 */
using System.Collections.Generic;

namespace QB.Fx.Applications.Services
{
	public interface IFileDialogService
	{
		FileDialogResult ShowOpenFileDialog(object owner, IEnumerable<FileType> fileTypes, FileType defaultFileType, string defaultFileName);

		FileDialogResult ShowSaveFileDialog(object owner, IEnumerable<FileType> fileTypes, FileType defaultFileType, string defaultFileName);
	}
}
