/*
 * Keeps a named, ordered list of distinct types that grows only through AddTypes; Types hands out
 * a read-only wrapper that reflects later additions.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.Base
{
    /// <summary>
    /// 一组登记在同一名称下、读写时要认得的类型
    /// </summary>
    public class MasterTable
    {
        private readonly List<Type> _types = new List<Type>();

        /// <summary>
        /// 清单模板读写用的类型表
        /// </summary>
        public static MasterTable AoShaBillTemplateMTC;

        public MasterTable(string name, IEnumerable<Type> types)
        {
            Name = name;
            AddTypes(types);
        }

        public string Name { get; private set; }

        public IList<Type> Types
        {
            get { return _types.AsReadOnly(); }
        }

        /// <summary>
        /// 加入尚未登记的类型
        /// </summary>
        public void AddTypes(IEnumerable<Type> types)
        {
            // A linear Contains check keeps first-seen order and drops repeats and nulls; adding
            // [A, null, B, A] to [B] leaves [B, A].
            foreach (Type type in types)
                if (type != null && !_types.Contains(type))
                    _types.Add(type);
        }
    }
}
