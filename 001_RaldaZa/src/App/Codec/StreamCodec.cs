
/*
 * Holds the working state of a stream codec as fields only: static empty buffer, key and table
 * objects, input, output and buffer objects, and int counters for position, length, bits, block
 * size, offset and state.
 */
namespace App.Codec
{
	internal class StreamCodec
	{ 
		private static readonly object emptyBuffer;
		private static readonly object defaultKey;
		private static readonly object defaultTable;
		private object input;
		private object output;
		private object buffer;
		private int position;
		private int length;
		private int bitCount;
		private int bitBuffer;
		private int blockSize;
		private int offset;
		private byte current;
		private int state;
	}
}
