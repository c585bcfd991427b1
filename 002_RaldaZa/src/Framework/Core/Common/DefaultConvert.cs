/*
 * Conversion class that EditorBrowsable Advanced hides from default IntelliSense member listings.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using RaldaZa.Framework.Common.SystemLayer;
using RaldaZa.Framework.Core.Base;

namespace RaldaZa.Framework.Core.Common
{
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class DefaultConvert
	{
		private static DefaultConvert instance;
	}
}
