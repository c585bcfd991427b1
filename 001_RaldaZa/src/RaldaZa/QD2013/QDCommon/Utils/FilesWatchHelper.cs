/*
 * Keeps a watched path, a static shared instance and a change-event delegate.
 */
using System;

namespace RaldaZa.QD2013.QDCommon.Utils
{
	public class FilesWatchHelper
	{
		private readonly string _watchPath;
		private static FilesWatchHelper _instance;
		private EventHandler _filesChanged;
	}
}
