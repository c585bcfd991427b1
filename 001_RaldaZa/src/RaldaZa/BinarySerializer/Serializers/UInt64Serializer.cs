/*
 * Serializes ulong values. Reads go through ReadUInt64 or ReadUInt64Le into the ref argument,
 * which is also returned, and writes go straight to the writer.
 */
using System.Runtime.CompilerServices;
using BVkylDmSJFluEIiStpv;
using bDtRmHmHabXbO9QaWT1;
using UuxlcTmUJfAebUVbG07;
using v2lURgm9duv5VHKq7yH;

namespace RaldaZa.BinarySerializer.Serializers
{
	internal class UInt64Serializer : x9esslmhSiA74MEUbLB<ulong>
	{
		/// <summary>
		/// The context argument is not used in this read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override ulong Read(xfcNTFmRSD5thQqiERy reader, z6ILiwmB0XuAXqcYu27 context, ref ulong value)
		{
			value = reader.ReadUInt64();
			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override ulong hPH0R6RYiN(xfcNTFmRSD5thQqiERy reader, ref ulong value)
		{
			value = reader.ReadUInt64Le();
			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Write(MNiwwyminyTPNTgXdXB writer, ulong value)
		{
			writer.Write(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void zdO0seFrOH(MNiwwyminyTPNTgXdXB writer, object obj)
		{
			// Unboxing needs obj to be a boxed ulong exactly; a boxed int, a boxed uint or null
			// throws.
			writer.Write((ulong)obj);
		}
	}
}
