/*
 * A serializable PJXXB entity that holds a private _tableName string and an internal static self
 * slot that starts null.
 */
using System;
using System.Xml.Serialization;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Entity
{
    /// <summary>
    /// 对实体PJXXB的序列化
    /// </summary>
    [Serializable]
    public class PJXXB
    {
        private string _tableName;

        internal static PJXXB _Instance = null;
    }
}
