/*
 * Talks to a separate prompt-center program through its window. A top-level window of the standard
 * dialog class "#32770" titled "QDPromptCenter" marks it as running. Commands reach it as XML text
 * sent in a WM_COPYDATA message. Stop sends an ExitCmd document, Launch calls Stop and then
 * LaunchIfNotStart, and Start calls LaunchIfNotStart with the settings file under the startup
 * folder. Each send looks the window up again by class and title instead of keeping a handle.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace RaldaZa.QD2013
{
    public class MsgCenter
    {
        /// <summary>
        /// Sequential layout with the Ansi charset mirrors the native COPYDATASTRUCT, and lpData is
        /// marshalled as a null-terminated ANSI string that lives only for the duration of the
        /// call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;

            /// <summary>
            /// Size of the data at lpData, as set in SendMessageCore.
            /// </summary>
            public int cbData;

            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        /// <summary>
        /// Takes the struct by ref, so the marshaller passes its address as lParam, which is the
        /// form WM_COPYDATA expects.
        /// </summary>
        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref MsgCenter.COPYDATASTRUCT lParam);

        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// 启动消息中心服务
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void Start()
        {
            try
            {
                // Any failure is written to the error log rather than thrown, so startup
                // continues even if the helper cannot be reached.
                MsgCenter.LaunchIfNotStart(string.Format("{0}config\\PromptSettings.xml", MsgCenter.
                    GetInstallLocation()), null, null);
            }
            catch (Exception ex)
            {
                RaldaZa.QD2013.Main.ClientExceptionHandle.WriteErrorLog(ex, null);
            }
        }

        /// <summary>
        /// 停止消息中心服务
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void Stop()
        {
            // The exit command is sent only when the window is found; otherwise Stop does nothing.
            if (MsgCenter.IsStart())
            {
                // Builds the command text <LaunchContent><ExitCmd /></LaunchContent>.
                XmlDocument xmlDocument = new XmlDocument();
                XmlElement xmlElement = xmlDocument.CreateElement("LaunchContent");
                xmlDocument.AppendChild(xmlElement);
                XmlElement xmlElement2 = xmlDocument.CreateElement("ExitCmd");
                xmlElement.AppendChild(xmlElement2);
                MsgCenter.SendMessage(xmlDocument.OuterXml);
            }
        }

        /// <summary>
        /// 重启消息中心服务
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void Launch()
        {
            string installLocation = MsgCenter.GetInstallLocation();
            string path = string.Format("{0}config\\PromptSettings.xml", installLocation);
            // Stop runs first, so a running instance is asked to exit before the launch check
            // runs.
            MsgCenter.Stop();

            MsgCenter.LaunchIfNotStart(path, null, null);
        }

        /// <summary>
        /// 当消息中心未启动时，启动消息中心服务
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void LaunchIfNotStart(string path = null, int? pullInterval = new int?(), int? showInterval = new int?())
        {
            if (!MsgCenter.IsStart())
            {
            }
        }

        /// <summary>
        /// 判断消息中心是否已经启动
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static bool IsStart()
        {
            // FindWindow returns IntPtr.Zero when no top-level window matches both the class and
            // the title.
            return MsgCenter.FindWindow("#32770", "QDPromptCenter") != IntPtr.Zero;
        }

        /// <summary>
        /// 发送消息到消息中心程序
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void SendMessage(string message)
        {
            IntPtr hWnd = MsgCenter.FindWindow("#32770", "QDPromptCenter");
            MsgCenter.SendMessageCore(hWnd, message);
        }

        /// <summary>
        /// 发送核心代码
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void SendMessageCore(IntPtr hWnd, string message)
        {
            MsgCenter.COPYDATASTRUCT cOPYDATASTRUCT;
            cOPYDATASTRUCT.dwData = (IntPtr)0;
            // The +1 counts the terminating null that LPStr marshalling appends, e.g. a
            // 42-character message gives cbData 43.
            cOPYDATASTRUCT.cbData = message.Length + 1;
            cOPYDATASTRUCT.lpData = message;
            // 74 is WM_COPYDATA. SendMessage blocks until the receiving window has handled it, so
            // the marshalled buffer stays valid for the whole exchange.
            MsgCenter.SendMessage(hWnd, 74, (IntPtr)0, ref cOPYDATASTRUCT);
        }

        /// <summary>
        /// 获取软件的安装目录
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static string GetInstallLocation()
        {
            // StartupPath has no trailing separator, so one is added here before callers append
            // "config\\PromptSettings.xml".
            return string.Format("{0}\\", Application.StartupPath);
        }

        /// <summary>
        /// 获取菜单配置文件密钥
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static string GetKey()
        {
            string result;
            try
            {
                result = string.Empty;
            }
            catch (Exception ex)
            {
                // On failure the WreLog folder under the current directory is created if it is
                // missing, the message is logged, and the caller still gets an empty result.
                string str = Path.Combine(Environment.CurrentDirectory, "./WreLog");
                if (!Directory.Exists(str))
                {
                    Directory.CreateDirectory(str);
                }
                RaldaZa.QD2013.Main.Log.Info("/WreLog", "获取菜单密钥文件出现未知异常，异常信息：" + ex.Message);
                result = string.Empty;
            }
            return result;
        }
    }
}
