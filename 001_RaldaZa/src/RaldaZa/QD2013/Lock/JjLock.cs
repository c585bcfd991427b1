/*
 * Routes each licensing call to one of two native wrappers, JjLock64 or JjLock32, choosing by the
 * process's pointer size on every call, so one managed assembly works in a 32-bit or a 64-bit
 * process. Most methods pass the native answer back unchanged. A few add managed work:
 * GetIdentInfos turns the licence-file JSON into MyIdentInfo objects, GetIdentInfosEx indexes
 * those objects by lock number, GetSsLocalLocksNoAndSnsDict parses a key=value list, and PK/UnPK
 * add or remove a Base64 layer around the native coding. The doc comments require SetLockNames and
 * SetLockIds to be called before the checks and logins. The class has no fields of its own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace RaldaZa.QD2013.Lock
{
    /// <summary>
    /// 计价软件加密锁接口
    /// </summary>
    public class JjLock
    {

        #region Json仿制序列化与反序列化

        /// <summary>
        /// Json序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jsonObject"></param>
        /// <returns></returns>
        static string DataContractJsonSerialize<T>(T jsonObject)
        {
            // The serializer needs a stream to write into, and a MemoryStream gives one. ToArray
            // copies the whole buffer whatever the stream position is after WriteObject, so no
            // rewind is needed before the bytes are read.
            using (var ms = new MemoryStream())
            {
                var serial = new DataContractJsonSerializer(typeof(T));
                serial.WriteObject(ms, jsonObject);
                var data = ms.ToArray();
                // DataContractJsonSerializer writes UTF-8 to a stream by default, so the bytes are
                // decoded back as UTF-8 to form the returned JSON text.
                return Encoding.UTF8.GetString(data);
            }
        }

        /// <summary>
        /// Json反序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        static T DataContractJsonDeserialize<T>(string json)
        {
            // Encoding.Unicode turns the text into UTF-16 little-endian bytes with no byte-order
            // mark. The serializer's JSON reader has to recognise that encoding from the bytes
            // themselves.
            using (var ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
            {
                ms.Seek(0, SeekOrigin.Begin);
                var serial = new DataContractJsonSerializer(typeof(T));
                // ReadObject returns object. Malformed JSON raises a SerializationException, and a
                // root that does not produce a T makes the cast throw InvalidCastException.
                return (T)(serial.ReadObject(ms));
            }
        }

        #endregion

        /// <summary>
        /// IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one. The value is fixed for the
        /// life of the process, so every wrapper below always picks the same native side.
        /// </summary>
        static bool Is64BitProcess => (IntPtr.Size == 8);

        /// <summary>
        /// 判断是否存在计价软件加密狗
        /// </summary>
        /// <returns></returns>
        public static bool CheckDogExist()
        {
            bool isok;
            // Every dispatch method below has this shape. A 64-bit process goes to JjLock64 and
            // any other process to JjLock32, and the native answer is returned untouched.
            if (Is64BitProcess)
            {
                isok = JjLock64.CheckDogExist();
            }
            else
            {
                isok = JjLock32.CheckDogExist();
            }
            return isok;
        }

        /// <summary>
        /// 判断是否打开特定名称的锁
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool ExistName(string name)
        {
            bool isok;
            if (Is64BitProcess)
            {
                isok = JjLock64.ExistName(name);
            }
            else
            {
                isok = JjLock32.ExistName(name);
            }
            return isok;
        }

        /// <summary>
        /// 判断打开的锁里是否包含指定的加密编号
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public static bool ExistId(string mid)
        {
            bool isok;
            if (Is64BitProcess)
            {
                isok = JjLock64.ExistId(mid);
            }
            else
            {
                isok = JjLock32.ExistId(mid);
            }
            return isok;
        }

        /// <summary>
        /// 必须优先调用，里面也可以带锁号
        /// </summary>
        /// <param name="aNames">加密锁名称，多个名称通过分割符','或';'隔开</param>
        /// <returns></returns>
        public static bool SetLockNames(string aNames)
        {
            // The list is passed as one string. Splitting it on ',' or ';' is left to the native
            // call, not done here.
            bool isok;
            if (Is64BitProcess)
            {
                isok = JjLock64.SetLockNames(aNames);
            }
            else
            {
                isok = JjLock32.SetLockNames(aNames);
            }
            return isok;
        }

        /// <summary>
        /// 必须优先调用
        /// </summary>
        /// <param name="aIds">加密锁编号，多个编号通过分割符','或';'隔开</param>
        /// <returns></returns>
        public static bool SetLockIds(string aIds)
        {
            // As with SetLockNames, the separated list of ids reaches the native side as a single
            // unparsed string.
            bool isok;
            if (Is64BitProcess)
            {
                isok = JjLock64.SetLockIds(aIds);
            }
            else
            {
                isok = JjLock32.SetLockIds(aIds);
            }
            return isok;
        }

        /// <summary>
        /// 判定别名授权设置授权文件
        /// </summary>
        /// <param name="filepath"></param>
        public static void SetAliasIDFile(string filepath)
        {
            // The native call returns nothing, so a caller cannot tell from this method whether
            // the file was accepted.
            if (Is64BitProcess)
            {
                JjLock64.SetAliasIDFile(filepath);
            }
            else
            {
                JjLock32.SetAliasIDFile(filepath);
            }
        }

        /// <summary>
        /// 加密锁用户登录
        /// </summary>
        /// <param name="filepath"></param>
        /// 学造价专用登录方式，当服务器离线时使用本地信证授权文件，然后领取账号ID授权
        /// <returns></returns>
        public static bool UserLoginByLic(string filepath)
        {
            // The file path is forwarded as given. On the 64-bit side it is marshalled as an ANSI
            // string by the JjLock64 import.
            bool isok;
            if (Is64BitProcess)
            {
                isok = JjLock64.UserLoginByLic(filepath);
            }
            else
            {
                isok = JjLock32.UserLoginByLic(filepath);
            }
            return isok;
        }

        /// <summary>
        /// 加密锁用户登录
        /// </summary>
        /// <param name="code">授权码</param>
        /// <returns></returns>
        public static bool UserLoginByCode(string code)
        {
            // The code string goes through unchanged. The bool is the native login result.
            bool isok;
            if (Is64BitProcess)
            {
                isok = JjLock64.UserLoginByCode(code);
            }
            else
            {
                isok = JjLock32.UserLoginByCode(code);
            }
            return isok;
        }

        /// <summary>
        /// 加密锁用户登录
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public static bool UserLogin(string userName,string pwd)
        {
            // The user name and password are forwarded as-is, with no trimming or empty check
            // here.
            bool isok;
            if (Is64BitProcess)
            {
                isok = JjLock64.UserLogin(userName, pwd);
            }
            else
            {
                isok = JjLock32.UserLogin(userName, pwd);
            }
            return isok;
        }

        /// <summary>
        /// 加密锁用户退出
        /// </summary>
        /// <returns></returns>
        public static bool UserLoginOut()
        {
            // Ends whatever login the native side holds. The bool is its answer.
            bool isok;
            if (Is64BitProcess)
            {
                isok = JjLock64.UserLoginOut();
            }
            else
            {
                isok = JjLock32.UserLoginOut();
            }
            return isok;
        }

        /// <summary>
        /// 授权码登录时判断当前序列号是否授权，自动实现自动续约锁工作
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool CheckCommandId(string id)
        {
            // On 64-bit this goes through DoCommand with ExistAdminLock and ends in the native
            // ExistId (#13). It therefore answers the same question as ExistId.
            bool isok;
            if (Is64BitProcess)
            {
                isok = JjLock64.CheckCommandId(id);
            }
            else
            {
                isok = JjLock32.CheckCommandId(id);
            }
            return isok;
        }

        /// <summary>
        /// 判定指定模式的是否存在或可用
        /// </summary>
        /// <param name="id">
        /// 模式列表，可能包括安全锁ID(如果使用证书登录的方式登录，其ID用类似CX-XXX-XXXX-XXXX-XXXX-XXXX-XXXX-XXXX)
        /// 或模式的加密编号(如使用普通登录的，其ID用类似AAAA-BBBB-CCC-DDDD-EEEE)
        /// 或绑定的机器码(绑定的机器码是/OpenSpace/OpenMachineCodeg终端机)</param>
        /// <returns></returns>
        public static bool CheckId(string id)
        {
            // On 64-bit this reaches the private CheckValidRegInfo import (#2) through DoCommand,
            // which callers cannot reach directly.
            bool isok;
            if (Is64BitProcess)
            {
                isok = JjLock64.CheckId(id);
            }
            else
            {
                isok = JjLock32.CheckId(id);
            }
            return isok;
        }

        /// <summary>
        /// 判定是否存在打开的模式
        /// </summary>
        /// <param name="id">
        /// 模式列表，包括安全锁ID(如果使用证书登录的方式登录，其ID用类似CX-XXX-XXXX-XXXX-XXXX-XXXX-XXXX-XXXX)
        /// 或模式的加密编号(如使用普通登录的，其ID用类似AAAA-BBBB-CCC-DDDD-EEEE)
        /// 或绑定的机器码(绑定的机器码是/OpenSpace/OpenMachineCodeg终端机)</param>
        /// 对管理员有效
        /// <returns></returns>
        public static bool CheckOpenId(string id)
        {
            // On 64-bit this reaches the private import declared as OpenId (#10) through
            // DoCommand.
            bool isok;
            if (Is64BitProcess)
            {
                isok = JjLock64.CheckOpenId(id);
            }
            else
            {
                isok = JjLock32.CheckOpenId(id);
            }
            return isok;
        }

        /// <summary>
        /// 判定是否存在软件授权安全信证
        /// </summary>
        /// <param name="aKind">软件子产品类型:15-概算,17-预算,18-竣工结算,13-审核，20-建设工程市场计价电子提交管理(云提交系统，要求终端机已经授权)，36-预算承发包中标清单审核，38-预算招标控制价文件审核，为0代表全产品,否则otherId末位数字对应产品标识</param>
        /// <returns></returns>
        public static bool CheckOIds(int aKind)
        {
            // No range check is made. Any int, including values outside the listed product codes,
            // reaches the native call.
            bool isok;
            if (Is64BitProcess)
            {
                isok = JjLock64.CheckOIds(aKind);
            }
            else
            {
                isok = JjLock32.CheckOIds(aKind);
            }
            return isok;
        }

        /// <summary>
        /// 获取当前没有打开模式的名称列表
        /// </summary>
        /// <returns>加密名称，多个名称通过分割符','或';'隔开</returns>
        public static string GetNotExistOpenNames()
        {
            // On 64-bit the text comes back through a 512-character buffer, so the returned list
            // is bounded by that size.
            string ret;
            if (Is64BitProcess)
            {
                ret = JjLock64.GetNotExistOpenNames();
            }
            else
            {
                ret = JjLock32.GetNotExistOpenNames();
            }
            return ret;
        }

        /// <summary>
        /// 获取授权用户信息
        /// </summary>
        /// <returns>
        /// 支持授权码授权、授权文件授权
        /// 授权码授权：授权文件授权：返回类似JSON的值，包括注册时授权的注册名称（UserName)，加密锁唯一编码MainID，加密锁授权状态(RegStault)等等)，
        /// 授权文件授权：返回授权文件里的所有注册信息"
        /// </returns>
        public static string GetOpenedHostInfo()
        {
            // The text is returned raw. Unlike GetIdentInfos, nothing here parses it.
            string ret;
            if (Is64BitProcess)
            {
                ret = JjLock64.GetOpenedHostInfo();
            }
            else
            {
                ret = JjLock32.GetOpenedHostInfo();
            }
            return ret;
        }

        /// <summary>
        /// 获取当前系统已经打开的模式列表
        /// </summary>
        /// <returns></returns>
        public static string GetOpenedLockIds()
        {
            string ret;
            if (Is64BitProcess)
            {
                ret = JjLock64.GetOpenedLockIds();
            }
            else
            {
                ret = JjLock32.GetOpenedLockIds();
            }
            return ret;
        }

        /// <summary>
        /// 返回当前软件的模式ID以逗号分隔
        /// </summary>
        public static string GetLockIdByCurSoft()
        {
            // On 64-bit the result is whatever the native call wrote into a 512-character buffer,
            // and "" if it wrote nothing.
            string ret;
            if (Is64BitProcess)
            {
                ret = JjLock64.GetLockIdByCurSoft();
            }
            else
            {
                ret = JjLock32.GetLockIdByCurSoft();
            }
            return ret;
        }

        /// <summary>
        /// 通过模式名称（或模式ID）列表，获取对应的模式ID列表，注意，只要返回有值就说明登录正常，否则登录失败
        /// </summary>
        /// <paramname="nameOrIds">模式名称或模式ID列表</paramname >
        /// <returns></returns>
        public static string GetLockIdByNameOrIds(string nameOrIds)
        {
            // A failed lookup raises no exception on the 64-bit side. The text simply comes back
            // empty, which per the summary means the login failed.
            string ret;
            if (Is64BitProcess)
            {
                ret = JjLock64.GetLockIdByNameOrIds(nameOrIds);
            }
            else
            {
                ret = JjLock32.GetLockIdByNameOrIds(nameOrIds);
            }
            return ret;
        }

        /// <summary>
        /// 获取加密锁端有效期内的所有服务列表[返回json格式的mapx信息，有逗号分隔]
        /// </summary>
        ///  <paramname="leve">临近2，已过期1，3-所有(等同原来的0)</paramname >
        /// <returns></returns>
        public static string GetCurSoftExpireInfo(int leve)
        {
            // leve is passed through unchanged. The values other than 1, 2 and 3 are not rejected
            // here.
            string ret;
            if (Is64BitProcess)
            {
                ret = JjLock64.GetCurSoftExpireInfo(leve);
            }
            else
            {
                ret = JjLock32.GetCurSoftExpireInfo(leve);
            }
            return ret;
        }

        /// <summary>
        /// 判断是否存在授权文件
        /// </summary>
        /// <returns></returns>
        public static bool ExistIdentInfo()
        {
            // Returns the native answer directly, with no file access of its own.
            bool ret;
            if (Is64BitProcess)
            {
                ret = JjLock64.ExistIdentInfo();
            }
            else
            {
                ret = JjLock32.ExistIdentInfo();
            }
            return ret;
        }

        /// <summary>
        /// 授权文件的授权信息
        /// </summary>
        /// <returns>有分隔符的字符串信息（^）</returns>
        public static string GetIdentInfosAsBase()
        {
            // This is the unparsed text from the wrapper's GetIdentInfos. JjLock.GetIdentInfos
            // below feeds it to the JSON deserializer.
            string ret;
            if (Is64BitProcess)
            {
                ret = JjLock64.GetIdentInfos();
            }
            else
            {
                ret = JjLock32.GetIdentInfos();
            }
            return ret;
        }

        public static string GetSsLocalLockNos()
        {
            string ret;
            if (Is64BitProcess)
            {
                // On 64-bit each of these three lock-list getters reads its answer through a
                // 512-character buffer.
                ret = JjLock64.GetSsLocalLockNos();
            }
            else
            {
                ret = JjLock32.GetSsLocalLockNos();
            }
            return ret;

        }

        public static string GetSsLocalLockSns()
        {
            string ret;
            if (Is64BitProcess)
            {
                ret = JjLock64.GetSsLocalLockSns();
            }
            else
            {
                ret = JjLock32.GetSsLocalLockSns();
            }
            return ret;
        }

        /// <summary>
        /// This combined text is what GetSsLocalLocksNoAndSnsDict splits into pairs.
        /// </summary>
        public static string GetSsLocalLockNoAndSns()
        {
            string ret;
            if (Is64BitProcess)
            {
                ret = JjLock64.GetSsLocalLockNoAndSns();
            }
            else
            {
                ret = JjLock32.GetSsLocalLockNoAndSns();
            }
            return ret;
        }

        /// <summary>
        /// 拆分字符串为Dictionary集合
        /// </summary>
        /// <param name="value">字符串</param>
        /// <param name="nameValueSeparator">名值分割符号</param>
        /// <param name="separators">字符串分割符号</param>
        /// <returns>T集合</returns>
        static IDictionary<string, string> SplitAsDictionary(string value, string nameValueSeparator = "=", params string[] separators)
        {
            // Separate from the early-exit dictionary below. Both are new, empty and owned by the
            // caller.
            IDictionary<string, string> result = new Dictionary<string, string>();
            // If the name/value separator appears nowhere, no segment could form a pair, so an
            // empty dictionary is returned without splitting.
            if (!value.Contains(nameValueSeparator))
            {
                return new Dictionary<string, string>();
            }
            // StringSplitOptions.None keeps empty segments, for example from ",,". They fail the
            // Contains test below and are skipped along with any segment that has no separator.
            foreach (var each in value.Split(separators, StringSplitOptions.None))
            {
                if (!each.Contains(nameValueSeparator))
                {
                    continue;
                }
                // Every occurrence of the separator splits the segment, so "a=1=2" gives
                // ["a","1","2"] and only a→1 is kept, while "a=" gives a→"". Example: "a=1,b=2,x"
                // yields a→1 and b→2.
                var names = each.Split(new[] { nameValueSeparator }, StringSplitOptions.None);
                // A key that appears twice makes Add throw ArgumentException. Later duplicates
                // never overwrite earlier ones.
                result.Add(names[0], names[1]);
            }
            return result;
        }

        public static IDictionary<string, string> GetSsLocalLocksNoAndSnsDict()
        {
            var mapx = GetSsLocalLockNoAndSns();
            // Only ',' separates pairs here, so a ';' stays inside a value. For example, "a=1;b=2"
            // yields the single pair a→"1;b".
            return SplitAsDictionary(mapx, "=", ",");
        }

        public static string GetSsLockKvs(string key, string valueKey)
        {
            // Both key strings are forwarded unchanged. The 64-bit side returns the text written
            // into a 512-character buffer.
            string ret;
            if (Is64BitProcess)
            {
                ret = JjLock64.GetSsLockKvs(key, valueKey);
            }
            else
            {
                ret = JjLock32.GetSsLockKvs(key, valueKey);
            }
            return ret;
        }

        
        /// <summary>
        /// 授权文件的授权解析
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<MyIdentInfo> GetIdentInfos()
        {
            var result = new List<MyIdentInfo>();
            var identkvs = GetIdentInfosAsBase();
            // Null or empty native text returns an empty list before the deserializer is reached.
            if (string.IsNullOrEmpty(identkvs)) return result;
            // The text must be a JSON array whose elements map onto MyUserIdentInfos' data
            // members.
            var kvsx = DataContractJsonDeserialize<MyUserIdentInfos[]>(identkvs);
            foreach (var item in kvsx)
            {
                // Field names change on the way out: KeySn becomes LockNo and Name becomes Mc. The
                // other fields are copied under the same names.
                result.Add(new MyIdentInfo
                {
                    CreateDt = item.CreateDt,
                    IdNumber = item.IdNumber,
                    LockNo = item.KeySn,
                    LicVer = item.LicVer,
                    Mc = item.Name,
                    UseKind = item.UseKind,
                    CustomerType = item.CustomerType
                });
            }
            return result;
        }

        /// <summary>
        /// 授权文件的授权解析
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, MyIdentInfo> GetIdentInfosEx(bool isAddOther=false)
        {
            var result = new Dictionary<string, MyIdentInfo>();
            // Each call parses the licence text afresh through GetIdentInfos. Nothing is cached
            // between calls.
            foreach (var item in GetIdentInfos())
            {
                // Entries are keyed by LockNo. Two records with the same lock number make Add
                // throw ArgumentException, and a null LockNo throws ArgumentNullException.
                result.Add(item.LockNo, item);
            }
            return result;
        }

        /// <summary>
        /// 检查授权状态
        /// </summary>
        public static void ReInit()
        {
            // The call returns nothing, so any outcome of the native check is not visible here.
            if (Is64BitProcess)
            {
                JjLock64.ReInit();
            }
            else
            {
                JjLock32.ReInit();
            }
        }

        /// <summary>
        /// 自动升级
        /// </summary>
        public static void CxUpdateIt()
        {
            // Like ReInit, this is a fire-and-forget native call with no result.
            if (Is64BitProcess)
            {
                JjLock64.CxUpdateIt();
            }
            else
            {
                JjLock32.CxUpdateIt();
            }
        }

        /// <summary>
        /// 检查是否存在单机版授权
        /// </summary>
        /// <returns></returns>
        public static bool ExistMainId()
        {
            
            int ret;
            if (Is64BitProcess)
            {
                // The native call returns an int, not a bool, and the conversion happens after the
                // branch.
                ret = JjLock64.ExistMainId();
            }
            else
            {
                ret = JjLock32.ExistMainId();
            }
            // Only a positive value counts as present, so 0 and negative values both give false.
            return (ret > 0);
        }

        /// <summary>
        /// 检查单机版授权情况
        /// </summary>
        /// <param name="mid"></param>
        /// <returns>0:授权正常 1:标识码错误（包括换盘,换机）2:授权放弃3:授权终止 </returns>
        public static uint CheckLicError(string mid)
        {
            uint ret;
            if (Is64BitProcess)
            {
                // The status code is passed up unchanged. Callers compare it against 0–3 as listed
                // in the summary.
                ret = JjLock64.CheckLicError(mid);
            }
            else
            {
                ret = JjLock32.CheckLicError(mid);
            }
            return ret;  
        }
  
        /// <summary>
        /// 检查授权密错误情况
        /// </summary>
        public static uint CheckMainIdError()
        {
            uint ret;
            if (Is64BitProcess)
            {
                // The uint code is returned as the native side gives it, with no mapping here.
                ret = JjLock64.CheckMainIdError();
            }
            else
            {
                ret = JjLock32.CheckMainIdError();
            }
            return ret;
        }

        /// <summary>
        /// 设置授权密
        /// </summary>
        /// <param name="mid"></param>
        public static void SetMainId(int mid)
        {
            if (Is64BitProcess)
            {
                // The int is forwarded unchanged. Any value, including 0 or negatives, reaches the
                // native call.
                JjLock64.SetMainId(mid);
            }
            else
            {
                JjLock32.SetMainId(mid);
            }
        }

        /// <summary>
        /// 获取授权密
        /// </summary>
        /// <returns></returns>
        public static int GetMainId()
        {
            int ret;
            if (Is64BitProcess)
            {
                // Returns the native int directly, with no conversion.
                ret = JjLock64.GetMainId();
            }
            else
            {
                ret = JjLock32.GetMainId();
            }
            return ret;
        }

        /// <summary>
        /// 造加通用base64字符串加密
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        internal static string EnBase64Str(string str)
        {
            // Null or empty input yields "" without encoding. Other text becomes UTF-16
            // little-endian bytes before Base64, so "A" becomes bytes 41 00 and then "QQA=".
            if (string.IsNullOrEmpty(str)) return "";
            return Convert.ToBase64String(Encoding.Unicode.GetBytes(str));
        }

        /// <summary>
        /// 造加通用base64字符串解密
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        internal static string DeBase64Str(string str)
        {
            if (string.IsNullOrEmpty(str)) return "";
            // This is the inverse of EnBase64Str: Base64 is decoded, then the bytes are read as
            // UTF-16. Input that is not valid Base64 makes FromBase64String throw FormatException.
            return Encoding.Unicode.GetString(Convert.FromBase64String(str));
        }

        /// <summary>
        /// 编码
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isBase64"></param>
        /// <returns></returns>
        public static string PK(string data, bool isBase64 = true)
        {
            string ret;
            if (Is64BitProcess)
            {
                ret = JjLock64.PK(data);
            }
            else
            {
                ret = JjLock32.PK(data);
            }
            // Base64 is applied after the native coding. With the default, the result equals
            // EnBase64Str of the native output, and an empty native output stays "".
            if (isBase64) ret = EnBase64Str(ret);
            return ret;
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isBase64"></param>
        /// <returns></returns>
        public static string UnPK(string data, bool isBase64 = true)
        {
            string ret;
            if (Is64BitProcess)
            {
                // Base64 is removed before the native call, which is the reverse of the order PK
                // uses. With isBase64 false, the text reaches the native call exactly as given.
                if (isBase64) data = DeBase64Str(data);
                ret = JjLock64.UnPK(data);
            }
            else
            {
                if (isBase64) data = DeBase64Str(data);
                ret = JjLock32.UnPK(data);
            }
            return ret;
        }
    }
}
