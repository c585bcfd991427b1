/*
 * Binds the native Jj16Lock.dll by export ordinal and wraps it in static methods. Boolean checks
 * and setters are exposed directly or routed through DoCommand. Text queries are wrapped so that
 * each call allocates a fixed-size StringBuilder, passes it with its capacity to the native
 * function, and returns what was written. Every import uses stdcall, and the ones that declare a
 * CharSet use ANSI marshaling, so strings cross the boundary as narrow, null-terminated copies.
 * The class has no fields, so any state one call leaves for a later one is kept by the native
 * library.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;


namespace RaldaZa.QD2013.Lock
{
    public class JjLock32
    {
        /// <summary>
        /// EntryPoint "#1" binds by export ordinal, not by name, so the C# method name can change
        /// freely but the number must match the DLL's export table. The ordinals are not in
        /// declaration order (for example #5 comes after #13, and #17 before #16), so check each
        /// number when adding or moving a declaration. A bool return is marshaled by default as a
        /// 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("Jj16Lock.dll", EntryPoint = "#1", CallingConvention = CallingConvention.StdCall)]
        public static extern bool CheckDogExist();

        /// <summary>
        /// Private and reached only through CheckId via DoCommand. With CharSet.Ansi, mid is
        /// converted to a null-terminated ANSI copy for the call, and a null string arrives as a
        /// null pointer.
        /// </summary>
        [DllImport("Jj16Lock.dll", EntryPoint = "#2", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool CheckValidRegInfo(string mid);

        /// <summary>
        /// The buffer imports share one contract: destStr is a buffer the caller allocates and
        /// destSize is its capacity. The wrappers take destSize from StringBuilder.Capacity, so the
        /// number passed always matches the buffer actually allocated.
        /// </summary>
        [DllImport("Jj16Lock.dll", EntryPoint = "#3", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoUnPK(string data, StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#4", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoPk(string data, StringBuilder destStr, int destSize);

        /// <summary>
        /// Private and reached through CheckOpenId via DoCommand.
        /// </summary>
        [DllImport("Jj16Lock.dll", EntryPoint = "#10", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool OpenId(string mid);

        [DllImport("Jj16Lock.dll", EntryPoint = "#12", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ExistName(string name);

        /// <summary>
        /// Public, and also used by CheckCommandId through the ExistAdminLock case of DoCommand.
        /// </summary>
        [DllImport("Jj16Lock.dll", EntryPoint = "#13", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ExistId(string mid);

        [DllImport("Jj16Lock.dll", EntryPoint = "#5", CallingConvention = CallingConvention.StdCall)]
        static extern void OpenCommonMod();

        [DllImport("Jj16Lock.dll", EntryPoint = "#6", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetLockNames(string aNames);

        [DllImport("Jj16Lock.dll", EntryPoint = "#7", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetLockIds(string aIds);

        /// <summary>
        /// Private; exposed through CheckOIds, which passes aKind through unchanged.
        /// </summary>
        [DllImport("Jj16Lock.dll", EntryPoint = "#8", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool CheckOpenIds(int aKind);

        /// <summary>
        /// This import and the ones that follow without a public counterpart are reached through
        /// the same-named wrapper without the Do prefix further down.
        /// </summary>
        [DllImport("Jj16Lock.dll", EntryPoint = "#17", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetNotExistOpenNames(StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#16", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetOpenedHostInfo(StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#18", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetOpenedLockIds(StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#23", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetLockIdByCurSoft(StringBuilder destStr, int destSize);

        /// <summary>
        /// The only text query that also takes an input string; nameOrIds is sent as ANSI next to
        /// the output buffer.
        /// </summary>
        [DllImport("Jj16Lock.dll", EntryPoint = "#24", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetLockIdByNameOrIds(string nameOrIds, StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#19", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetCurSoftExpireInfo(int leve, StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#9", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void SetAliasIDFile(string filepath);

        /// <summary>
        /// Ordinals #14, #21 and #22 take credentials in different forms (a file path, a code, or a
        /// user name and password). #15 takes no arguments.
        /// </summary>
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

        /// <summary>
        /// ExistIdentInfo (#25) returns only a flag, while this export fills a buffer;
        /// GetIdentInfos wraps it.
        /// </summary>
        [DllImport("Jj16Lock.dll", EntryPoint = "#26", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetIdentInfos(StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#27", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetSsLocalLockNos(StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#28", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetSsLocalLockSns(StringBuilder destStr, int destSize);

        [DllImport("Jj16Lock.dll", EntryPoint = "#29", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool DoGetSsLocalLockNoAndSns(StringBuilder destStr, int destSize);

        /// <summary>
        /// Takes two input strings before the output buffer; GetSsLockKvs forwards key and valueKey
        /// in that order.
        /// </summary>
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
        /// Reads the same kind of int value that SetMainId (#37) accepts.
        /// </summary>
        [DllImport("Jj16Lock.dll", EntryPoint = "#38", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetMainId();
    
        /// <summary>
        /// Runs one id check of the lock library; every check answers false unless the library
        /// confirms it.
        /// </summary>
        static bool DoCommand(string id, OpCode opCode)
        {
            // Maps each OpCode to one import: ExistAdminLock to ExistId (#13), IsNormalUse to
            // CheckValidRegInfo (#2), and DoCheckOpenId to OpenId (#10). The id is forwarded
            // unchanged.
            switch (opCode)
            {
                case OpCode.ExistAdminLock:
                    return ExistId(id);
                case OpCode.IsNormalUse:
                    return CheckValidRegInfo(id);
                case OpCode.DoCheckOpenId:
                    return OpenId(id);
            }
            // Any OpCode without a case here falls through to false, so a new enum member needs a
            // case before any check can pass.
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
            // Despite the summary listing numbered kinds, the method passes id straight to ExistId
            // (#13) through DoCommand and does not inspect it.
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
            // Goes to CheckValidRegInfo (#2).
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
            // Goes to OpenId (#10), not to #2 like CheckId, even though both summaries are worded
            // the same.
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
            // Public pass-through to the private #8 import. JjLock.CheckOIds routes here in 32-bit
            // processes.
            return CheckOpenIds(aKind);
        }

        /// <summary>
        /// 取得当前没有打开模式的名称列表
        /// </summary>
        /// <returns>加密锁名称，多个名称通过分割符','或';'隔开</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetNotExistOpenNames()
        {
            // A StringBuilder created with 512 has a Capacity of 512, and that value is passed as
            // destSize. The same allocate, call, ToString pattern with the same size repeats in
            // every text query below. The boolean from the native call is not part of the returned
            // value.
            StringBuilder ret = new StringBuilder(512);
            DoGetNotExistOpenNames(ret, ret.Capacity);
            return ret.ToString();
        }

        /// <summary>
        /// 当前打开的模式的相关内容
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetOpenedHostInfo()
        {
            // Same 512-size pattern through ordinal #16.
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
            // Same 512-size pattern through ordinal #18.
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
            // Same 512-size pattern through ordinal #23; it takes no input, so the result depends
            // only on state held by the library.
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
            StringBuilder ret = new StringBuilder(512);
            // nameOrIds goes in as an ANSI string and the result comes back in the 512-size
            // buffer.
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
            StringBuilder ret = new StringBuilder(512);
            // leve is forwarded as-is; the values in the summary are not checked here, so any int
            // reaches the library.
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
            // Same 512-size pattern through ordinal #26.
            StringBuilder ret = new StringBuilder(512);
            DoGetIdentInfos(ret, ret.Capacity);
            return ret.ToString();
        }

        /// <summary>
        /// Wraps #27; #28 and #29 below follow the same 512-size pattern.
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
            StringBuilder ret = new StringBuilder(512);
            DoGetSsLocalLockSns(ret, ret.Capacity);
            return ret.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSsLocalLockNoAndSns()
        {
            StringBuilder ret = new StringBuilder(512);
            DoGetSsLocalLockNoAndSns(ret, ret.Capacity);
            return ret.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSsLockKvs(string key,string valueKey)
        {
            // Wraps #30, forwarding both keys before the 512-size buffer.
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
            // Allocates 65536 instead of the 512 used by the queries, so the native side is told
            // it may write up to that size. The returned text is the buffer's contents and does
            // not depend on the boolean stored in re.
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
            // The counterpart of PK through ordinal #3, with the same 65536 size and the same
            // return of the buffer's contents.
            StringBuilder ret = new StringBuilder(65536);
            DoUnPK(data, ret, ret.Capacity);
            return ret.ToString();
        }
        #endregion
    }
}
