/*
 * Holds the static state of QdRepeatBmUnit, a process-wide set of strings.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model.CheckElements;

namespace RaldaZa.QD2013.QDBusiness.CheckElementBusiness
{
    /// <summary>
    /// qd清单重复编码校验类
    /// </summary>
    public static partial class QdRepeatBmUnit
    {
        /// <summary>
        /// A HashSet keeps each string once, so Add returns false for a repeated value; readonly
        /// fixes only the set instance.
        /// </summary>
        private static readonly HashSet<string> _bmSet;
    }
}
