using System.Windows.Forms;
using RaldaZa.Framework.Common;

namespace RaldaZa.QD2013
{
	#region 主要用来扩展动态视图界面
	/// <summary>
	/// 主要用来扩展动态视图界面
	/// </summary>
	public abstract class ZcHzViewExpansion : ViewExpansion, IZcHzViewExpansion
	{
	}
	#endregion
}
