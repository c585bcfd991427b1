using System.Collections.Generic;

namespace QB.App.Lite
{
	/// <summary>
	/// A catalog of an exchange file as QbDocument lists it: a unit project or one of its sections.
	/// </summary>
	public class QbCatalog
	{
		public QbCatalog()
		{
			this.Children = new List<QbCatalog>();
		}

		public string Code { get; set; }

		public string Name { get; set; }

		public List<QbCatalog> Children { get; private set; }
	}
}
