using RaldaZa.Framework.Core.Serialization.Json;
using RaldaZa.Framework.UIBase;
using System.Web.Script.Serialization;

namespace QdAccountServer
{
    /// <summary>
    /// 2017的登陆帮助类
    /// </summary>
    public abstract class LoginHelper
    {
    }
}
