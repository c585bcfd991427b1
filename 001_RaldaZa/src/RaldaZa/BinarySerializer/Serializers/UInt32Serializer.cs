/*
 * Reads and writes uint values. The two read methods differ only in calling ReadUInt32 or
 * ReadUInt32Le, and each stores the result in the ref argument and returns it. Both write methods
 * funnel through WriteUInt32.
 */
using System.IO;
using System.Runtime.CompilerServices;
using BVkylDmSJFluEIiStpv;
using bDtRmHmHabXbO9QaWT1;
using UuxlcTmUJfAebUVbG07;
using v2lURgm9duv5VHKq7yH;

namespace RaldaZa.BinarySerializer.Serializers
{
	internal class UInt32Serializer : x9esslmhSiA74MEUbLB<uint>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override uint Read(xfcNTFmRSD5thQqiERy reader, z6ILiwmB0XuAXqcYu27 context, ref uint value)
		{
			value = reader.ReadUInt32();
			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override uint hPH0R6RYiN(xfcNTFmRSD5thQqiERy reader, ref uint value)
		{
			value = reader.ReadUInt32Le();
			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Write(MNiwwyminyTPNTgXdXB writer, uint value)
		{
			WriteUInt32(writer, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void zdO0seFrOH(MNiwwyminyTPNTgXdXB writer, object obj)
		{
			// The cast needs obj to be a boxed uint exactly, so a boxed int or null throws here.
			WriteUInt32(writer, (uint)obj);
		}

		/// <summary>
		/// The writer from Write and zdO0seFrOH is taken as a plain BinaryWriter, so the
		/// BinaryWriter.Write(uint) overload is the one chosen.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteUInt32(BinaryWriter writer, uint value)
		{
			writer.Write(value);
		}
	}
}
