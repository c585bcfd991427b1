/*
 * Declares a set of data-holding types, most of them only fields, and two classes that carry
 * logic. JsonHost writes objects as JSON and reads them back through Newtonsoft.Json, and converts
 * one object into another type by way of a JSON token tree. ClHzItemComparer gives material rows
 * an ordinal order by code, with null rows first. PackedHeader and PackedPair fix a byte-exact
 * sequential layout for native interop. CharHolder, FloatHolder, ByteHolder, ValueHolder and
 * ListWrapper derive from ValueHolding.HolderBase<T>, each fixing T to its own value type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Reflection.Emit;
namespace ItemCollections
{
	internal class ItemCollection
	{
		private bool loaded;
		private List<global::ItemModels.CollectionItem> items;
		private List<global::ItemModels.CollectionItem> selectedItems;
		private string title;
		private string code;
		private string category;
		private string remark;
	}
}
namespace DataRecords
{
	/// <summary>
	/// Both fields are readonly, so they can be set only in a field initializer or a constructor
	/// and keep the same references for the record's lifetime.
	/// </summary>
	internal class DataRecord
	{
		private readonly object owner;
		private readonly global::BinaryBlocks.BlockHeader header;
	}
}
namespace RecordModels
{
	internal class RecordInfo
	{
		/// <summary>
		/// Every field is public and mutable, so any code holding a RecordInfo can read and
		/// overwrite them directly.
		/// </summary>
		public object recordOne;

		public object recordTwo;

		public int numberOne;

		public int numberTwo;

		public int numberThree;

		public int numberFour;

		public int numberFive;

		public object recordSix;
	}
}
namespace NativeLayouts
{
	/// <summary>
	/// Pack = 1 leaves no padding between fields, so the marshaled size is 4 one-byte flags + 4 for
	/// length + 4 × 4 for values = 24 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct PackedHeader
	{
		public byte flagA;

		public byte flagB;

		public byte flagC;

		public byte flagD;

		public uint length;

		/// <summary>
		/// ByValArray with SizeConst = 4 marshals the array inline as exactly four uints, not as a
		/// pointer to a separate buffer.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public uint[] values;
	}
}
namespace ConstantTables
{
	internal static class TableConstants
	{
		/// <summary>
		/// These are static readonly, not const, so they can be assigned only in the type's static
		/// constructor or initializers, and callers read them at run time instead of having a value
		/// copied into their own code.
		/// </summary>
		internal static readonly int FirstCode;

		internal static readonly int SecondCode;

		internal static readonly int ThirdCode;

		internal static readonly int FourthCode;

		internal static readonly int FifthCode;

		internal static readonly int SixthCode;

		internal static readonly int SeventhCode;

		internal static readonly int EighthCode;

		internal static readonly int NinthCode;

		internal static readonly int TenthCode;
	}
}
namespace ContractDefinitions
{
	internal interface IKeyValueStore
	{
		/// <summary>
		/// Entries are addressed by an int id; SetValue takes a string, GetValue hands back an
		/// object, and GetAllEntries returns id and name pairs.
		/// </summary>
		void SetValue(int id, string value);

		object GetValue(int id);

		string GetName(int id);

		KeyValuePair<int, string>[] GetAllEntries();
	}
}
namespace PackedPairs
{

	/// <summary>
	/// With Pack = 1 the marshaled layout is 1 + 1 + 2 inline bytes + 2 × 4 inline uints = 12
	/// bytes, fields in declaration order.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct PackedPair
	{
		public byte firstByte;

		public byte secondByte;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public byte[] byteValues;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public uint[] uintValues;
	}
}
namespace TextRecords
{
	internal class TextRecord
	{
		private string text;
		private string key;
		private int row;
		private int column;
	}
}
namespace ServiceModels
{
	internal class ServiceModelBase : global::App.Styling.StyledModel
	{
	}
}
namespace CharHolders
{
	internal class CharHolder : global::ValueHolding.HolderBase<char>
	{
	}
}
namespace CompressionState
{
	internal sealed class CompressionContext
	{
		/// <summary>
		/// The handler takes an Ionic.Zlib flush mode and returns the DeflateResult of that step.
		/// </summary>
		internal delegate global::DeflateResults.DeflateResult FlushHandler(Ionic.Zlib.FlushType flush);

		/// <summary>
		/// Nested state for one deflate block: its index, offset, length, flag and the TreeConfig
		/// it is written with.
		/// </summary>
		internal class DeflateBlockState
		{
			internal int blockIndex;

			internal int blockOffset;

			internal int blockLength;

			internal int blockFlag;

			internal global::DeflateTrees.TreeConfig blockTree;
			private static readonly object table;
		}

		private static readonly int memLevelMax;

		private static readonly int memLevelDefault;

		private object deflateHandler;

		private static readonly object configTable;

		private static readonly int presetDictionary;

		private static readonly int deflatedMethod;

		private static readonly int initState;

		private static readonly int busyState;

		private static readonly int finishState;

		private static readonly int binaryData;

		private static readonly int textData;

		private static readonly int unknownData;

		private static readonly int bufSize;

		private static readonly int minMatchLength;

		private static readonly int maxMatchLength;

		private static readonly int minLookahead;

		private static readonly int heapSize;

		private static readonly int endBlock;

		private static readonly int bufferWordSize;

		private static readonly int distanceCodeLength;

		private static readonly int lengthCodeLength;
		internal object treeState;

		internal int treeDepth;

		internal object dynamicTree;

		internal int treeSize;

		internal int treeCount;

		internal sbyte treeFlag;

		internal int literalCount;

		internal int distanceCount;

		internal int lengthCount;

		internal int headIndex;

		internal object windowState;

		internal int windowIndex;

		internal object hashState;

		internal object matchState;

		internal int matchAvailable;

		internal int matchDistance;

		internal int prevLength;

		internal int prevMatch;

		internal int strStart;

		internal int matchStart;

		private object configState;

		internal int lookahead;

		internal int insertCount;

		internal int hashShift;

		internal int hashMask;

		internal int hashSize;

		internal int minMatch;

		internal int maxMatch;

		/// <summary>
		/// Level and strategy use the Ionic.Zlib enums, so they take the same values that library's
		/// deflate settings take.
		/// </summary>
		internal Ionic.Zlib.CompressionLevel compressionLevel;

		internal Ionic.Zlib.CompressionStrategy compressionStrategy;

		internal object pendingState;

		internal object outputState;

		internal object codecState;

		internal object dictionaryState;

		internal object adlerState;

		internal object crcState;

		internal object errorState;

		internal object streamState;

		internal int blockStart;

		internal int blockEnd;

		internal object blockState;

		internal int blockCount;

		internal int codeLength;

		internal int extraBits;

		internal int extraCount;

		internal int heapLength;

		internal int heapMax;

		internal int optLength;

		internal int staticLength;

		/// <summary>
		/// A short is 16 bits and signed, so a value with its top bit set reads back negative when
		/// widened to int unless it is masked.
		/// </summary>
		internal short bitBuffer;

		internal int bitValidCount;
		private bool headerEnabled;
		private bool headerWritten;
	}
}
namespace ThreadStates
{
	internal sealed class ThreadContext
	{
		private static readonly int baseValue;

		internal static readonly object lockOne;

		internal static readonly object lockTwo;

		internal static readonly object lockThree;

		internal static readonly object lockFour;

		private static readonly object lockFive;

		internal static readonly object lockSix;

		internal static readonly object lockSeven;

		internal static readonly object lockEight;
		internal object currentItem;

		internal int currentIndex;

		internal object pendingItem;
	}
}
namespace SettingsStores
{
	internal class SettingsStore
	{
	}
}
namespace ByteBuffers
{
	internal class ByteBuffer
	{
		private List<byte> bytes;

		private int position;
	}
}
namespace ParserState
{
	internal sealed class ParserContext
	{
		internal int startOffset;

		internal int endOffset;

		internal object contextValue;

		internal int lineNumber;

		internal int columnNumber;

		internal int tokenIndex;

		internal int tokenCount;

		internal int flags;

		internal byte firstByte;

		internal byte secondByte;

		internal object pendingValue;

		internal int nestingLevel;

		internal object previousValue;

		internal int position;
	}
}
namespace HelperMethods
{
	internal static class HelperStore
	{
	}
}
namespace ResourceKeys
{
	internal static class SyncLocks
	{
		private static readonly object firstLock;

		private static readonly object secondLock;

		private static readonly object thirdLock;

		private static readonly object fourthLock;

		private static readonly object fifthLock;

		private static readonly object sixthLock;
	}
}
namespace TimerRegistry
{
	internal static class TimerHub
	{
		/// <summary>
		/// The dictionary is keyed by the Timer objects themselves, so each timer instance maps to
		/// one stored object.
		/// </summary>
		private static Dictionary<System.Threading.Timer, object> timers;
	}
}
namespace JsonHosting2
{
	/// <summary>
	/// JsonHost serves IJsonHost through Newtonsoft.Json; the three static fields are not read by
	/// the methods below.
	/// </summary>
	internal class JsonHost : global::RaldaZa.Framework.Core.Serialization.Json.IJsonHost
	{
		private static global::System.Type hostType;

		private static global::System.Type settingsType;

		private static object instance;

		/// <summary>
		/// A second copy of JsonHosting.JsonHost: the same Newtonsoft.Json reading and writing.
		/// </summary>
		public string Write(object value, bool indented = false)
		{
			// indented picks Formatting.Indented for line-broken output, otherwise
			// Formatting.None, e.g. {"a":1} on one line.
			return global::Newtonsoft.Json.JsonConvert.SerializeObject(value, indented ? global::Newtonsoft.Json.Formatting.Indented : global::Newtonsoft.Json.Formatting.None);
		}

		public object Read(string json, global::System.Type type)
		{
			// The JSON text is bound to the given runtime type, e.g. "{\"a\":1}" with
			// Dictionary<string,int> gives a dictionary holding a = 1.
			return global::Newtonsoft.Json.JsonConvert.DeserializeObject(json, type);
		}

		public object Convert(object obj, global::System.Type targetType)
		{
			// A null input returns null at once and is never handed to JToken.FromObject;
			// otherwise the object becomes a token tree and is bound to targetType, so members are
			// matched by name, e.g. an object with Code and Name fills the Code and Name of the
			// target, and members the target lacks are dropped.
			return obj == null ? null : global::Newtonsoft.Json.Linq.JToken.FromObject(obj).ToObject(targetType);
		}
	}
}
namespace OwnerDataViews
{
	/// <summary>
	/// The Guid attribute fixes the COM identity of the class; it implements ObjectListView's
	/// owner-data callback interface.
	/// </summary>
	[Guid("6FC61F50-80E8-49b4-B200-3F38D3865ABD")]
	internal class OwnerDataView : global::BrightIdeasSoftware.IOwnerDataCallback
	{
		private object listView;
	}
}
namespace ViewControls
{
	internal class SearchPanel : global::System.Windows.Forms.UserControl
	{
		private object components;

		/// <summary>
		/// The found-items callback takes a sequence of results and a bool flag.
		/// </summary>
		private global::System.Action<IEnumerable<global::RaldaZa.Framework.GcFindEngine.Tz>, bool> onFound;

		private object layoutPanel;

		private object keywordBox;

		private object searchButton;

		private object optionsPanel;

		private object matchCaseCheck;

		private object wholeWordCheck;

		private object scopeCombo;

		private object resultLabel;

		private object closeButton;
	}
}
namespace FormulaExpressions
{
	internal class FormulaExpression : global::CalcEngine.Expression
	{
		private object value;
	}
}
namespace PoolHelpers
{
	internal static class PoolStore
	{
	}
}
namespace TextMaps
{
	internal class TextMapper
	{
		private readonly Dictionary<string, string> map;

		private readonly global::System.Type targetType;
	}
}
namespace HelperCache
{
	internal static class CacheHelpers
	{
	}
}
namespace CacheEntries
{
	internal class CacheTable
	{
		/// <summary>
		/// DebuggerBrowsable Never hides these three flags from the debugger's variable windows.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool enabled;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool modified;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool locked;

		private object syncRoot;

		private int nextId;

		private Dictionary<object, int> indexMap;
	}
}
namespace LookupTables
{
	internal static class TypeTables
	{
		private static readonly object syncRoot;

		private static readonly HashSet<string> knownNames;

		private static readonly HashSet<string> ignoredNames;

		/// <summary>
		/// Maps a one-byte code to a Type paired with a signed byte.
		/// </summary>
		private static readonly Dictionary<byte, Tuple<global::System.Type, sbyte>> typeCodes;

		private static readonly HashSet<global::System.Type> simpleTypes;
	}
}
namespace MeasurementModels
{
	internal class MeasurementRecord
	{
		private double length;

		private double width;

		private double height;

		private double count;

		private double total;

		private bool isManual;
	}
}
namespace StreamStates
{
	internal sealed partial class StreamContext
	{
		internal static readonly object contextLock;

		/// <summary>
		/// The mode uses StreamStates.StreamMode, which has only Read and Write.
		/// </summary>
		private StreamMode mode;

		internal int readPosition;

		internal int writePosition;

		internal int bufferSize;

		internal object inputStream;

		internal object outputStream;

		internal object bufferArray;

		internal object tempBuffer;

		internal int bytesRead;

		internal object workBuffer;

		internal int chunkCount;

		internal int stepCount;

		internal object sourceState;

		internal object targetState;

		internal int checkValue;

		internal int markerValue;

		internal int resultCode;

		internal object resultState;

		internal uint crcValue;

		internal object crcState;
	}
}
namespace FloatHolders
{
	internal class FloatHolder : global::ValueHolding.HolderBase<float>
	{
	}
}
namespace FactoryHelpers
{
	internal static class FactoryStore
	{
	}
}
namespace QuantityModels
{
	internal class QuantityRecord
	{
		private double quantity;

		private double unitPrice;

		private double amount;

		private double rate;

		private List<RaldaZa.QD2013.Model.XmItem> items;
	}
}
namespace DetailPanels
{
	internal class DetailPanel : global::System.Windows.Forms.UserControl
	{
		private object components;

		private object layoutControl1;

		private object layoutControlGroup1;

		private object textEdit1;

		private object textEdit2;

		private object textEdit3;

		private object textEdit4;

		private object textEdit5;

		private object textEdit6;

		private object textEdit7;

		private object textEdit8;

		private object textEdit9;

		private object textEdit10;

		private object textEdit11;

		private object textEdit12;

		private object textEdit13;

		private object textEdit14;

		private object textEdit15;

		private object textEdit16;

		private object textEdit17;

		private object textEdit18;

		private object textEdit19;

		private object textEdit20;

		private object layoutControlItem1;

		private object layoutControlItem2;

		private object layoutControlItem3;

		private object layoutControlItem4;

		private object layoutControlItem5;

		private object layoutControlItem6;

		private object layoutControlItem7;

		private object layoutControlItem8;

		private object layoutControlItem9;

		private object layoutControlItem10;

		private object layoutControlItem11;

		private object layoutControlItem12;

		private object layoutControlItem13;

		private object layoutControlItem14;

		private object layoutControlItem15;

		private object layoutControlItem16;

		private object layoutControlItem17;

		private object layoutControlItem18;

		private object layoutControlItem19;

		private object layoutControlItem20;

		private object layoutControlItem21;
	}
}
namespace ValueHolders
{

	internal class ValueHolder<TValue, TSource> : global::ValueHolding.HolderBase<TValue>
	{
	}
}
namespace ListContainers
{
	/// <summary>
	/// The constraint makes the held value a list of TItem, e.g. ListWrapper&lt;List&lt;string&gt;,
	/// string&gt;, while HolderBase sees the whole list type as its T.
	/// </summary>
	internal class ListWrapper<TList, TItem> : global::ValueHolding.HolderBase<TList>
	where TList : IList<TItem>
	{
		private readonly bool option;
	}
}
namespace DelegateCache
{
	/// <summary>
	/// Keeps one reader delegate per primitive type, plus a uint-to-uint offset map.
	/// </summary>
	internal class TypedReaders
	{
		private readonly object source;

		private readonly Dictionary<uint, uint> offsetMap;

		private readonly object reader;

		private readonly object owner;

		private global::System.Func<bool> readBoolean;

		private global::System.Func<sbyte> readSByte;

		private global::System.Func<byte> readByte;

		private global::System.Func<short> readInt16;

		private global::System.Func<ushort> readUInt16;

		private global::System.Func<int> readInt32;

		private global::System.Func<uint> readUInt32;

		private global::System.Func<long> readInt64;

		private global::System.Func<ulong> readUInt64;

		private global::System.Func<float> readSingle;

		private global::System.Func<double> readDouble;

		private global::System.Func<decimal> readDecimal;

		private global::System.Func<global::System.DateTime> readDateTime;

		private global::System.Func<char> readChar;

		private global::System.Func<string> readString;

		/// <summary>
		/// Reads text from a stream; the bool is passed along with the stream.
		/// </summary>
		private global::System.Func<Stream, bool, string> readStreamText;
	}
}
namespace ClHzComparers
{
	internal class ClHzItemComparer : Comparer<global::RaldaZa.QD2013.Model.工具类.ClHz.ClHzItem>
	{
		/// <summary>
		/// Orders the material rows by their code (ordinal); a null row comes first.
		/// </summary>
		public override int Compare(global::RaldaZa.QD2013.Model.工具类.ClHz.ClHzItem x, global::RaldaZa.QD2013.Model.工具类.ClHz.ClHzItem y)
		{
			// Nulls are settled before Code is touched: both null gives 0, only x null gives -1,
			// only y null gives 1, so null rows sort first.
			if (x == null || y == null)
				return x == null ? (y == null ? 0 : -1) : 1;
			// Ordinal comparison goes by character codes, so it is case-sensitive and
			// culture-independent: "10" sorts before "9" because '1' (49) < '9' (57), and "B2"
			// before "a1" because 'B' (66) < 'a' (97); a null Code sorts before any string.
			return string.CompareOrdinal(x.Code, y.Code);
		}
	}
}
namespace ByteHolders
{
	internal class ByteHolder : global::ValueHolding.HolderBase<byte>
	{
	}
}
namespace StaticHolders
{
	internal class StaticHolder
	{
	}
}
namespace SharedHelpers
{
	internal static class SharedStore
	{
		private static readonly object syncRoot;
	}
}
