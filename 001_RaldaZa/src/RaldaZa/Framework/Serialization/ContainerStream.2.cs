/*
 * Abstract Stream wrapper whose capability flags forward to the wrapped BaseStream.
 */
using System.Runtime.CompilerServices;
using System.IO;
namespace RaldaZa.Framework.Serialization
{
	public abstract partial class ContainerStream : Stream
	{
		private Stream baseStream;

		public override bool CanRead
		{
			[MethodImpl(MethodImplOptions.NoInlining   )]
			get
			{
				// The flags mirror the inner stream, so a read-only base makes this wrapper report
				// CanWrite false as well.
				return this.BaseStream.CanRead;
			}
		}

		public override bool CanSeek
		{
			[MethodImpl(MethodImplOptions.NoInlining   )]
			get
			{
				return this.BaseStream.CanSeek;
			}
		}

		public override bool CanWrite
		{
			[MethodImpl(MethodImplOptions.NoInlining   )]
			get
			{
				return this.BaseStream.CanWrite;
			}
		}
	}
}
