/*
 * Typed value access by name over an IElementList: one getter returns a bool and the value through
 * an out argument, another takes a defValue argument, and a setter stores a value.
 */
using System;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    public interface IGcKeyValueList : IElementList
    {
        /// <summary>
        /// 获取单特殊值
        /// </summary>
        bool GetValueAs<TValue>(String name, out TValue newvalue);
        /// <summary>
        /// 获取单特殊值
        /// </summary>
        TValue GetValueAs<TValue>(string name, TValue defValue);
        /// <summary>
        /// 设置具体属性值
        /// </summary>
        void SetValueAs<TValue>(String name, TValue value);
    }
}
