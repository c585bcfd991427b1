/*
 * Implements IAppWait and IDisposable with empty members, so constructing, starting, captioning,
 * closing or disposing it changes nothing; Wait reads AppGlobal.Wait.
 */
using System;
using QDInteface;

namespace RaldaZa.QD2013
{
	/// <summary>
	/// 等待。
	/// </summary>
	public class AppWait : IAppWait, IDisposable
	{
		private static IAppWait Wait
		{
			get { return AppGlobal.Wait; }
		}

		public AppWait (string caption, string descr = "")
		{
		}

		public void CloseWait ()
		{
		}

		public void StartWait ()
		{	
		}

		public void SetWaitCaption (string caption, string descr)
		{
		}

		public void Dispose ()
		{
		}
	}			
}
