using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using QDInteface;

namespace RaldaZa.QD2013.Interface
{
	/// <summary>
	/// 文档事件参数。
	/// </summary>
	public class NotifyArgs
	{
		/// <summary>
		/// Nothing sets these here, so both start null.
		/// </summary>
		public Element Element
		{
			get;
			set;
		}

		public IDocumentWorkspace Workspace
		{
			get;
			set;
		}
	}
}
