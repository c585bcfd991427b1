/*
 * A serializable pair of two strings, both with public setters.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 键值对（项目特征项的本级键与上级键）。
    /// </summary>
    [Serializable]
    public class KeyValue
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
