/*
 * Gives strongly typed access to the UIResources.Resources2 resource set. ResourceManager builds
 * one manager on first use, bound to this class's assembly. Each property asks that manager for
 * one named object under resourceCulture and casts it to its type: two properties return raw
 * cursor bytes and one returns a bitmap.
 */
namespace UIResources
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	internal class Resources2
	{
		private static global::System.Resources.ResourceManager resourceMan = null;
		/// <summary>
		/// Left null, so lookups use the thread's current UI culture.
		/// </summary>
		private static global::System.Globalization.CultureInfo resourceCulture;
		internal static Resources2 resourceInstance;
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Created on the first read; later reads reuse the same manager.
				if (object.ReferenceEquals(resourceMan, null))
				{
					resourceMan = new global::System.Resources.ResourceManager("UIResources.Resources2", typeof(Resources2).Assembly);
				}
				return resourceMan;
			}
		}

		internal static byte[] Cursor8010Data
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
                // GetObject gives null for a missing name, and the cast passes that null through;
                // a stored object of another type makes the cast throw.
                return ((byte[])(ResourceManager.GetObject("Cursor_8010", resourceCulture)));
			}
		}

		internal static byte[] Cursor8012Data
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
                return ((byte[])(ResourceManager.GetObject("Cursor_8012", resourceCulture)));
			}
		}

		internal static global::System.Drawing.Bitmap RowIndicator
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
                // Same lookup and cast as the cursor properties, for the RowIndicator image.
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("RowIndicator", resourceCulture)));
			}
		}
	}
}
