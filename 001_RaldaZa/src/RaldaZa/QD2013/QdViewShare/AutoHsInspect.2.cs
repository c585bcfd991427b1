namespace RaldaZa.QD2013.QdViewShare
{
	/// <summary>
	/// 自动换算 华砼检测类
	/// </summary>
	public class AutoHsInspect
	{
	}
}
