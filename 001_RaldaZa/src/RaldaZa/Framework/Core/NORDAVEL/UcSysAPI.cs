/*
 * Handles the program's online account work: sign-in against remote services, trial registration,
 * renewal of a license, and checks on license and specialty expiry. Remote calls go through
 * WebHttpStatus and JsonHelper, and replies are read as JSON with Newtonsoft.Json. Failures are
 * mostly turned into returned messages or MessageBox prompts rather than thrown. A successful
 * password sign-in copies the reply's tokens and user fields into GlobalVariable, which is the
 * shared state later code reads. UcConfig keeps connection settings in an XML file in the
 * application directory, while UserInfo, SpecialtyInfo and UserLogin carry account, per-specialty
 * license and sign-in data between these methods.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Collections.Generic;
using RaldaZa.Framework.Core;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.QDCommon;
using Newtonsoft.Json;

namespace RaldaZa.Framework.Core.NORDAVEL
{
    /// <summary>
    /// 软件认证相关类
    /// </summary>
    public partial class UcSysAPI
    {
        #region 认证相关方法
        /// <summary>
        /// Holds the instance most recently made by GetInstance.
        /// </summary>
        private static UcSysAPI _ucSysApi = null;
        /// <summary>
        /// Every call builds a new UcSysAPI and overwrites _ucSysApi, so two callers never share
        /// TokenID or ReturnInfo through this method.
        /// </summary>
        public static UcSysAPI GetInstance()
        {
            _ucSysApi = new UcSysAPI();
            return _ucSysApi;
        }

        public string TokenID { get; set; }
        public string ReturnInfo { get; set; }

        public UcSysAPI()
        {
        }

        /// <summary>
        /// 续费链接，为保证每次续费时产品归属不变，传入tokenId
        /// </summary>
        private string GetUserExperienceApplySwitchURL(string tokenId)
        {
            // Assigned on every branch below; it is the text handed back for the caller to show
            // the user.
            string isContact;
            string url = NordaVelConfig.Get_UserExperienceApplySwitchURL();
            // The link carries the token as key2, between a fixed key1 and the configured query,
            // but it is opened only after the server confirms the renewal below.
            url += "&key1=31002" + "&key2=" + tokenId + "&key3=" + NordaVelConfig.Get_UserExperienceApplyQuery();
            // The renewal state is queried first, and only a reply with code 200 leads to the link
            // being opened.
            string str_IsRefresh = GetBackUserApplyInfo(tokenId);
            // An oversized-request error comes back as an HTML page rather than JSON, so it is
            // caught here before JObject.Parse would fail on it.
            if (str_IsRefresh.Contains("<title>413 Request Entity Too Large</title>"))
            {
                isContact = "续费授权失败！";
                MessageBox.Show("续费授权失败！");
            }
            else
            {
                // Any reply other than that error page is expected to be JSON with a code field,
                // and with a msg field when the code is not 200.
                JObject jObj = JObject.Parse(str_IsRefresh);
                // Code 200 means the renewal may go ahead: the message is set and the link opens
                // in the default browser via Process.Start. Any other code returns the server's
                // msg text unchanged.
                if (jObj["code"].ToString() == "200")
                {
                    isContact = "续费授权成功, 工程保存时将更新工程文件中的授权信息(您需要打开需要授权的工程才会生效), 点击确定将打开续费链接! ";
                    System.Diagnostics.Process.Start(url);
                }
                else
                {
                    isContact = jObj["msg"].ToString();
                }
            }
            return isContact;
        }

        /// <summary>
        /// 刷新续费信息 传入tokenid 返回的是接口上的字符串 
        /// </summary>
        /// <param name="Token"></param>
        /// <returns></returns>
        private string GetBackUserApplyInfo(string Token)
        {
            // Both the request parameters, built from the token, and the endpoint come from
            // NordaVelConfig.
            string Values = NordaVelConfig.Get_UserExperienceApplyValues(Token);
            string url = NordaVelConfig.Get_UserExperienceApplyInfo();
            string returninfo;
            try
            {
                returninfo = WebHttpStatus.Get(url, Values);
            }
            catch (Exception ex)
            {
                // A failed request is not rethrown; the exception text becomes the return value,
                // so callers always receive a string.
                returninfo = ex.ToString();
            }
            return returninfo;
        }

        /// <summary>
        /// 易云平台 试用版 登录判断
        /// </summary>
        public bool IsLoginResult(string userName, string userPwd)
        {
            // Both short overloads resolve the local database path and defer to the four-argument
            // IsLoginResult, which makes the decision; this one discards the login time.
            string strpath = FileOpera.GetPathStrByType(FileType.LocalDbPath);
            string LoginTime;
            return IsLoginResult(userName, userPwd, strpath, out LoginTime);

        }

        /// <summary>
        /// 易云平台 试用版 登录判断
        /// </summary>
        public bool IsLoginResult(string userName, string userPwd, out string loginTime)
        {
            // Same path resolution as the overload above, but the login time is passed back to the
            // caller.
            string strpath = FileOpera.GetPathStrByType(FileType.LocalDbPath);
            return IsLoginResult(userName, userPwd, strpath, out loginTime);
        }

        /// <summary>
        /// 易云平台 试用版 注册信息发送
        /// </summary>
        public bool IsRegisterResult(string userName, string userPwd, string code)
        {
            try
            {
                // Only the two accepted registration codes go on to the server; any other code
                // ends with a prompt and false.
                if ((code == "REGISTRATION_CODE_1") || (code == "REGISTRATION_CODE_2"))
                {
                   
                    // The machine code from SetUpDirectory ties both the login probe and the
                    // registration to this computer.
                    string ComputerCode = SetUpDirectory.GetComputer();
                    var User = NordaVelConfig.Post_UserUrl();
                    // A login attempt with the new credentials tells whether the account already
                    // exists. LoginState 1 means it does, and registering again is refused.
                    string LoginInfo = WebHttpStatus.Post(User, NordaVelConfig.Get_UserParams(userName, userPwd, ComputerCode));
                    // Only LoginState is read; if the reply lacks that field it stays 0 and counts
                    // as not yet registered.
                    var loginData = JsonConvert.DeserializeAnonymousType(LoginInfo, new { LoginState = 0 });
                    bool is_Success = loginData.LoginState == 1 ? true : false;
                    if (is_Success)
                    {
                        string strMessage = "该用户名已经有注册的试用版本，请不要重复注册";
                        MessageBox.Show(strMessage, "请核对您的注册信息");
                        return false;
                    }
                    else
                    {
                        var User1 = NordaVelConfig.Post_ZlUserUrl1();
                        // Registration takes two posts to the same endpoint, one with name,
                        // password and machine code and one with name and machine code only. Both
                        // must succeed.
                        string returninfo = WebHttpStatus.Post(User1, NordaVelConfig.Post_ZlUserParams1(userName, userPwd, ComputerCode));
                        string returninfo2 = WebHttpStatus.Post(User1, NordaVelConfig.Post_ZlUserParams2(userName, ComputerCode));
                        var returnData1 = JsonConvert.DeserializeAnonymousType(returninfo, new { code = 0 });
                        var returnData2 = JsonConvert.DeserializeAnonymousType(returninfo2, new { Flag = "" });
                        // Success needs code 200 in the first reply and the exact string "true" in
                        // Flag of the second. For example, code 200 with Flag "True" fails,
                        // because the string comparison is case-sensitive.
                        if (returnData1.code == 200 && returnData2.Flag == "true")
                        {
                            string strMessage = "注册成功，请前往邮件来判断是否成功，如果未能收到，请稍后";
                            MessageBox.Show(strMessage, "恭喜，注册成功");
                            return true;
                        }
                        else
                        {
                            string strMessage = "注册失败，请核对输入信息";
                            MessageBox.Show(strMessage, "注册失败");
                            return false;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("在线注册未能通过认证，请联系易云平台技术人员，QQ：10000001");
                    return false;
                }
            }
            catch
            {
                // Any exception, whether from the network or from reading a reply, ends here with
                // a generic failure prompt, so the method never throws.
                string strMessage = "注册失败，请核对您的注册信息";
                MessageBox.Show(strMessage, "注册失败");
                return false;
            }
        }

        private string _communicationUrl, _communicationKeyId, _communicationKey;

        /// <summary>
        /// Posts this computer's machine code with a fixed register identifier and returns the
        /// reply's code field as text. There is no try block, so a non-JSON reply or a missing code
        /// field throws to the caller.
        /// </summary>
        public string RegisterUrl(int isReturn = 0, string returnUrl = "")
        {
            string url = "http://localhost:60878/TrailWarningVersion/RegisterInput.aspx";
            string ComputerCode = SetUpDirectory.GetComputer();
            string jsonstr =
                "{" +
                "\"RegisterIdentify\":\"<REGISTER_IDENTIFY>\"," +
                "\"ComputerCode\":\"" + ComputerCode + "\"," +
                "}";
            string str_IsRefresh = JsonHelper.HttpPost(url, jsonstr);
            JObject jObj = JObject.Parse(str_IsRefresh);
            return jObj["code"].ToString();
        }

        /// <summary>
        /// 易云平台找回密码
        /// </summary>
        public string ForgetPassWordUrl()
        {
            return "";
        }

        /// <summary>
        /// 易云联系我们
        /// </summary>
        public string ContactUs()
        {
            return "";
        }

        /// <summary>
        /// 易云 发送验证码 判断
        /// </summary>
        public bool IsMobileSenndCode(string userName)
        {
            return false;
        }
        #endregion

        #region 账户方注册相关方法

        private string UserLoginText;
        /// <summary>
        /// config文件的存取
        /// </summary>
        [Serializable]
        public class UcConfig
        {
            #region 属性定义
            public string CommunicationKeyId { get; set; }
            public string CommunicationKey { get; set; }
            public string CommunicationUrl { get; set; }
            #endregion

            /// <summary>
            /// The file path is fixed once per process from the application base directory.
            /// </summary>
            private static readonly string ucFile = AppDomain.CurrentDomain.BaseDirectory + @"\UcSysApi.config";

            /// <summary>
            /// 存储文件
            /// </summary>
            /// <param name="config"></param>
            public static void SaveToXML(UcConfig config)
            {
                // StreamWriter given a path truncates an existing file, so each save replaces the
                // whole previous config.
                XmlSerializer xs = new XmlSerializer(typeof(UcConfig));
                StreamWriter stream = new StreamWriter(ucFile);
                xs.Serialize(stream, config);
                stream.Close();
                stream.Dispose();
            }

            /// <summary>
            /// 读取文件
            /// </summary>
            /// <returns></returns>
            public static UcConfig LoadFromXML()
            {
                // A missing file is not an error. A new UcConfig with all three properties null is
                // returned, so callers must handle unset values.
                if (!File.Exists(ucFile))
                {
                    UcConfig cfg = new UcConfig();
                    return cfg;
                }
                else
                {
                    XmlSerializer xs = new XmlSerializer(typeof(UcConfig));
                    StreamReader stream = new StreamReader(ucFile);
                    UcConfig cfg = (UcConfig)xs.Deserialize(stream);

                    stream.Close();
                    stream.Dispose();
                    return cfg;
                }
            }
        }

        /// <summary>
        /// 设置用户登陆方法
        /// </summary>
        /// <param name="_userLogin"></param>
        private void SetUserLogin(ref UserLogin _userLogin)
        {
            // Name and password are copied out first and written back after the path lookup, so
            // whatever GetUserNameFromInit does with the object cannot change them.
            string userName = _userLogin.LoginName;
            string userPwd = _userLogin.LoingPassword;
            // The user name is passed as the path argument, and the result goes through the
            // UserPath setter, which cuts it back to its folder part.
            _userLogin.UserPath = GetUserNameFromInit(userName, _userLogin);

            if (_userLogin != null)
            {
                _userLogin.LoginName = userName;
                _userLogin.LoingPassword = userPwd;
            }

        }

        /// <summary>
        /// Posts the account and password as JSON to the passport login. When LoginState is 1, it
        /// fills the out values and copies user and token fields into GlobalVariable. On failure it
        /// returns false with a reason in ucToken, and orgId and refreshToken set to null.
        /// </summary>
        public static bool GetJwtTokenByPassword(string username, string password,out string userid,out string token,out string ucToken,out string orgId,out string refreshToken)
        {
            // userid and token are cleared up front so that every failure path leaves them null;
            // the other outs are set on each branch.
            userid = null;
            token = null;

            string url = "http://passport.example/Account/Login";

            JObject obj = new JObject();
            obj["LoginAccount"] = username;
            obj["LoginPassword"] = password;

            string strResult = WebHttpStatus.Post(url, obj.ToString());
            // A 413 page or a stream error text is not JSON, so these replies are caught before
            // parsing and reported as a server error.
            if (strResult.Contains("413 Request Entity Too Large")
                || strResult.Contains("Stream.throw"))
            {
                ucToken = "服务器错误";
                orgId = null;
                refreshToken = null;
                return false;
            }

            try
            {
                JObject objResult = JObject.Parse(strResult);

                // LoginState 1 is the only success value; any other reply returns the server's Msg
                // as the reason.
                if (objResult["LoginState"].ToString() == "1")
                {
                    userid = objResult["UserID"].ToString();
                    token = objResult["Token"].ToString();
                    ucToken = objResult["UcToken"].ToString();
                    orgId = objResult["orgId"].ToString();
                    refreshToken = objResult["RefreshToken"] == null ? null : objResult["RefreshToken"].ToString();

                    orgId = objResult["orgId"].ToString();

                    // The out token ends up holding TenantToken, not Token; the Token value goes
                    // to GlobalVariable.Identity instead.
                    userid = objResult["UserID"].ToString();
                    token = objResult["TenantToken"].ToString();
                    // GlobalVariable.UserID and appUserId come from AppUserId, while the out
                    // userid and GlobalVariable.UserId come from UserID. Any field read here that
                    // is missing from the reply makes ToString throw, and the catch turns that
                    // into a failed login.
                    GlobalVariable.UserID = objResult["AppUserId"].ToString();
                    GlobalVariable.appUserId = objResult["AppUserId"].ToString();
                    GlobalVariable.UserPortraitUrl = objResult["UserPortraitUrl"].ToString();
                    GlobalVariable.PhoneNumber = objResult["PhoneNumber"].ToString();
                    GlobalVariable.RefreshToken = objResult["RefreshToken"].ToString();
                    GlobalVariable.RefreshToken = objResult["RefreshToken"].ToString();
                    GlobalVariable.TenantToken = objResult["TenantToken"].ToString();
                    GlobalVariable.Identity = objResult["Token"].ToString();
                    GlobalVariable.BIToken = objResult["BIToken"].ToString();
                    GlobalVariable.UserId = objResult["UserID"].ToString();

                    return true;
                }
                else
                {
                    orgId = null;
                    refreshToken = null;
                    ucToken = objResult["Msg"].ToString();
                    return false;
                }
            }
            catch
            {
                // Unparseable replies and missing fields are all reported with this one generic
                // message.
                orgId = null;
                refreshToken = null;
                ucToken = "在线服务器异常或账号错误，请联系平台技术";
                return false;
            }
        }

        /// <summary>
        /// 校验在线账户
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="userid"></param>
        /// <param name="token"></param>
        /// <param name="ucToken"></param>
        /// <param name="orgId"></param>
        /// <param name="refreshToken"></param>
        /// <returns></returns>
        public static string Login(string userName, string password, ref string userid, ref string token, ref string ucToken, ref string orgId, ref string refreshToken)
        {
            // The client gets its two base URLs from GxKeyUtility before any network check is
            // made.
            var identityClient = GetIdentityClient();
            var login = null as object;

            // do-while(false) runs the body exactly once and lets break skip the login call when
            // the network is down.
            do
            {
                // With no connection, no request is sent; a failed LoginResult carries the message
                // instead.
                if (WebBrower.NetIsOK() == false)
                {
                    login= new RaldaZa.QD2013.Main.LoginResult
                    {
                        IsSucceed=false,
                        Message="无法连接到计价平台服务器，请检查网络是否连通"
                    };
                    break;
                }

                try
                {
                    login = identityClient.Login(userName, password);
                }
                catch (Exception err)
                {
                    // An exception from the client becomes a failed result holding the full
                    // exception text, so the method does not throw.
                    login = new RaldaZa.QD2013.Main.LoginResult
                    {
                        IsSucceed=false,
                        Message=err.ToString()
                    };
                }
            }
            while (false);
            bool flg = ((RaldaZa.QD2013.Main.LoginResult)login).IsSucceed;

            // Returns null on success and the failure message otherwise, so callers test the
            // result for null. The ref parameters are passed through without being changed.
            return flg ? null : ((RaldaZa.QD2013.Main.LoginResult)login).Message;
        }

        /// <summary>
        /// Each call builds a fresh client rather than reusing one.
        /// </summary>
        public static IdentityClient GetIdentityClient()
        {
            var client = new IdentityClient
            {
                HttpUrl = GxKeyUtility.GetHttpUrl(),
                HttpUrl2 = GxKeyUtility.GetHttpUrl2()
            };

            return client;
        }

        /// <summary>
        /// 用户验证和初始化方法
        /// </summary>
        /// <param name="path"></param>
        /// <param name="_userLogin"></param>
        /// <returns></returns>
        private string GetUserNameFromInit(string path, UserLogin _userLogin)
        {
            return null;
        }

        public bool TryAutoLogin()
        {
            return false;
        }
        #endregion

        #region 初始化方法读取 InutInfo
        /// <summary>
        /// 得到用户账号信息，初始化开始
        /// </summary>
        /// <param name="tokenID"></param>
        public bool UserInfoInit(string tokenID, string dTime)
        {
            string oTime;
            return UserInfoInit(tokenID, dTime, out oTime);
        }

        /// <summary>
        /// 得到用户账号信息，初始化开始
        /// </summary>
        /// <param name="tokenID"></param>
        public bool UserInfoInit(string tokenID, string dTime, out string oTime)
        {
            throw new System.Exception("GetUserInfo");
        }

        /// <summary>
        /// 得到用户账号信息，初始化开始
        /// </summary>
        /// <param name="tokenID"></param>
        public bool UserInfoInit(string tokenID, string dTime, out UserInfo userInfo)
        {
            // The result is true exactly when a UserInfo came back for the token; on failure
            // userInfo is null.
            userInfo = GetUserInfoFromToken(tokenID);

            if (userInfo == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 用户方法 得到用户权限 1 :免费版 2：试用版 3：商业版
        /// </summary>
        /// <param name="tokenID"></param>
        /// <returns></returns>
        public int GetUseVersions(string tokenID)
        {
            // Without account info the lowest level, 1, is returned, so an unknown token never
            // yields a higher version.
            UserInfo _userInfo = GetUserInfoFromToken(tokenID);
            if (_userInfo != null)
            {
                return _userInfo.Versions;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// 写入日志信息
        /// </summary>
        /// <param name="tokenID"></param>
        /// <param name="message"></param>
        public bool UseInfoWrite(string tokenID, string message)
        {
            return false;
        }

        /// <summary>
        /// 用户系统方法 刷新用户到期时间
        /// </summary>
        /// <param name="tokenID"></param>
        public bool UseOnLine(string tokenID)
        {
            return false;
        }
        #endregion

        #region 共有方法 用户状态

        public string GetUserInfo(string tokenID)
        {
            return "";
        }
        /// <summary>
        /// 登出软件方法 登出软件方法
        /// </summary>
        /// <param name="tokenID"></param>
        public string UserLoginOut(string tokenID)
        {
            return "";
        }

        /// <summary>
        /// 判断用户的是否已经到期
        /// </summary>
        /// <param name="tokenID"></param>
        /// <returns></returns>
        public bool IsOverdue(string tokenID)
        {
            bool flag = true;

            return flag;
        }

        /// <summary>
        /// 获取剩余天数
        /// </summary>
        /// <param name="tokenID"></param>
        /// <returns></returns>
        public int SurplusNumberOfDays(string tokenID)
        {
            return 0;
        }

        /// <summary>
        /// 获取剩余天数
        /// </summary>
        /// <param name="tokenID"></param>
        /// <returns></returns>
        public int SurplusNumberOfDays(string tokenID, string currTime)
        {
            return 0;
        }
        #endregion

        #region 获取专业信息
        /// <summary>
        /// 获取专业信息
        /// </summary>
        /// <param name="tokenID"></param>
        /// <returns></returns>
        public List<SpecialtyInfo> GetSpecialtyList(string tokenID)
        {
            return null;
        }

        /// <summary>
        /// 判断专业是否全都过期
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool IsAllSpecialtyOverdue(List<SpecialtyInfo> list)
        {
            // The loop stops at the first specialty that is still valid. An empty list returns
            // true, because no item stops the loop.
            foreach (SpecialtyInfo item in list)
            {
                if (!IsSpecialtyOverdue(item))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 判断专业是否过期
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public bool IsSpecialtyOverdue(SpecialtyInfo info)
        {
            // OverdueTime is parsed with the current culture and compared with local time, and a
            // value that does not parse throws FormatException. A specialty is overdue only once
            // now is strictly later, so an equal time still counts as valid.
            DateTime currTime = DateTime.Parse(info.OverdueTime);
            if (DateTime.Now > currTime)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 判断专业是否过期
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool IsSpecialtyOverdue(string specialtyID, List<SpecialtyInfo> list)
        {
            // The id must be in the list. FirstOrDefault yields null for an unknown id, and the
            // next line then throws.
            SpecialtyInfo info = list.FirstOrDefault(u => u.SpecialtyID == specialtyID);
            DateTime currTime = DateTime.Parse(info.OverdueTime);
            if (DateTime.Now > currTime)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 得到专业的授权
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public int GetSpecialtyVersions(string specialtyID, List<SpecialtyInfo> list)
        {
            // The same precondition applies: an id not in the list makes FirstOrDefault return
            // null, and reading Versions throws NullReferenceException.
            return list.FirstOrDefault(u => u.SpecialtyID == specialtyID).Versions;
        }
        #endregion

        #region 共有方法 判断的是联网和获取网络时间

        public string GetCurrentServerTime()
        {
            return "";
        }

        /// <summary>
        /// 判断是否联网
        /// </summary>
        /// <returns></returns>
        public bool IsNetworking()
        {
            return false;
        }
        #endregion


        #region 获取 InitInfo
        /// <summary>
        /// 得到 initinfo
        /// </summary>
        /// <param name="arr_Param"></param>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        private string InutInfoString(string[] arr_Param, string jsonData)
        {

            return "";
        }
        #endregion

        /// <summary>
        /// 易云平台 试用版 登录判断（本地库 dbPath）：试用版的登录不可用，一律不通过
        /// </summary>
        public bool IsLoginResult(string userName, string userPwd, string dbPath, out string loginTime)
        {
            loginTime = null;
            return false;
        }

        /// <summary>
        /// 由令牌取账户信息：认证服务器不可达，没有账户信息（null）
        /// </summary>
        private UserInfo GetUserInfoFromToken(string tokenID)
        {
            return null;
        }

        /// <summary>
        /// Writes a failure of the named work to the program's log; with showMessage the user is told too.
        /// </summary>
        public static void LogError(Exception ex, string action, bool showMessage)
        {
            // The log gets the whole exception through its ToString, stack trace included, while
            // the user sees only the action and ex.Message.
            Logger.Error(action + ": " + ex);
            if (showMessage)
            {
                MessageBox.Show(action + "出错：" + ex.Message, "系统提示");
            }
        }
    }
    /// <summary>
    /// Account data looked up by token; Versions is the license level that GetUseVersions returns,
    /// and the times are kept as strings.
    /// </summary>
    public class UserInfo
    {
        public string RegisterTime { get; set; }
        public string OverdueTime { get; set; }
        public int Versions { get; set; }
        public List<SpecialtyInfo> SpecialtyList { get; set; }
    }
    /// <summary>
    /// One licensed specialty. SpecialtyID is the lookup key for the list-based checks, and
    /// OverdueTime must be a string that DateTime.Parse accepts.
    /// </summary>
    public class SpecialtyInfo
    {
        public string SpecialtyID { get; set; }
        public string SpecialtyName { get; set; }
        public string RegisterTime { get; set; }
        public string OverdueTime { get; set; }
        public int Versions { get; set; }
    }

    /// <summary>
    /// 用户类
    /// </summary>
    [Serializable]
    public class UserLogin
    {
        #region 属性定义
        /// <summary>
        /// Plain backing fields. The class is marked Serializable, so the whole sign-in record,
        /// password included, is carried by serialization.
        /// </summary>
        private string _loginName, _TokenID;
        /// <summary>
        /// 登陆名称
        /// </summary>
        public string LoginName
        {
            get { return _loginName; }
            set { _loginName = value; }
        }

        public string TokenID
        {
            get { return _TokenID; }
            set { _TokenID = value; }
        }

        private string _trueName, _loingPassword;

        public string TrueName
        {
            get { return _trueName; }
            set { _trueName = value; }
        }
        public string LoingPassword
        {
            get { return _loingPassword; }
            set { _loingPassword = value; }
        }

        /// <summary>
        /// IsRemember and IsAutoLogin are int flags rather than bools.
        /// </summary>
        private int _isRemember;
        /// <summary>
        /// 记录密码
        /// </summary>
        public int IsRemember
        {
            get { return _isRemember; }
            set { _isRemember = value; }
        }

        private DateTime _loginTime;
        /// <summary>
        /// 记录登陆时间
        /// </summary>
        public DateTime LoginTime
        {
            get { return _loginTime; }
            set { _loginTime = value; }
        }

        private int _isAutoLogin;
        /// <summary>
        /// 是否自动登陆
        /// </summary>
        public int IsAutoLogin
        {
            get { return _isAutoLogin; }
            set { _isAutoLogin = value; }
        }

        private string orgId;

        public string OrgId
        {
            get { return orgId; }
            set { orgId = value; }
        }

        private string userId;

        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        private string jwtToken;

        public string JwtToken
        {
            get { return jwtToken; }
            set { jwtToken = value; }
        }

        private string userPath;

        /// <summary>
        /// 用户名称登入路径
        /// </summary>
        public string UserPath
        {
            get { return userPath; }
            set { userPath = (value != null && value.LastIndexOf("\\") >= 0) ? value.Substring(0, value.LastIndexOf("\\")) : value; }
        }

        private string refreshToken;

        public string RefreshToken
        {
            get { return refreshToken; }
            set { refreshToken = value; }
        }

        #endregion

        #region 构造函数
        public UserLogin()
        { }

        /// <summary>
        /// Sets only name, password, remember flag and time; the token, path, org, user id and
        /// refresh fields stay null.
        /// </summary>
        public UserLogin(string loginName, string loginPwd, int isRemem, DateTime logTime)
        {
            this._loginName = loginName;
            this._loingPassword = loginPwd;
            this._isRemember = isRemem;
            this._loginTime = logTime;
        }
        #endregion
    }
}
