/*
 * Exposes one static, get-only map from string keys to string lists, shared by every caller.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.CombineForm;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QdViewShare.CombineForm
{
	public abstract class GuideActionHelper
	{
		public static Dictionary<string, List<string>> ComBineFormConfig
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
		}
	}
}
