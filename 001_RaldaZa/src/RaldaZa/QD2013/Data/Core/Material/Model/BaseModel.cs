/*
 * Empty serializable base type that lets several material models share BaseModel-typed data calls.
 */
using System;

namespace RaldaZa.QD2013.Data.Core.Material.Model
{
    /// <summary>
    /// 实体类BaseModel 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class BaseModel
    {
        public BaseModel()
        { }
    }
}
