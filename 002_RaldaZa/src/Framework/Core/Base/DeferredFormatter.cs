using System.Collections.Generic;
using System.IO;

namespace RaldaZa.Framework.Core.Base
{
	/// <summary>
	/// Collects the objects whose large payloads follow the serialized data, and lets each write
	/// or read its payload once the ordinary data is done.
	/// </summary>
	public sealed class DeferredFormatter
	{
		private readonly List<IDeferredSerializable> objects = new List<IDeferredSerializable>();

		public void AddDeferredObject(IDeferredSerializable obj)
		{
			this.objects.Add(obj);
		}

		/// <summary>
		/// Writes the payloads in the order the objects were added.
		/// </summary>
		public void FinishSerialization(Stream output)
		{
			foreach (IDeferredSerializable obj in this.objects)
			{
				obj.FinishSerialization(output, this);
			}
			this.objects.Clear();
		}

		/// <summary>
		/// Reads the payloads in the order the objects were added.
		/// </summary>
		public void FinishDeserialization(Stream input)
		{
			foreach (IDeferredSerializable obj in this.objects)
			{
				obj.FinishDeserialization(input, this);
			}
			this.objects.Clear();
		}
	}
}
