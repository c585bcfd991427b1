/*
 * Models the summary flag as a value compared by its Value string, with CLBZ naming a known flag.
 * HzMxList is a list of detail text lines that stays free of duplicates when lines come in through
 * Add(HzMxList) or the + operator.
 */
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// 汇总标志：汇总项的含量来自工程内容（CLBZ.GCHHL）还是其他内容；ReDo 取回保存的标志
    /// </summary>
    public class HzBz
    {
        public HzBz()
        {
        }

        public HzBz(string value)
        {
            this.Value = value;
        }

        public string Value { get; set; }

        /// <summary>
        /// 取回另一个标志的值；null 时清空
        /// </summary>
        public void ReDo(HzBz hzBz)
        {
            // Only the string is copied, so this flag stays independent of the other instance.
            this.Value = hzBz == null ? null : hzBz.Value;
        }

        public override bool Equals(object obj)
        {
            var other = obj as HzBz;
            // Flags are equal when their Value strings match exactly, including both being null; a
            // non-HzBz argument is never equal.
            return other != null && other.Value == this.Value;
        }

        public override int GetHashCode()
        {
            return this.Value == null ? 0 : this.Value.GetHashCode();
        }

        public static bool operator ==(HzBz a, HzBz b)
        {
            // Handles null on either side without calling Equals on null: two nulls are equal, and
            // one null is not.
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        public static bool operator !=(HzBz a, HzBz b)
        {
            return !(a == b);
        }
    }

    /// <summary>
    /// 汇总标志的取值
    /// </summary>
    public static class CLBZ
    {
        /// <summary> 工程含量：汇总到工程内容 </summary>
        public static readonly HzBz GCHHL = new HzBz(nameof(GCHHL));
    }

    /// <summary>
    /// 汇总明细文本（定额明细、工程内容、其他内容）：不重复的文本行；a + b 为两者合起来
    /// </summary>
    public class HzMxList : List<string>
    {
        public HzMxList()
        {
        }

        public HzMxList(IEnumerable<string> lines)
            : base(lines)
        {
        }

        /// <summary>
        /// other 的每一行都已在本列表中时为 true
        /// </summary>
        public bool ISContain(HzMxList other)
        {
            // A null other counts as contained, and so does an empty one, since All over no lines
            // is true.
            return other == null || other.All(this.Contains);
        }

        /// <summary>
        /// 加入 other 中本列表还没有的行
        /// </summary>
        public void Add(HzMxList other)
        {
            if (other == null)
                return;
            foreach (var line in other)
            {
                // Contains is a linear scan, so merging n lines into a list of m takes about n×m
                // comparisons.
                if (!this.Contains(line))
                    base.Add(line);
            }
        }

        public static HzMxList operator +(HzMxList a, HzMxList b)
        {
            // Copies a, or starts empty when a is null, so neither operand is changed; for
            // example, [x, y] + [y, z] gives [x, y, z].
            var result = new HzMxList(a ?? new HzMxList());
            result.Add(b);
            return result;
        }
    }
}
