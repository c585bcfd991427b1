/*
 * Stores a code, a name and a value, all strings, for DeDx.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Core.Security;
using System.Web.Script.Serialization;
using RaldaZa.QD2013.QDCommon.Utils;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 多项价实体
    /// </summary>
    public class DeDx
    {
        private string _code;
        private string _name;
        /// <summary>
        /// No access modifier, so it is private like the other fields.
        /// </summary>
        string _value;
    }
}
