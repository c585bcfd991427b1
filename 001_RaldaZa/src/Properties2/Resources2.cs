using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Properties2
{
	[DebuggerNonUserCode]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal class Resources2
	{
		private static ResourceManager _resourceManager;
		private static CultureInfo _resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _resourceCulture;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_resourceCulture = value;
			}
		}

		internal static Bitmap 别针
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (object.ReferenceEquals(Resources2._resourceManager, null))
				{
					ResourceManager resourceManager = new ResourceManager("wplQ3n3008UZFCeLcyT.Q0Ngp7lcj2rTrQ66jY7", typeof(Resources2).Assembly);
					Resources2._resourceManager = resourceManager;
				}
				return (Bitmap)Resources2._resourceManager.GetObject("别针", Resources2._resourceCulture);
			}
		}
	}
}
