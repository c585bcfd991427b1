using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;


namespace RaldaZa.QD2013.Lock
{
    /// <summary>
    /// Thin Platform Invoke layer over Jj16Lock.dll. Each call goes straight to native code, and a
    /// missing DLL only surfaces as DllNotFoundException on first use.
    /// </summary>
    public class JjLock32
    {
        /// <summary>
        /// Entry points are bound by export ordinal, not by name. The C# method names can be
        /// changed freely, but each ordinal must match the DLL's export table. A bool return
        /// marshals as a 4-byte Win32 BOOL by default.
        /// </summary>
        [DllImport("Jj16Lock.dll", EntryPoint = "#1", CallingConvention = CallingConvention.StdCall)]
        public static extern bool CheckDogExist();

        /// <summary>
        /// Strings cross as ANSI in the system code page, so characters outside that code page do
        /// not survive the call. Private externs like this one are reachable only from inside this
        /// class.
        /// </summary>
        [DllImport("Jj16Lock.dll", EntryPoint = "#2", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool CheckValidRegInfo(string mid);

        /// <summary>
        /// The caller allocates the StringBuilder. destSize tells the native side how large that
        /// buffer is, so it must not exceed the builder's capacity. A smaller buffer can leave the
        /// result cut short.
        /// </summary>
        [DllImport("Jj16Lock.dll", EntryPoint = "#3", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoUnPK(string data, StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#4", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoPk(string data, StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#10", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool OpenId(string mid);

        [DllImport("Jj16Lock.dll", EntryPoint = "#12", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ExistName(string name);

        [DllImport("Jj16Lock.dll", EntryPoint = "#13", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ExistId(string mid);

        /// <summary>
        /// This takes no string arguments, so it needs no CharSet.
        /// </summary>
        [DllImport("Jj16Lock.dll", EntryPoint = "#5", CallingConvention = CallingConvention.StdCall)]
        static extern void OpenCommonMod();

        [DllImport("Jj16Lock.dll", EntryPoint = "#6", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetLockNames(string aNames);

        [DllImport("Jj16Lock.dll", EntryPoint = "#7", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetLockIds(string aIds);

        [DllImport("Jj16Lock.dll", EntryPoint = "#8", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool CheckOpenIds(int aKind);

        [DllImport("Jj16Lock.dll", EntryPoint = "#17", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetNotExistOpenNames(StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#16", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetOpenedHostInfo(StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#18", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetOpenedLockIds(StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#23", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetLockIdByCurSoft(StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#24", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetLockIdByNameOrIds(string nameOrIds, StringBuilder destStr, int destSize);

        /// <summary>
        /// leve is passed through without checks, so its valid range is decided on the native side.
        /// </summary>
        [DllImport("Jj16Lock.dll", EntryPoint = "#19", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetCurSoftExpireInfo(int leve, StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#9", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void SetAliasIDFile(string filepath);

        [DllImport("Jj16Lock.dll", EntryPoint = "#14", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UserLoginByLic(string filepath);

        [DllImport("Jj16Lock.dll", EntryPoint = "#21", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UserLoginByCode(string code);

        [DllImport("Jj16Lock.dll", EntryPoint = "#22", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UserLogin(string userName, string pwd);

        [DllImport("Jj16Lock.dll", EntryPoint = "#15", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UserLoginOut();

        [DllImport("Jj16Lock.dll", EntryPoint = "#25", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ExistIdentInfo();

        [DllImport("Jj16Lock.dll", EntryPoint = "#26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetIdentInfos(StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#27", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetSsLocalLockNos(StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#28", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetSsLocalLockSns(StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#29", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetSsLocalLockNoAndSns(StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#30", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetSsLockKvs(string key, string valueKey, StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#31", CallingConvention = CallingConvention.StdCall)]
        public static extern void ReInit();

        [DllImport("Jj16Lock.dll", EntryPoint = "#32", CallingConvention = CallingConvention.StdCall)]
        public static extern void CxUpdateIt();


        /*获取主软件锁编号*/
        [DllImport("Jj16Lock.dll", EntryPoint = "#34", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int ExistMainId();


        /*加密锁授权出错*/
        [DllImport("Jj16Lock.dll", EntryPoint = "#35", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern uint CheckLicError(string mid);

        /*主锁编号出错*/
        [DllImport("Jj16Lock.dll", EntryPoint = "#36", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern uint CheckMainIdError();

        /*设置主锁编号*/
        [DllImport("Jj16Lock.dll", EntryPoint = "#37", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void SetMainId(int mid);

        /// <summary>
        /// Pairs with SetMainId above, which takes the id in the same int form.
        /// </summary>
        [DllImport("Jj16Lock.dll", EntryPoint = "#38", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetMainId();

        /// <summary>
        /// 按操作码调用加密锁的检查函数；加密锁不在或没有授权时返回 false
        /// </summary>
        static bool DoCommand(string id, OpCode code)
        {
            switch (code)
            {
                case OpCode.ExistAdminLock:
                    return CheckValidRegInfo(id);
                case OpCode.IsNormalUse:
                    return ExistId(id);
                case OpCode.DoCheckOpenId:
                    return OpenId(id);
                default:
                    return false;
            }
        }

        public static bool CheckCommandId(string id)
        {
            return DoCommand(id, OpCode.ExistAdminLock);
        }

        public static bool CheckId(string id)
        {
            return DoCommand(id, OpCode.IsNormalUse);
        }

        public static bool CheckOpenId(string id)
        {
            return DoCommand(id, OpCode.DoCheckOpenId);
        }

        public static bool CheckOIds(int aKind)
        {
            return CheckOpenIds(aKind);
        }

        /// <summary>
        /// 调用以 StringBuilder 返回文本的函数（缓冲 size 个字符）
        /// </summary>
        static string ReadText(System.Func<StringBuilder, int, bool> call, int size = 512)
        {
            StringBuilder ret = new StringBuilder(size);
            call(ret, ret.Capacity);
            return ret.ToString();
        }

        public static string GetNotExistOpenNames() { return ReadText(DoGetNotExistOpenNames); }

        public static string GetOpenedHostInfo() { return ReadText(DoGetOpenedHostInfo); }

        public static string GetOpenedLockIds() { return ReadText(DoGetOpenedLockIds); }

        public static string GetLockIdByCurSoft() { return ReadText(DoGetLockIdByCurSoft); }

        public static string GetLockIdByNameOrIds(string nameOrIds) { return ReadText((s, n) => DoGetLockIdByNameOrIds(nameOrIds, s, n)); }

        public static string GetCurSoftExpireInfo(int leve) { return ReadText((s, n) => DoGetCurSoftExpireInfo(leve, s, n)); }

        public static string GetIdentInfos() { return ReadText(DoGetIdentInfos); }

        public static string GetSsLocalLockNos() { return ReadText(DoGetSsLocalLockNos); }

        public static string GetSsLocalLockSns() { return ReadText(DoGetSsLocalLockSns); }

        public static string GetSsLocalLockNoAndSns() { return ReadText(DoGetSsLocalLockNoAndSns); }

        public static string GetSsLockKvs(string key, string valueKey) { return ReadText((s, n) => DoGetSsLockKvs(key, valueKey, s, n)); }

        /// <summary>
        /// 编码
        /// </summary>
        public static string PK(string data) { return ReadText((s, n) => DoPk(data, s, n), 65536); }

        /// <summary>
        /// 解码
        /// </summary>
        public static string UnPK(string data) { return ReadText((s, n) => DoUnPK(data, s, n), 65536); }
    }
}
