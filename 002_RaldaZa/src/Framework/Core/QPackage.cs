/*
 * Abstract package that subclasses read and write through Load and Save on a stream, with a nested
 * Option holding password strings.
 */
using System.Collections.Generic;
using System.IO;

namespace RaldaZa.Framework.Core
{
	public abstract class QPackage
	{
		internal static QPackage instance;

		public abstract void Load(Stream stream);

		public abstract void Save(Stream stream);

		public class Option
		{
			public IEnumerable<string> Pwds;

			internal static QPackage.Option instance;
		}
	}
}
