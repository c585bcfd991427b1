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
