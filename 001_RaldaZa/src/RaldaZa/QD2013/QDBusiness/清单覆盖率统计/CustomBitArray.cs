using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RaldaZa.QD2013.QDBusiness.清单覆盖率统计
{
	/// <summary>
	/// 一个可变的BitArray、获取并集、交集的函数，比System下的BitArray好用多了。
	/// 其中有几个主要原因
	/// 
	/// 1、BitArray的长度是不可变的，这样就不能对数据结构进行修改了，只能新建一个
	/// 
	/// 2、获取交集、并集等函数返回的是值的集合，不是bit的集合，这样就无法判断这个集合是否达到某个规格了
	/// 
	/// 3、BitArray的长度不限制是否是偶数，这样的话当进行修改的时候会丢失数据，这个需要限制长度必须为偶数
	/// 
	/// 4、BitArray同样很消耗内存，因为一个bit就按照一个byte计算的，当创建大数集的时候接近于无法运行
	/// </summary>
	public class CustomBitArray
	{
		private readonly int _len;
		private readonly int _lastCol;
		private long[] _arrays;
		public CustomBitArray(int len)
		{
			//检查长度，最小4个字节，所有长度必须能够被整除
			if (len < 4 || (len % 4 != 0))
			{
				// len must be a positive multiple of 4.
				throw new ArgumentException($"{nameof(len)} must >= 4 and % 64 = 0.");
			}
			_len = len;
			// Holds len/8 longs, rounded up; for example len 16 gives 2 longs, so bit indexes 0..127.
			_lastCol = (len + 7) / 8 - 1; ;
			_arrays = new long[_lastCol + 1];
		}
		/// <summary>
		/// 创建新的标准的数据结构
		/// </summary>
		/// <returns></returns>
		public static CustomBitArray NewQdCoverTotal()
		{
			return new CustomBitArray(CONST.清单编号.Count);
		}
		/// <summary>
		/// 创建新的标准的数据结构
		/// </summary>
		/// <returns></returns>
		public static CustomBitArray NewQdCoverTotal(int len)
		{
			return new CustomBitArray(len);
		}

		#region bit func
		
		/// <summary>
		/// 求交集
		/// </summary>
		/// <param name="b"></param>
		/// <param name="c"></param>
		/// <returns></returns>
		public static CustomBitArray operator &(CustomBitArray b, CustomBitArray c)
		{
			// The loop length comes from b, so c must have at least as many longs as b. The result
			// has b's length.
			var result = new CustomBitArray(b._len);
			for (int i = 0; i <= b._lastCol; i++)
			{
				result._arrays[i] = b._arrays[i] & c._arrays[i];
			}

			return result;
		}

		/// <summary>
		///  求并集
		/// </summary>
		/// <param name="b"></param>
		/// <param name="c"></param>
		/// <returns></returns>
		public static CustomBitArray operator |(CustomBitArray b, CustomBitArray c)
		{
			var result = new CustomBitArray(b._len);
			for (int i = 0; i <= b._lastCol; i++)
			{
				result._arrays[i] = b._arrays[i] | c._arrays[i];
			}

			return result;
		}

		/// <summary>
		/// 求补集
		/// </summary>
		/// <param name="b"></param>
		/// <param name="c"></param>
		/// <returns></returns>
		public static CustomBitArray operator ^(CustomBitArray b, CustomBitArray c)
		{
			var result = new CustomBitArray(b._len);
			for (int i = 0; i <= b._lastCol; i++)
			{
				// Sets the bits that are set in exactly one of the two operands.
				result._arrays[i] = b._arrays[i] ^ c._arrays[i];
			}

			return result;
		}

		#endregion

		#region public bit func

		/// <summary>
		/// 比较两个数据是否相等
		/// </summary>
		/// <param name="b"></param>
		/// <returns></returns>
		public bool IsEq(CustomBitArray b)
		{
			if (_lastCol != b._lastCol)
			{
				// Arrays of different lengths are never compared; this throws instead of returning
				// false.
				throw new Exception("bit长度不相等");
			}
			for (int i = 0; i <= _lastCol; i++)
			{
				if (_arrays[i] != b._arrays[i])
				{
					return false;
				}
			}

			return true;
		}
		/// <summary>
		/// 获取bit为1的数量
		/// </summary>
		/// <returns></returns>
		public int GetBitTrueCount()
		{
			int sum = 0;
			//long  每个bit只能是1或者0；  data = 2^0 * b0 + 2^1 * b1 + 2^2 * b2 + ... + 2 ^ 63 * b63
			//long 同样没有无符号类型，第63位代表了符号，当为1的时候就是个负数
			//
			// long型的数据只从bit0开始算起到bit63结束的，数据最终拆分的是一个一个的bit，
			// 所以需要对应数据的每个bit上，因此需要循环再计算一遍
			for (int i = 0; i <= _lastCol; i++)
			{
				var r = _arrays[i];

				// arithmetic >>: 算数右移，右边的bit移除，正数左边补0，负数左边补1
				// logical   >>> : 逻辑右移，右边的bit移除，左边无论正负都补0
				if (r < 0)
				{
					// Bit 63 is the sign bit, so it is counted by this test. The loop below stops
					// at bit 62; extending it to 63 would count the sign bit twice.
					sum += 1;
				}
				//r = r << 1; r 不能左移，如果左移的话原来的左移会丢掉
				// 所以一个一个取值
				int j = 0;
				while (j < 63)
				{
					if ((r >> j & 1) == 1)
					{
						sum += 1;
					}
					j++;
				}
			}

			return sum;
		}

		/// <summary>
		/// 表示是否包含指定的bit值
		/// </summary>
		/// <param name="bitArray"></param>
		/// <returns></returns>
		public bool Contain(CustomBitArray bitArray)
		{
			// True when every bit set in bitArray is also set here. Both arrays must have the same
			// length, or IsEq throws.
			var a = this & bitArray;
			return a.IsEq(bitArray);
		}

		/// <summary>
		/// 获取bit值的索引和值
		/// </summary>
		/// <returns></returns>
		public Dictionary<int, bool> GetBitDict()
		{
			var dict = new Dictionary<int, bool>();
			for (int i = 0; i <= _lastCol; i++)
			{
				// The key is row*64 + column, the same layout SetBitByIndex uses.
				dict.Add(i * 64, ((_arrays[i] & 1) == 1));
				var r = _arrays[i];

				int j = 1;
				while (j < 64)
				{
					dict.Add(i * 64 + j, ((r >> j & 1) == 1 ? true : false));
					j++;
				}
			}
			return dict;
		}

		/// <summary>
		/// 根据索引设置true or false
		/// </summary>
		/// <param name="idx"></param>
		/// <param name="value"></param>
		public void SetBitByIndex(int idx, bool value)
		{
			// For example, idx 130 gives row 2, column 2.
			var row = idx / 64;

			var col = idx % 64;

			SetBitByRowCol(row, col, value);
		}


		/// <summary>
		/// 根据行列设置
		/// </summary>
		/// <param name="row"></param>
		/// <param name="col"></param>
		/// <param name="value"></param>
		public void SetBitByRowCol(int row, int col, bool value)
		{
			if (col > 63)
			{
				throw new ArgumentException($" {nameof(col)} must >= 0 and <= { (_lastCol * 64 + 63)}");
			}

			if(row < 0 || row > _lastCol)
			{
				throw new ArgumentException($" {nameof(row)} must >= 0 and <={_lastCol}");
			}

			var old = this._arrays[row];

			if (value)
			{
				this._arrays[row] = old | (1L << col);
			}
			else
			{
				// The bit is flipped only when it is set, so clearing a bit that is already clear
				// leaves it clear.
				if (((old >> col) & 1) == 1)
				{
					this._arrays[row] = old ^ (1L << col);
				}
			}
		}

		/// <summary>
		/// 根据字节进行设置
		/// </summary>
		/// <param name="bytes">一个string，可能包含16个byte，也可能之多98个byte</param>
		/// <param name="isClear">是否重置标定</param>
		public void SetBitByString(string bytes, bool isClear)
		{
			if (isClear)
			{
				Clear();
			}

			// Character i maps to bit i. Only '1' sets a bit; any other character leaves that bit
			// as it was, so without isClear the string is merged into the existing bits.
			for (int i = 0; i < bytes.Length; i++)
			{
				if (bytes[i] == '1')
				{
					SetBitByIndex(i, true);
				}
			}
		}

		/// <summary>
		/// 根据字典进行更新
		/// </summary>
		/// <param name="dict"></param>
		/// <param name="isClear"></param>
		public void SetBitByDict(Dictionary<int, bool> dict, bool isClear)
		{
			if (isClear)
			{
				Clear();
			}

			foreach (var idx in dict.Keys)
			{
				// A false value clears its bit, unlike SetBitByString, which only sets bits.
				SetBitByIndex(idx, dict[idx]);
			}
		}

		/// <summary>
		/// 重置为0
		/// </summary>
		public void Clear()
		{
			for (int i = 0; i <= _lastCol; i++)
			{
				_arrays[i] = 0;
			}
		}

		/// <summary>
		/// 导出为01010时格式的string
		/// </summary>
		/// <param name="addLine"> 提示符，方便调试 </param>
		/// <returns></returns>
		public string AsString(bool addLine)
		{
			var sb = new StringBuilder();

			for (int i = 0; i <= _lastCol; i++)
			{
				// Each long is written starting from bit 0, matching the index order
				// SetBitByString reads. Only the output of AsString(false) maps one character to
				// one bit, so only that output can be read back.
				var r = _arrays[i];

				if ((r & 1) == 1)
				{
					sb.Append(1);
				}
				else
				{
					sb.Append(0);
				}
				if (addLine && ((i * 64) % 1024 == 0)) sb.AppendLine();

				int j = 1;
				while (j < 64)
				{
					if (((r >> j) & 1) == 1)
					{
						sb.Append(1);
					}
					else
					{
						sb.Append(0);
					}
					j++;
					if (addLine && ((i * 64 + j) % 1024 == 0)) sb.AppendLine();
				}
				
				
				if (addLine) sb.AppendLine();
			}
			return sb.ToString();
		}

		#endregion

		public override string ToString()
		{
			return AsString(true);
		}
	}
}
