/*
 * Extends ISerializable with finishing steps that write to or read from a stream through a shared
 * DeferredFormatter context.
 */
using System.IO;
using System.Runtime.Serialization;

namespace RaldaZa.Framework.Core.Base
{
	public interface IDeferredSerializable : ISerializable
	{
		void FinishSerialization(Stream output, DeferredFormatter context);

		void FinishDeserialization(Stream input, DeferredFormatter context);
	}
}
