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

		public NotifyArgs()
		{
		}

		public NotifyArgs(Element element, NotifyType type)
		{
			Element = element;
			Type = type;
		}

		/// <summary>
		/// What happened to the element.
		/// </summary>
		public NotifyType Type { get; set; }
	}

	/// <summary>
	/// What a notice (NotifyArgs) tells of an element.
	/// </summary>
	public enum NotifyType
	{
		EntityChanged,
	}
}
