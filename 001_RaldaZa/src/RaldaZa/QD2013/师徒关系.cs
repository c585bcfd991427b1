/*
 * Keeps a usage counter for each feature path in a dictionary reached through the shared current
 * instance; counts start at zero and never go negative.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 功能的使用记录：各功能（径）用到的次数，用一次加一（upgrade），撤回一次减一（downgrade）
    /// </summary>
    public class 师徒关系
    {
        public const string 径自动生成目录节点 = "自动生成目录节点";

        public const string 径zc = "筛选清单";

        public static readonly 师徒关系 current = new 师徒关系();

        private readonly Dictionary<string, int> _counts = new Dictionary<string, int>();

        public void upgrade(string path)
        {
            int count;
            // A missing path leaves count at zero, so the first upgrade stores 1.
            _counts.TryGetValue(path, out count);
            _counts[path] = count + 1;
        }

        public void downgrade(string path)
        {
            int count;
            // Unknown paths and zero counts are left alone; a null path throws from the
            // dictionary.
            if (_counts.TryGetValue(path, out count) && count > 0)
                _counts[path] = count - 1;
        }

        /// <summary>
        /// 该功能用到的次数
        /// </summary>
        public int Count(string path)
        {
            int count;
            return _counts.TryGetValue(path, out count) ? count : 0;
        }
    }
}
