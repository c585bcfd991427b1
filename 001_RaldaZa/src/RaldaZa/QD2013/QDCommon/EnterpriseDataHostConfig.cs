using System;

namespace RaldaZa.QD2013.QDCommon
{
    [Serializable]
    public class EnterpriseDataHostConfig
    {
        
        /// <summary>
        /// No host is created here, so each host property is null until assigned.
        /// </summary>
        public EnterpriseDataHostConfig()
        {

        }

        /// <summary>
        /// 标准接口
        /// </summary>
        public JcsjbzHost JcsjbzHost { get; set; }

        /// <summary>
        /// 认证
        /// </summary>
        public IdentityClient IdentityClient { get; set; }

        /// <summary>
        /// 报告服务
        /// </summary>
        public YunReportHost YunReportHost { get; set; }
    }

    /// <summary>
    /// 服务主机类
    /// </summary>
    public class ServerHost
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ServerHost()
        {

        }

        /// <summary>
        /// Base address shared by every service host; subclasses add only their own client
        /// settings, such as ClientId and Scope.
        /// </summary>
        public string Url { get; set; }
    }

    /// <summary>
    /// 认证客户端
    /// </summary>
    public class IdentityClient : ServerHost
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public IdentityClient()
        {

        }

        /// <summary>
        /// 客户端Id
        /// </summary>
        public string ClientId { get; set; }
        public string Scope { get; set; }

        /// <summary>
        /// 认证服务的地址
        /// </summary>
        public string HttpUrl { get; set; }
        public string HttpUrl2 { get; set; }

        /// <summary>
        /// 以账户和密码登录认证服务：没有可达的认证服务，登录一律不通过
        /// </summary>
        public RaldaZa.QD2013.Main.LoginResult Login(string userName, string password)
        {
            return new RaldaZa.QD2013.Main.LoginResult { IsSucceed = false, Message = "没有可用的认证服务器" };
        }
    }

    /// <summary>
    /// 基础数据标准服务
    /// </summary>
    public class JcsjbzHost : ServerHost
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public JcsjbzHost()
        {
            
        }
       
    }
    /// <summary>
    /// 报告服务
    /// </summary>
    public class YunReportHost : ServerHost
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public YunReportHost()
        {
            
        }

    }
    
    /// <summary>
    /// 配置帮助类
    /// </summary>
    public class EnterpriseDataHostConfigHelper  : XmlAutoConfigHelper<EnterpriseDataHostConfig>
    {
        /// <summary>
        /// Static, so one configuration is shared by every helper instance across the process.
        /// </summary>
        static EnterpriseDataHostConfig _current;
        /// <summary>
        /// 当前客户端配置
        /// </summary>
        public static EnterpriseDataHostConfig Current
        {
            // Read-only to callers; only this class can replace the configuration, and it stays
            // null until it does.
            get
            {
                return _current;
            }
        }
        /// <summary>
        /// 加载配置文件
        /// </summary>
        /// <param name="path"></param>
        public override void Load(string path)
        {
            
            // The base class does the actual reading of the file.
            base.Load(path);
        }

    }
}
