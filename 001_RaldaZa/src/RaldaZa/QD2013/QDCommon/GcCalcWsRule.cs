/*
 * Stores eleven public int settings for GcCalcWsRule.
 */
using RaldaZa.Framework.Common;
using System.Web.Script.Serialization;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 工程文件尾厘设置保存
    /// </summary>
    public class GcCalcWsRule
    {
        /// <summary>
        /// Each field is an int with no initializer, so it reads 0 until assigned.
        /// </summary>
        public int WsZhdj;
        public int WsGcl;
        public int WsGczj;
        public int WsXmhj;
        public int WsFycxhj;
        public int WsZhdjfycxhj;
        public int WsHltotal;
        public int WsHlhj;
        public int WsHldj;
        public int WsHlSl;
        public int WsQtxmhj;
    }
}
