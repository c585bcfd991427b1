using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

using QB.Fx.Applications;

namespace QB.Infrastructure.Interfaces.Applications
{
	/// <summary>
	/// File service interface
	/// </summary>
	public interface IFileService
	{
		/// <summary>
		/// Recent file list
		/// </summary>
		QB.Fx.Applications.RecentFileList RecentFileList { get; }

		/// <summary>
		/// Current file name
		/// </summary>
		string FileName { get; }

		/// <summary>
		/// Open stp file
		/// </summary>
		bool OpenZip(string fileName, string deadline);

        /// <summary>
        /// Save stream file
        /// </summary> 
        void SaveEntryStream(System.IO.Stream entryStream, string passWord, string entryName, string fileName);

        /// <summary>
        /// Unlike WriteText and SaveEntryStream, this takes only a file name and no content, so the
        /// caller does not choose what is written.
        /// </summary>
        void SaveFile(string fileName);

        /// <summary>
        /// 删除某一个Zip文件
        /// </summary>
        void DeleteFileZip(string filename);

        /// <summary>
        /// 得到Zip文件的压缩文件内部指定的文件Stream流
        /// </summary>
        System.IO.Stream GetEntryStream(string entryName);

        /// <summary>
        /// 加密
        /// </summary>
        string encrypt(string str);

        /// <summary>
        /// 关闭ZipFile文件
        /// </summary>
        void CloseZip();

        /// <summary>
        /// Read file text
        /// </summary>
        string ReadText(string fileName);
        /// <summary>
        /// 从一个流中读取文本
        /// </summary>
        string ReadText(System.IO.Stream steam);

        /// <summary>
        /// Write text to file
        /// </summary>
        void WriteText(string content, string fileName);
        /// <summary>
        /// Write text to steam
        /// </summary>
        void WriteText(string content, System.IO.Stream stream);

        /// <summary>
        /// This is declared separately from CloseZip, and nothing here states that either one
        /// implies the other.
        /// </summary>
        void Shutdown();

        /// <summary>
        /// Creates the folder (and those above it) unless it is there.
        /// </summary>
        void CreateDir(string path);
	}
}
