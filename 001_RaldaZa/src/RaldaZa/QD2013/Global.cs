using System;
using System.Windows.Forms;

using RaldaZa.Framework.Core;
using RaldaZa.Framework.Modality;
using RaldaZa.Framework.DI;
using RaldaZa.Framework.AppManager.Security;
using RaldaZa.Framework;
using RaldaZa.Framework.AppManager;

namespace RaldaZa.QD2013
{
    /// global variable
    public static class Global
    {
        /// <summary>
        /// Backing field for AiAssistantUrl. It is null until set.
        /// </summary>
        static String AIURL;

        /// <summary>
        /// Set by AppStart.Init. It stays null in background mode.
        /// </summary>
        public static AppWorkspace AppWorkspace
        {
            get;
            internal set;
        }
        /// <summary>
        /// Needs AppWorkspace to be set. Leading and trailing whitespace is removed from the log
        /// text.
        /// </summary>
        public static String GetVerInfo()
        {
            return Global.AppWorkspace.OperationWindow.LogText.Trim();
        }

        public static String AiAssistantUrl
        {
            get { return AIURL; }
            set { AIURL = value; }
        }
    }
}
