using System.Windows.Forms;
using RaldaZa.Framework.Common;
using QDInteface;

namespace RaldaZa.QD2013
{
	/// <summary>
	/// 属性区域扩展。
	/// </summary>
	public abstract class SbHzViewExpansion : ViewExpansion, ISbHzViewExpansion
	{
	}
}
