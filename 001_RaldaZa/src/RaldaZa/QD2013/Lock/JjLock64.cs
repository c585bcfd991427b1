/*
 * Declares the 64-bit native entry points of the lock library as P/Invoke imports bound by export
 * ordinal (EntryPoint "#n") rather than by name. All imports use StdCall, and every one that
 * passes strings uses ANSI marshalling. Simple checks, logins and setters are public externs that
 * JjLock calls directly. Entries that fill a caller-supplied buffer are private and sit behind
 * helpers that allocate a StringBuilder, pass its capacity as the size and return the text written
 * into it. The three id checks go through DoCommand, which picks an import by OpCode.
 */
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Lock
{
    /// <summary>
    /// 加密锁接口函数DLL(64位)，按序号导出：
    /// 1 检查加密狗是否存在
    /// 2 检查有效的注册信息
    /// 3 解密
    /// 4 加密
    /// 5 打开通用加密模块
    /// 6 设置加密锁名称
    /// 7 设置加密锁编号
    /// 8 判断是否存在加密锁授权
    /// 9 设置别名授权文件
    /// 10 打开单机版
    /// 12 判断是否打开特定名称的锁
    /// 13 判断是否打开特定编号的锁
    /// 14 授权文件登录
    /// 15 退出系统用户登录
    /// 16 当前打开的模式的相关内容
    /// 17 取得当前没有打开模式的名称列表
    /// 18 获取当前打开模式的列表
    /// 19 获取加密锁端有效期内的服务列表
    /// 21 授权码登录
    /// 22 用户名登录
    /// 23 获取当前软件的模式ID
    /// 24 通过模式名称或模式ID列表获取对应的模式ID列表
    /// 25 查询授权文件是否存在正版授权
    /// 26 返回授权文件的授权信息
    /// 27-30 本地锁号、序列号及键值信息
    /// 31 检查授权信息
    /// 32 自动升级
    /// 34-38 单机版授权
    /// </summary>
    public partial class JjLock64
    {
        /// <summary>
        /// 判断是否存在计价软件加密狗
        /// </summary>
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#1", CallingConvention = CallingConvention.StdCall)]
        public static extern bool CheckDogExist();

        /// <summary>
        /// 判断特定的加密锁是否存在
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#2", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool CheckValidRegInfo(string mid);


        /// <summary>
        /// #3 解密操作
        /// </summary>
        /// <param name="data"></param>
        /// <param name="destStr"></param>
        /// <param name="destSize"></param>
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#3", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoUnPK(string data, StringBuilder destStr, int destSize);

        /// <summary>
        /// #4 加密操作
        /// </summary>
        /// <param name="data"></param>
        /// <param name="destStr"></param>
        /// <param name="destSize"></param>
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#4", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoPk(string data, StringBuilder destStr, int destSize);

        /// <summary>
        /// #10 打开单机版
        /// </summary>
        /// <param name="mid">加密锁ID[软件类型,身份证号，模块类型]</param>
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#10", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool OpenId(string mid);

        /// <summary>
        /// #12 判断是否打开特定名称的锁
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#12", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ExistName(string name);

        /// <summary>
        /// 判断是否打开特定编号的锁
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#13", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ExistId(string mid);

        /// <summary>
        /// #5 打开通用加密模块
        /// </summary>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#5", CallingConvention = CallingConvention.StdCall)]
        static extern void OpenCommonMod();

        /// <summary>
        /// 必须优先调用，里面也可以带锁号
        /// </summary>
        /// <param name="aNames">加密锁名称，多个名称通过分割符','或';'隔开</param>
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#6", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetLockNames(string aNames);


        /// <summary>
        /// 必须优先调用。加密锁登录序列号
        /// </summary>
        /// <param name="aIds">加密锁编号，多个编号通过分割符','或';'隔开</param>
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#7", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetLockIds(string aIds);

        /// <summary>
        /// 判断是否存在加密锁授权信息 
        ///1-概算,5-预算,6-竣工结算,13-审核
        /// #8 存在加密锁授权
        /// </summary>
        /// <param name="aKind">软件子产品类型:1-概算,5-预算,6-竣工结算,13-审核</param>
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#8", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool CheckOpenIds(int aKind);

        /// <summary>
        /// Buffer-filling imports take a StringBuilder the native side writes into and destSize,
        /// the builder's capacity. Under CharSet.Ansi the text crosses as ANSI and is widened back
        /// into the builder.
        /// </summary>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#17", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetNotExistOpenNames(StringBuilder destStr,int destSize);

        /// <summary>
        /// Ordinals are not declared in numeric order. This one (#16) returns the opened host
        /// information that GetOpenedHostInfo reads.
        /// </summary>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#16", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetOpenedHostInfo(StringBuilder destStr, int destSize);

        /// <summary>
        /// #18 is read by GetOpenedLockIds through a 512-character buffer.
        /// </summary>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#18", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetOpenedLockIds(StringBuilder destStr, int destSize);

        /// <summary>
        /// #23
        /// </summary>
        /// <param name="destStr"></param>
        /// <param name="destSize"></param>
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#23", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetLockIdByCurSoft(StringBuilder destStr, int destSize);

        /// <summary>
        /// 通过已经打开的模式名称列表，获取对应的模式列表
        /// </summary>
        /// <param name="nameOrIds">模式名称或模式ID列表</param>
        /// <param name="destStr"></param>
        /// <param name="destSize"></param>
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#24", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetLockIdByNameOrIds(string nameOrIds,StringBuilder destStr, int destSize);

        /// <summary>
        /// 获取加密锁端有效期内的所有服务列表[返回json格式的mapx信息，有逗号分隔]
        /// </summary>
        ///  <param name="leve">临近2，已过期1，3-所有(等同原来的0)</param>
        /// <param name="destStr"></param>
        /// <param name="destSize"></param>
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#19", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetCurSoftExpireInfo(int leve,StringBuilder destStr, int destSize);

        /// <summary>
        /// 设置别名授权文件
        /// </summary>
        /// <param name="filepath"></param>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#9", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void SetAliasIDFile(string filepath);

        /// <summary>
        /// 加密锁用户登录
        /// </summary>
        /// <param name="filepath"></param>
        /// 学造价专用登录方式，当服务器离线时使用本地信证授权文件，然后领取账号ID授权
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#14", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UserLoginByLic(string filepath);

        /// <summary>
        /// 加密锁用户登录# 授权码登录
        /// </summary>
        /// <param name="code"></param>
        /// 没有使用加密锁的学校用户，自主注册后可以实现自主登录
        /// <returns></returns>
       [DllImport("Jj16Lock64.dll", EntryPoint = "#21", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UserLoginByCode(string code);

        /// <summary>
        /// 加密锁用户登录#机器登录
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="pwd"></param>
        /// 没有使用加密锁方式登录
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#22", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UserLogin(string userName, string pwd);

        /// <summary>
        /// #15
        /// </summary>
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#15", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UserLoginOut();

        /// <summary>
        /// 授权文件里面是否存在正版的授权
        /// </summary>
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#25", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ExistIdentInfo();

        /// <summary>
        /// 授权文件里的正版授权信息
        /// </summary>
        /// <param name="destStr"></param>
        /// <param name="destSize"></param>
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetIdentInfos(StringBuilder destStr, int destSize);

        /// <summary>
        /// 编号是老的概念，指的是加密锁对应的模式，比如CX-XXXX-XXXST-A
        /// </summary>
        /// <param name="destStr"></param>
        /// <param name="destSize"></param>
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#27", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetSsLocalLockNos(StringBuilder destStr, int destSize);

        /// <summary>
        /// 序列号指的是用户下载的时候单位后面的SNNNNN 
        /// </summary>
        /// <param name="destStr"></param>
        /// <param name="destSize"></param>
        /// <returns></returns>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#28", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetSsLocalLockSns(StringBuilder destStr, int destSize);

        /// <summary>
        /// #29 produces the combined text that JjLock.GetSsLocalLocksNoAndSnsDict splits into
        /// '='-separated pairs on ','.
        /// </summary>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#29", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetSsLocalLockNoAndSns(StringBuilder destStr, int destSize);

        /// <summary>
        /// #30 takes two input strings ahead of the output buffer. They are forwarded unchanged by
        /// GetSsLockKvs.
        /// </summary>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#30", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetSsLockKvs(string key,string valueKey, StringBuilder destStr, int destSize);

        /// <summary>
        /// 检查授权信息
        /// </summary>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#31", CallingConvention = CallingConvention.StdCall)]
        public static extern void ReInit();

        /// <summary>
        /// 自动升级版本
        /// </summary>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#32", CallingConvention = CallingConvention.StdCall)]
        public static extern void CxUpdateIt();

        /// <summary>
        /// #34 returns an int rather than a bool. JjLock.ExistMainId treats only values above zero
        /// as true.
        /// </summary>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#34", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int ExistMainId();

        /// <summary>
        /// #35 returns a uint status code. JjLock passes it up without mapping.
        /// </summary>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#35", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern uint CheckLicError(string mid);

        /// <summary>
        /// #36 takes no input and returns a uint status code as-is.
        /// </summary>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#36", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern uint CheckMainIdError();

        /// <summary>
        /// #37 takes the int value set by JjLock.SetMainId. #38 below returns an int read back by
        /// GetMainId.
        /// </summary>
        [DllImport("Jj16Lock64.dll", EntryPoint = "#37", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void SetMainId(int mid);

        [DllImport("Jj16Lock64.dll", EntryPoint = "#38", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetMainId();

        /// <summary>
        /// Runs one id check of the lock library; every check answers false unless the library
        /// confirms it.
        /// </summary>
        static bool DoCommand(string id, OpCode opCode)
        {
            // Each listed OpCode returns the native answer directly. Any other value falls out of
            // the switch and yields false.
            switch (opCode)
            {
                // ExistAdminLock maps to ExistId (#13), the same import JjLock.ExistId uses.
                case OpCode.ExistAdminLock:
                    return ExistId(id);
                // IsNormalUse maps to the private CheckValidRegInfo (#2).
                case OpCode.IsNormalUse:
                    return CheckValidRegInfo(id);
                // DoCheckOpenId maps to the private import declared as OpenId (#10).
                case OpCode.DoCheckOpenId:
                    return OpenId(id);
            }
            return false;
        }

        #region   My Method
        /// <summary>
        /// 授权锁通用(1-概算,5-预算,6-竣工,13-审核)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckCommandId(string id)
        {
            // Gives the same result as calling ExistId(id) directly, only routed through
            // DoCommand.
            return DoCommand(id, OpCode.ExistAdminLock);
        }

        /// <summary>
        /// 判断是否安全存在指向编号的授权文件
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckId(string id)
        {
            // This is the only public path to CheckValidRegInfo, which is declared private.
            return DoCommand(id, OpCode.IsNormalUse);
        }

        /// <summary>
        /// 判断是否安全存在指向编号的授权文件
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckOpenId(string id)
        {
            // This is the only public path to the private OpenId (#10) import.
            return DoCommand(id, OpCode.DoCheckOpenId);
        }
        /// <summary>
        /// 判断是否已经存在单机版授权
        /// </summary>
        /// <param name="aKind"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckOIds(int aKind)
        {
            // A public wrapper over the private #8 import. aKind is passed unchanged.
            return CheckOpenIds(aKind);
        }

        /// <summary>
        /// 取得当前没有打开模式的名称列表
        /// </summary>
        /// <returns>加密锁名称，多个名称通过分割符','或';'隔开</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetNotExistOpenNames()
        {
            // The capacity of 512 is passed as destSize, telling the native code how large the
            // buffer is. The text up to the first terminator comes back through ToString.
            StringBuilder ret = new StringBuilder(512);
            DoGetNotExistOpenNames(ret, ret.Capacity);
            // If the native call wrote nothing, ToString returns "".
            return ret.ToString();
        }

        /// <summary>
        /// 当前打开的模式的相关内容
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetOpenedHostInfo()
        {
            // The same 512-character buffer pattern is used here. The text is returned raw for the
            // caller to read.
            StringBuilder ret = new StringBuilder(512);
            DoGetOpenedHostInfo(ret, ret.Capacity);
            return ret.ToString();
        }

        /// <summary>
        /// 获取当前打开的模式的列表
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetOpenedLockIds()
        {
            // The list of opened modes comes back as text in a 512-character buffer.
            StringBuilder ret = new StringBuilder(512);
            DoGetOpenedLockIds(ret, ret.Capacity);
            return ret.ToString();
        }

        /// <summary>
        /// 获取当前打开模式ID
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLockIdByCurSoft()
        {
            // As with the other helpers, an empty result is the only sign that nothing was
            // written.
            StringBuilder ret = new StringBuilder(512);
            DoGetLockIdByCurSoft(ret, ret.Capacity);
            return ret.ToString();
        }

        /// <summary>
        /// 通过已经打开的模式名称列表，获取对应的模式列表
        /// </summary>
        /// <param name="nameOrIds">模式名称或模式ID列表</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLockIdByNameOrIds(string nameOrIds)
        {
            // The input list is forwarded unchanged before the buffer arguments.
            StringBuilder ret = new StringBuilder(512);
            DoGetLockIdByNameOrIds(nameOrIds, ret, ret.Capacity);
            return ret.ToString();
        }

        /// <summary>
        /// 获取加密锁端有效期内的所有服务列表[返回json格式的mapx信息，有逗号分隔]
        /// </summary>
        /// <param name="leve">临近2，已过期1，3-所有(等同原来的0)</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCurSoftExpireInfo(int leve)
        {
            // leve is forwarded as the first native argument, ahead of the buffer.
            StringBuilder ret = new StringBuilder(512);
            DoGetCurSoftExpireInfo(leve, ret, ret.Capacity);
            return ret.ToString();
        }

        /// <summary>
        /// 授权文件的授权信息
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetIdentInfos()
        {
            // This 512-character buffer bounds the JSON text that JjLock.GetIdentInfos can receive
            // on the 64-bit side.
            StringBuilder ret = new StringBuilder(512);
            DoGetIdentInfos(ret, ret.Capacity);
            return ret.ToString();
        }

        /// <summary>
        /// As on the other wrappers, NoInlining stops the JIT from folding this method into its
        /// caller, so the method stays a separate call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSsLocalLockNos()
        {
            StringBuilder ret = new StringBuilder(512);
            DoGetSsLocalLockNos(ret, ret.Capacity);
            return ret.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSsLocalLockSns()
        {
            // The serial-number list uses the same 512-character buffer as the lock-number list
            // above.
            StringBuilder ret = new StringBuilder(512);
            DoGetSsLocalLockSns(ret, ret.Capacity);
            return ret.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSsLocalLockNoAndSns()
        {
            // This text is what the dictionary helper in JjLock splits on ',' and '='.
            StringBuilder ret = new StringBuilder(512);
            DoGetSsLocalLockNoAndSns(ret, ret.Capacity);
            return ret.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSsLockKvs(string key,string valueKey)
        {
            // Both keys go to the native call together with the buffer and its capacity.
            StringBuilder ret = new StringBuilder(512);
            DoGetSsLockKvs(key,valueKey,ret, ret.Capacity);
            return ret.ToString();
        }

        /// <summary>
        /// 编码文件
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string PK(string data)
        {
            // PK and UnPK use a 65536-character buffer instead of 512, so their output can be much
            // longer than the query results.
            StringBuilder ret = new StringBuilder(65536);
            var re = DoPk(data, ret, ret.Capacity);
            return ret.ToString();
        }

        /// <summary>
        /// 解密方式
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UnPK(string data)
        {
            StringBuilder ret = new StringBuilder(65536);
            // Decoding also uses the 65536-character buffer. The returned text is whatever the
            // native call wrote.
            DoUnPK(data, ret, ret.Capacity);
            return ret.ToString();
        }
        #endregion
    }
}
