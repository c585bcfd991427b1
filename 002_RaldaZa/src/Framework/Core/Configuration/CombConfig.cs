/*
 * An XmlConfig of itself, bound by attribute to Config\Comb.config. It keeps the sequential
 * segment type and the format string type as int fields hidden from the debugger.
 */
using System.ComponentModel;
using System.Diagnostics;
using RaldaZa.Framework.Common.Common1;
using RaldaZa.Framework.Core.Xml;

namespace RaldaZa.Framework.Core.Configuration
{
	[XmlConfigFile("Config\\Comb.config")]
	[Description("CombGuid 配置")]
	public class CombConfig : XmlConfig<CombConfig>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int sequentialSegmentType;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int formatStringType;

		internal static CombConfig instance;
	}
}
