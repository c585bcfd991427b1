using System;
using RaldaZa.Framework.Core.Security;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model.配置文件;
using RaldaZa.Framework.Common.Core;

namespace App.PackIO
{
	internal partial class PackWriter : IPackWriter
	{ 
		/// <summary>
		/// The stream the pack data is written to.
		/// </summary>
		private object stream;
		/// <summary>
		/// Static field, so every PackWriter instance shares one timestamp.
		/// </summary>
		private static DateTime timestamp;
	}
}
