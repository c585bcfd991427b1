/*
 * Holds the header data of an encrypted file in one of two forms: properties that callers fill in
 * (OrKey, Key, Kind, OrgLen), or a dictionary parsed from a bencoded packet at the stream's
 * current position. The Stream constructor reads that dictionary only when
 * BencodeUtils.IsPacketStart accepts the stream. IsCryption and GetCryptInfo read the "code",
 * "org", "salt" and "type" entries from it. The two forms never affect each other.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace RaldaZa.Framework.Core.Security
{
	/// <summary>
	/// 密钥头信息
	/// </summary>
	public class KeyHeader
	{
		private string _orKey;
		private string _key;
		private byte _kind;
		private long _orgLen;
		/// <summary>
		/// Null unless the Stream constructor found a packet start. Every dictionary read below is
		/// guarded by IsCryption, except GetString, which is called only after that check.
		/// </summary>
		private IDictionary<string, object> _values;

		/// <summary>
		/// 加密文件头(BencodeUtils.MarkPacketStart)的版本
		/// </summary>
		public static readonly int Version = 1;

		public KeyHeader()
		{
		}

		/// <summary>
		/// 读流当前位置的加密文件头；不是加密文件头时流的位置不变，IsCryption 为假
		/// </summary>
		public KeyHeader(Stream stream)
		{
			// Only when the packet-start check passes is the dictionary parsed from the same
			// stream.
			if (BencodeUtils.IsPacketStart(stream))
				_values = NvBencodingParser.ReadDictionary(stream);
		}

		/// <summary>
		/// 是否读到了带加密信息的文件头
		/// </summary>
		public bool IsCryption
		{
			// True only when a dictionary was parsed and it contains a "code" entry.
			get { return _values != null && _values.ContainsKey("code"); }
		}

		/// <summary>
		/// 文件头记的加密信息；没有时为空的加密信息
		/// </summary>
		public IRcCryptInfo GetCryptInfo()
		{
			// Without encryption info this returns the shared empty instance rather than null, so
			// callers never need a null check.
			if (!IsCryption)
				return CryptionUtils.DefaultCryptInfoEmpty;
			object type;
			// Bencode integers are read as long, so "type" is used only when it is a long. A
			// stored 3 gives RcType 3, while a missing entry or a string "3" gives 0.
			return new RcCryptInfo
			{
				RcCode = _values["code"] as string,
				RcOrg = GetString("org"),
				RcSalt = GetString("salt"),
				RcType = _values.TryGetValue("type", out type) && type is long ? (int)(long)type : 0
			};
		}

		private string GetString(string key)
		{
			object value;
			// A missing key and a value that is not a string both give null.
			return _values.TryGetValue(key, out value) ? value as string : null;
		}

		public string OrKey {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this._orKey;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this._orKey = value;
			}
		}

		public string Key {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this._key;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this._key = value;
			}
		}

		public byte Kind {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this._kind;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this._kind = value;
			}
		}

		public long OrgLen {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this._orgLen;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this._orgLen = value;
			}
		}
	}

}
