/*
 * Reads and writes ushort values. Read calls the reader's ReadUInt16 and hPH0R6RYiN calls
 * ReadUInt16Le; each stores the result in the ref argument and also returns it. Both write methods
 * hand the value to the writer.
 */
using System.Runtime.CompilerServices;
using BVkylDmSJFluEIiStpv;
using bDtRmHmHabXbO9QaWT1;
using UuxlcTmUJfAebUVbG07;
using v2lURgm9duv5VHKq7yH;

namespace RaldaZa.BinarySerializer.Serializers
{
	internal class UInt16Serializer : x9esslmhSiA74MEUbLB<ushort>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override ushort Read(xfcNTFmRSD5thQqiERy reader, z6ILiwmB0XuAXqcYu27 context, ref ushort value)
		{
			value = reader.ReadUInt16();
			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override ushort hPH0R6RYiN(xfcNTFmRSD5thQqiERy reader, ref ushort value)
		{
			value = reader.ReadUInt16Le();
			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Write(MNiwwyminyTPNTgXdXB writer, ushort value)
		{
			writer.Write(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void zdO0seFrOH(MNiwwyminyTPNTgXdXB writer, object obj)
		{
			// Unboxing throws if obj is null or is not a boxed ushort.
			writer.Write((ushort)obj);
		}
	}
}
