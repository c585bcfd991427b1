using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Resources;
using System.Diagnostics;
using System.Globalization;
using System.Drawing;
using System.ComponentModel;

namespace RaldaZa.QD2013.WorkSpace.Properties
{
	[DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		internal static Bitmap Chars24
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal static Bitmap check
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal static Bitmap checked_checkbox
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal static Bitmap Config24
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal static Bitmap CustomizeGrid_32x32
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal static Bitmap exit_32
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal static Bitmap New_32x32
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal static byte[] PricePackTemplete2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal static Bitmap Readonly
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal static Bitmap Redo_32x32
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal static Bitmap SaveAll_32x32
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal static Bitmap SaveAndClose_32x32
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal static Bitmap SaveAs_32x32
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal static Bitmap SaveTo_32x32
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal static Bitmap 按钮
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal static Bitmap 控制价
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal static Bitmap 检查
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal static Bitmap 计价16启动图1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
	}
}
