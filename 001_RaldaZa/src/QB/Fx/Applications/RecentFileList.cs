using System.Collections;
using System.Collections.Generic;

namespace QB.Fx.Applications
{
	/// <summary>
	/// 最近打开的文件，最近的在前
	/// </summary>
	public class RecentFileList : IEnumerable<RecentFile>
	{
		private readonly List<RecentFile> _recentFiles = new List<RecentFile>();

		/// <summary>
		/// Puts the file at the top of the list.
		/// </summary>
		public void Insert(RecentFile recentFile)
		{
			_recentFiles.Insert(0, recentFile);
		}

		public void Remove(RecentFile recentFile)
		{
			_recentFiles.Remove(recentFile);
		}

		public IEnumerator<RecentFile> GetEnumerator()
		{
			return _recentFiles.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>
	/// 最近打开的文件
	/// </summary>
	public class RecentFile
	{
		public string FileName { get; set; }
	}
}
