/*
 * Disposable pack info holding a header string and a string-to-string item dictionary.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.Framework.Core
{
	public partial class QPackInfo : IDisposable
	{
		private string header;

		private Dictionary<string, string> items;

		private static QPackInfo instance;
	}
}
