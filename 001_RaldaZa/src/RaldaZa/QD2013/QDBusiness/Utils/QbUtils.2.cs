/*
 * Nests RaldaZaAuthenticator, an AuthenticatorBase subclass, inside the abstract QbUtils class.
 */
using RaldaZa.QD2013.QDCommon;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using RaldaZa.Framework.Core.Http;
using RaldaZa.Framework.Core.Http.Authenticators;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    /// <summary>
    /// 与清办交互数据的代码
    /// </summary>
    public abstract class QbUtils
    {
        /// <summary>
        /// Public nested class that adds no members of its own to AuthenticatorBase.
        /// </summary>
        public class RaldaZaAuthenticator : AuthenticatorBase
        {
        }
    }
}
