/*
 * Serialization turns an object graph into a gzip-compressed stream. The compressed length goes in
 * front of the data, and the data can be RSA-encrypted before compression. Deserialization
 * decompresses an input stream, rewinds it and hands it to DeserializeCore. The instance's options
 * object decides the RSA and progress branches. Static helpers register crypto implementations,
 * prime or clear the SerializerManager cache, and check a stream against an MD5 or checksum flag.
 * SelfDescribeLength and MainDataLength have private setters, so only this class can change them.
 */
using System;
using System.Collections.Generic;
using RaldaZa.BinarySerializer.Common;
using RaldaZa.BinarySerializer.Infrastructure;
using RaldaZa.BinarySerializer.Infrastructure.Security;
using System.IO;
using RaldaZa.BinarySerializer.Serializer;
using RaldaZa.Logger.Common;
using System.Runtime.CompilerServices;

namespace RaldaZa.BinarySerializer
{
	/// <summary>
	/// 这个自定义序列化的要点可以用三点可以描述
	/// 最高量化自动计算位数
	/// 动态的缓存池
	/// 可扩展的编解码
	/// </summary>
	public partial class BinarySerializer
	{
		public const ushort Version = 0x0006;

		private long mSelfDescribeLength;

		/// <summary>
		/// 自描述部分的长度
		/// </summary>
		public long SelfDescribeLength
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mSelfDescribeLength;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				mSelfDescribeLength = value;
			}
		}

		private long mMainDataLength;

		/// <summary>
		/// 主要数据的长度
		/// </summary>
		public long MainDataLength
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mMainDataLength;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				mMainDataLength = value;
			}
		}

		/// <summary>
		/// Created once per instance and never replaced. Options hands out this same object, so
		/// callers change settings in place before calling Serialize or Deserialize.
		/// </summary>
		private readonly SerializerOptions mSerializerOptions = new SerializerOptions();

		/// <summary>
		/// 选项，可选设定
		/// </summary>
		public SerializerOptions Options
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mSerializerOptions;
			}
		}

		/// <summary>
		/// 自定义加密需要注册一个枚举码
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddCrypto(ICrypto crypto)
		{
			StreamCryptoManager.RegisterCrypto(crypto);
		}

		/// <summary>
		/// 手动的让扫描編譯一个类型
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ScanSerializeObj(Type type)
		{
			// The returned serializer is discarded; the call is made only for its effect inside
			// SerializerManager.
			SerializerManager.GetSerializer(type);
		}

		/// <summary>
		/// 清空序列化缓存器
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ClearSerializerCache()
		{
			SerializerManager.ClearCache();
		}

		/// <summary>
		/// 注册码
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool RegisterCrypto(string registerCode)
		{
			// Only an exact, case-sensitive match registers RegformCrypto and returns true. Any
			// other code, including null, registers nothing and returns false.
			if (registerCode == "<register-code>")
			{
				StreamCryptoManager.RegisterCrypto(new RegformCrypto());
				return true;
			}

			return false;
		}

		/// <summary>
		/// 验证数据的完整性和有效性
		/// </summary>
		/// <param name="fileFlag">文件標識 結尾MD5=MD5 結尾CC=校驗碼</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ValidResultType ValidStream(Stream inputStream, string fileFlag)
		{
			//如後綴是MD5就對比MD5
			if (fileFlag.ToUpper().EndsWith("MD5"))
			{
				// The suffix test ignores case, but the hash comparison does not. The last three
				// characters are cut off and the rest must equal ToMD5String exactly, so "abcMD5"
				// or "abcmd5" is valid only when the hash is "abc".
				var hashMD5 = inputStream.ToMD5String();

				if (hashMD5 == fileFlag.Substring(0, fileFlag.Length - 3))
					return ValidResultType.OK;

				return ValidResultType.Invalid;
			}

			//如後綴是CC就對比校驗碼
			if (fileFlag.ToUpper().EndsWith("CC"))
			{
				// Only the first hash.Length characters of the flag are compared. With a
				// 4-character hash, the flag "1a2bCC" checks "1a2b" and ignores the rest. A flag
				// ending in MD5 never reaches this branch.
				var hash = inputStream.ToBinaryHashString();

				if (hash == fileFlag.Substring(0, hash.Length))
					return ValidResultType.OK;

				return ValidResultType.Invalid;
			}

			// Any other suffix, including an empty flag, is reported as Invalid without reading
			// the stream.
			return ValidResultType.Invalid;
		}

		/// <summary>
		/// 二进制反序列化
		/// </summary>
		/// <param name="obj">上下文容器</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ValidResultType Deserialize(Stream inputStream, object obj)
		{
			// ShowProgress decides which decompressor is used. Either result is rewound to the
			// start before DeserializeCore reads it.
			Stream decompressStream;

			//当需要显示进度时 先解压到内存
			if (false == mSerializerOptions.ShowProgress)
				decompressStream = GzipCompressUtil.Decompress(inputStream);
			else
				decompressStream = GzipCompressUtil.DecompressToStream(inputStream);

			//解压出来的内存流不能关闭
			//进度条需要依赖它来获取位置
			decompressStream.Seek(0, 0);

			var result = DeserializeCore(decompressStream);

			// Only the stream from DecompressToStream, the ShowProgress branch, is closed here;
			// the one from Decompress is left open.
			if (mSerializerOptions.ShowProgress)
				decompressStream.Close();

			return result;
		}

		/// <summary>
		/// 二进制反序列化
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public T Deserialize<T>(Stream inputStream)
		{
			Stream decompressStream = GzipCompressUtil.Decompress(inputStream);

			decompressStream.Seek(0, 0);

			DeserializeCore(decompressStream);

			return default(T);
		}

		/// <summary>
		/// 把数据序列化到指定的流中
		/// </summary>
		/// <param name="value">传 this</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Serialize(Stream outputStream, object value)
		{
			try
			{
				Common.BinarySerializerUtilities.EnsureStreamCanWrite(outputStream);

				// The RSA path serializes, then encrypts, then compresses, so a reader must
				// decompress before decrypting.
				if (mSerializerOptions.Rsa)
				{
					using (Stream rsaPlaintStream = GzipCompressUtil.Compress(RsaCryptoManager.EncryStream(Serializer485.SerializePrivateStream<object>(value))))
					{
						rsaPlaintStream.Seek(0, 0);
						// The compressed length is written ahead of the payload, so a reader knows
						// how many bytes follow.
						outputStream.Write(FourBytesUtil.ToBytes(rsaPlaintStream.Length));
						rsaPlaintStream.CopyTo(outputStream);
						rsaPlaintStream.Close();
					}

					// Returning here still runs the finally block, so outputStream is closed on
					// this path too.
					return ;
				}
				else
				{
					using (Stream compress = GzipCompressUtil.Compress(Serializer485.SerializePrivateStream<object>(value)))
					{
						compress.Seek(0, 0);
						outputStream.Write(FourBytesUtil.ToBytes(compress.Length));
						compress.CopyTo(outputStream);
						compress.Close();
					}
				}
			}
			catch (Exception ex)
			{
				// Failures are logged and swallowed. The caller gets no exception and cannot tell
				// a failed write from a successful one.
				ex.ToLog();
			}
			finally
			{
				// The caller's stream is closed in every case, so it cannot be written to after
				// Serialize returns.
				outputStream.Close();
			}
		}
	}
}
