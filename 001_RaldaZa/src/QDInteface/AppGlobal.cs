namespace QDInteface
{
	using RaldaZa.QD2013;

	/// <summary>
	/// 全局接口
	/// </summary>
	public static class AppGlobal
	{
		private static IAppWorkspace _appWorkspace;
		private static IAppWait _wait;

		/// <summary>
		/// 应用程序工作区。
		/// </summary>
		public static IAppWorkspace AppWorkspace
		{
			get { return AppGlobal._appWorkspace; }
			set { AppGlobal._appWorkspace = value; }
		}

		/// <summary>
		/// 进度条
		/// </summary>
		public static IAppWait Wait
		{
			get { return AppGlobal._wait; }
			set { AppGlobal._wait = value; }
		}

		/// <summary>
		/// 节点实例ID
		/// </summary>
		public static int DocumentInsId
		{
			get
			{
				// Reads through the current workspace on every call and throws
				// NullReferenceException if any link in the chain is null. The active document's
				// own Ident serves as the instance id.
				return (int)AppGlobal.AppWorkspace.ActiveDocumentWorkspace.Document.Ident;
			}
		}
	}
}
