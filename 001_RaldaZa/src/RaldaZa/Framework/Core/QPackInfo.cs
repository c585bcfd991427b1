/*
 * Disposable holder of a pack path and a string-to-string property dictionary.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.Framework.Core
{
	public class QPackInfo : IDisposable
	{
		private string packPath;

		private Dictionary<string, string> properties;
	}
}
