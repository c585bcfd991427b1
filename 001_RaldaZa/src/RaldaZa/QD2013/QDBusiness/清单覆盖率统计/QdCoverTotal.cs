/*
 * Tallies list codes by their 3-character domain prefix (level 2) and, optionally, their
 * 2-character category prefix (level 1), and keeps the distinct full codes in a set. Codes arrive
 * one at a time, from a CustomBitArray whose bit positions are indexes into CONST.清单编号, or by
 * merging another tally's level-2 counts. Both collections are created lazily by AddPart, so call
 * some Add overload before any query method, since those read _totalInfo directly. The queries
 * then derive percentages and counts from the per-prefix counters, and the bitmap exports map each
 * stored code back to its position.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.XtraVerticalGrid;
using NPOI.SS.Formula.Functions;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.QDBusiness.清单覆盖率统计
{
    /// <summary>
    /// 存放所有清单的信息
    /// </summary>
    public class QdCoverTotal
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// 统计信息
        /// </summary>
        private Dictionary<string, QdPartTotal> _totalInfo;

        /// <summary>
        /// Distinct full codes. The per-prefix counters are incremented on every Add, so a
        /// duplicate code raises the counter but not this set's size.
        /// </summary>
        private HashSet<string> _qdBhDict;


        public QdCoverTotal()
        {
        }

        /// <summary>
        /// 添加清单编号
        /// </summary>
        /// <param name="qdbh"></param>
        /// <param name="addLv2More"> 是否添加二级分类 </param>
        public void Add(string qdbh, bool addLv2More = true)
        {
            var part = qdbh.Substring(0, 3);
            AddPart(part, 2);
            // This must come after AddPart, because AddPart creates the set on the first call. A
            // code shorter than 3 characters throws in Substring before anything is recorded.
            _qdBhDict.Add(qdbh);
            var more = addLv2More ? qdbh.Substring(0, 2) : null;
            if (more != null)
            {
                AddPart(more, 1);
            }
        }

        /// <summary>
        ///     如果要添加多个清单编号，或者，这个清单编号是使用bitmap数据保存的话，直接添加
        /// </summary>
        /// <param name="qdCoverTotalOfBitArray"></param>
        /// <param name="addLv2More"></param>
        public void Add(CustomBitArray qdCoverTotalOfBitArray, bool addLv2More = false)
        {
            // Bit i stands for CONST.清单编号[i], the same position AsQdCoverTotalOfBitArray writes
            // with IndexOf, so a tally can be exported and re-added.
            var idxen = qdCoverTotalOfBitArray.GetBitDict();
            foreach (var idx in idxen)
            {
                if (idx.Value)
                {
                    Add(CONST.清单编号[idx.Key], addLv2More);
                }
            }
        }

        /// <summary>
        ///     添加清单编号
        /// </summary>
        /// <param name="qdCoverTotal"></param>
        /// <param name="addLv2More"></param>
        public void Add(QdCoverTotal qdCoverTotal, bool addLv2More = true)
        {
            foreach (var key in qdCoverTotal._totalInfo.Keys)
            {
                if (qdCoverTotal._totalInfo[key].Leve != 2)
                {
                    continue;
                }
                var part = key.Substring(0, 3);
                // AddPart has already added 1, so adding Count - 1 brings the net increase to the
                // other tally's Count. For example, an existing 2 plus another tally's 3 gives
                // 2+1+2 = 5. Only counters are merged; _qdBhDict is not, so GetCount() and the
                // bitmap exports ignore merged codes.
                AddPart(part, 2).Count += qdCoverTotal._totalInfo[key].Count - 1;
                if (addLv2More)
                {

                    var more = addLv2More ? key.Substring(0, 2) : null;
                    if (more != null)
                    {
                        AddPart(more, 1).Count += qdCoverTotal._totalInfo[key].Count - 1;
                    }
                }
            }
        }


        /// <summary>
        /// Returns the counter for the prefix, incremented by one or newly created at 1. Leve is 2
        /// for a domain prefix and 1 for a category prefix. Name comes from the first
        /// CONST.AreaInfo entry of length leve+1 starting with the prefix. QdCount counts the
        /// AreaInfo entries of length leve+2 starting with it.
        /// </summary>
        private QdPartTotal AddPart(string qdbhPart, int leve)
        {
            if (_totalInfo == null)
            {
                _totalInfo = new Dictionary<string, QdPartTotal>();
                _qdBhDict = new HashSet<string>();
            }

            // 添加到部分领域
            if (_totalInfo.ContainsKey(qdbhPart))
            {
                _totalInfo[qdbhPart].Count++;
                return _totalInfo[qdbhPart];
            }
            else
            {
                _totalInfo.Add(qdbhPart, new QdPartTotal()
                {
                    Part = new QdPart()
                    {
                        Code = qdbhPart,
                        Name = CONST.AreaInfo.Where(floor => floor.Length == leve + 1 && floor.StartsWith(qdbhPart)).Select(floor => floor.Substring(leve + 1)).FirstOrDefault(),
                        QdCount = CONST.AreaInfo.Count(floor => floor.Length == leve + 2 && floor.StartsWith(qdbhPart)),
                    },
                    Count = 1,
                    Leve = leve,
                });

                return _totalInfo[qdbhPart];
            }
        }


        /// <summary>
        /// 获取指定领域的覆盖率最大值
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public QdPartTotal GetPartMaxCoverOfPart(string code)
        {

            if (_totalInfo.ContainsKey(code))
            {
                return _totalInfo[code];
            }
            else
            {
                // When no level-2 key starts with code, FirstOrDefault yields a default pair whose
                // Value is null, which callers then dereference.
                return _totalInfo.Where(p => p.Value.Leve == 2 && p.Key.StartsWith(code))
                    .OrderByDescending(p => p.Value.Count)
                    .FirstOrDefault().Value;
            }
        }

        /// <summary>
        /// 获取领域中覆盖率最高
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public double GetPartMaxCover(string code)
        {
            var pm = GetPartMaxCoverOfPart(code);
            // 100 * Count is integer arithmetic, but dividing by a double keeps the fraction. For
            // example, Count 5 and QdCount 20 give 25.0.
            return 100 * pm.Count / (double)pm.Part.QdCount;
        }

        /// <summary>
        /// 获取指定领域清单的数量
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public int GetPartQdCount(string code)
        {
            var pm = GetPartMaxCoverOfPart(code);
            return pm.Count;
        }

        /// <summary>
        /// 获取最大覆盖率
        /// </summary>
        /// <returns></returns>
        public double GetMaxCover()
        {
            // Considers domain entries only. With none, the default pair has Value 0 and the
            // method returns 0 without a lookup.
            var total = _totalInfo.Where(p => p.Value.Leve == 2).ToDictionary(k => k.Key, v => v.Value.Count);
            var pm = total.OrderByDescending(v => v.Value).FirstOrDefault();
            return (pm.Value > 0) ? (100 * pm.Value / CONST.QdBaseInfo[pm.Key]) : 0;
        }

        /// <summary>
        /// 获取某个领域内总的清单数量
        /// </summary>
        /// <param name="code">领域编号，为空时获取总的数量</param>
        /// <returns></returns>
        public int GetCount(string code = null)
        {
            if (code == null)
            {
                // Null code means the number of distinct full codes, not the sum of counters.
                return _qdBhDict.Count;
            }

            IEnumerable<KeyValuePair<string, QdPartTotal>> total;
            if (_totalInfo.ContainsKey(code))
            {
                // Both branches sum the level-2 counters whose key starts with code. For example,
                // "01" with "010"=3 and "011"=2 returns 5.
                total = _totalInfo.Where(p => p.Value.Leve == 2 && p.Key.StartsWith(code));
            }
            else
            {
                total = _totalInfo.Where(p => p.Value.Leve == 2 && p.Key.StartsWith(code));
            }

            int num = 0;

            foreach (var t in total)
            {
                num += t.Value.Count;
            }

            return num;

        }



        /// <summary>
        /// 转换为位图数据
        /// </summary>
        /// <returns></returns>
        public CustomBitArray AsQdCoverTotalOfBitArray()
        {
            if (_qdBhDict == null)
            {
                return null;
            }

            // The bitmap is sized to CONST.清单编号.Count, and each code sets the bit at its index in
            // that list.
            var b = CustomBitArray.NewQdCoverTotal();
            foreach (var qdbh in _qdBhDict)
            {
                var boolx = CONST.清单编号.IndexOf(qdbh);
                 b.SetBitByIndex(boolx, true);
                 
            }
            return b;
        }

        /// <summary>
        /// 转换为位图数据
        /// </summary>
        /// <param name="code"> 领域编码，清单编码为6位，领域为3位，大类为2位（构造编码时可以使用领域或者大类）</param>
        /// <returns></returns>
        public CustomBitArray AsQdCoverTotalOfBitArray(string code)
        {
            if (_qdBhDict == null)
            {
                return null;
            }
            var b = CustomBitArray.NewQdCoverTotal();
            // code may be a 3-character domain or a 2-character category, matched as a prefix of
            // the 6-character codes.
            foreach (var qdbh in _qdBhDict.Where(p => p.StartsWith(code)))
            {
                b.SetBitByIndex(CONST.清单编号.IndexOf(qdbh), true);
            }
            return b;
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine($"{Name}:");
            // One line per prefix entry, in the dictionary's enumeration order.
            foreach (var key in _totalInfo.Keys)
            {
                sb.AppendLine($"----{_totalInfo[key]}");
            }
            return sb.ToString();
        }
    }
    /// <summary>
    /// 清单领域信息
    /// </summary>
    public class QdPart
    {
        public string Name;
        public string Code;
        /// <summary>
        /// Number of codes in this domain or category per CONST.AreaInfo; it is the denominator in
        /// GetPartMaxCover.
        /// </summary>
        public int QdCount;

        public override string ToString()
        {
            return $"{Name}. {Code}, {QdCount}.";
        }
    }

    /// <summary>
    /// 清单统计信息
    /// </summary>
    public class QdPartTotal
    {
        public QdPart Part;
        /// <summary>
        /// Number of Add hits on this prefix, duplicates included.
        /// </summary>
        public int Count;
        public int Leve;

    }




}
