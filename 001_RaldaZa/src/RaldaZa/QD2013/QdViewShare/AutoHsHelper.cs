/*
 * Abstract class whose static fields hold a public AutoHsElement list, a string-keyed map of
 * BaseAutoHsRepair objects, and one AutoHsMate and one AutoHsInspect. Because the list is public
 * and static, any code can replace or mutate it.
 */
using System.Collections.Generic;


namespace RaldaZa.QD2013.QdViewShare
{
	/// <summary>
	/// 自动换算辅助类
	/// </summary>
	public abstract class AutoHsHelper 
	{
        public static List<AutoHsElement> AutoHsElements;
        private static Dictionary<string, BaseAutoHsRepair> _repairs;
        private static AutoHsMate _autoHsMate;
        private static AutoHsInspect _autoHsInspect;
	}
}
