/*
 * Abstract document template helper with a static instance field and a nested exception type for
 * project template errors.
 */
using System;
using System.Security;

namespace RaldaZa.QD2013.TemplateCenter
{
    /// <summary>
    /// 文件模板辅助类
    /// </summary>
    public abstract class DocTempleteHelper
    {
        internal static DocTempleteHelper _instance = null;

        /// <summary>
        /// 工程模板错误类
        /// </summary>
        public class 工程模板错误 : Exception
        {
            private static 工程模板错误 _instance;
        }
    }

}
