using RaldaZa.Framework.Common;
using System.Windows.Forms;
using QDInteface;

namespace RaldaZa.QD2013
{
	/// <summary>
	/// 用于扩展视图界面。
	/// </summary>
	public abstract class ViewExpansion : IViewExpansion
	{
		/// <summary>
		/// Two instances of the same class return the same name; override for a distinct one.
		/// </summary>
		public virtual string GetName()
		{
			return this.GetType().FullName;
		}

		public abstract Control GenerateControl();

		/// <summary>
		/// 创建本扩展时工作区的操作模式（AppWorkspace.OperationMode）
		/// </summary>
		public WorkspaceOperationMode CurrentOperationMode { get; protected set; }

		/// <summary>
		/// 扩展所给控件的名称（扩展在 GenerateControl 中设定）
		/// </summary>
		public string Name { get; set; }
	}
}
