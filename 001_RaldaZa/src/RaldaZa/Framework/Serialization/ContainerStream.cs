/*
 * Declares part of an abstract Stream subclass that holds another Stream in a private field.
 */
using System.IO;

namespace RaldaZa.Framework.Serialization {
	public abstract partial class ContainerStream : Stream {
		private Stream _stream;
	}
}
