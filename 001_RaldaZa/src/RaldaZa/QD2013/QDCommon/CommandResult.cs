using System;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 命令结果
    /// </summary>
    public class CommandResult
    {
        /// <summary>
        /// true表示成功，false表示失败
        /// </summary>
        public bool Success { get; set; }
        /// <summary>
        /// 消息
        /// </summary>
        public string Msg { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        public string BH { get; set; }
        /// <summary>
        /// 对象
        /// </summary>
        public object Object { get; set; }
    
        /// <summary>
        /// 取消：命令没有执行
        /// </summary>
        public static readonly CommandResult Cancel = new CommandResult { Success = false, Msg = "取消" };
    }
}
