/*
 * Holds one software lock entry, its serial, user name and code, function and change time, and
 * derives a hash from it, copies it to another item and checks it for empty values. GetHashcode2
 * joins each condition text's hash and each field into one newline-separated string and hashes
 * that text. AssignTo copies only the five lock fields. HasJMSXLHEmptyErr logs and fills in
 * missing fields, while HasEmptyErr only reports them. Running the former first therefore makes
 * the latter return false whenever a serial is present.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using RaldaZa.BinarySerializer.Infrastructure;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.Framework.Core;
using System.ComponentModel;
using RaldaZa.Framework.Core.Reflection;
using RaldaZa.Framework.Core.Utils;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Csp函数
    /// </summary>
    public class CspItem : RyjInfoLogByTimeBaseElement
    {
        /// <summary>
        /// 加密锁序列号
        /// </summary>
        public string 加密锁序列号 { get; set; }

        /// <summary>
        /// 加密锁使用人名称
        /// </summary>
        public string 加密锁使用人名称 { get; set; }

        /// <summary>
        /// 加密锁使用人代码
        /// </summary>
        public string 加密锁使用人代码 { get; set; }

        /// <summary>
        /// 加密锁软件功能
        /// </summary>
        public string 加密锁软件功能 { get; set; }


        /// <summary>
        /// 加密锁变更时间
        /// </summary>
        public string 加密锁变更时间 { get; set; }

        /// <summary>
        /// 计算条件 (texts the item's hash also covers)
        /// </summary>
        public System.Collections.Generic.List<string> S计算条件 { get; } = new System.Collections.Generic.List<string>();

        /// <summary>
        /// 说明
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 获取编辑器用的唯一性编码
        /// </summary>        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override uint GetHashcode2()
        {
            // Each part carries a fixed label and order, so renaming a label or reordering the
            // appends changes the code of every item, even one whose values did not change.
            var sb = new StringBuilder();

            // Each condition contributes its own hash, not its text, in list order, so the same
            // texts in another order give a different code.
            foreach (var sxggDataItem in S计算条件)
            {
                sb.Append("sxggDataItems:" + sxggDataItem.Hashcode() + "\n");
            }
            sb.Append("Description:" + Description + "\n");
            sb.Append("加密锁序列号:" + 加密锁序列号 + "\n");
            sb.Append("加密锁使用人名称:" + 加密锁使用人名称 + "\n");
            sb.Append("加密锁使用人代码:" + 加密锁使用人代码 + "\n");
            sb.Append("加密锁软件功能:" + 加密锁软件功能 + "\n");
            sb.Append("加密锁变更时间:" + 加密锁变更时间 + "\n");
            // Two items with equal field values and equal condition lists in the same order get
            // the same code.
            return sb.ToString().Hashcode();
        }

        /// <summary>
        /// 原来AssignItemTo
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void AssignTo(object obj)
        {
            // The cast throws InvalidCastException when obj is not a CspItem.
            var target = (CspItem)obj;

            // S计算条件 and Description are not copied, so the target keeps its own condition list and
            // description.
            target.加密锁序列号 = this.加密锁序列号;
            target.加密锁使用人名称 = this.加密锁使用人名称;
            target.加密锁使用人代码 = this.加密锁使用人代码;
            target.加密锁软件功能 = this.加密锁软件功能;
            target.加密锁变更时间 = this.加密锁变更时间;
        }

        /// <summary>
        /// 处理空属性的情况
        /// </summary>        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasJMSXLHEmptyErr()
        {
            // An empty serial returns true at once, with no log entry and no defaults written to
            // the other fields.
            if (加密锁序列号.IsNullOrEmpty())
            {
                return true;
            }
            if (加密锁使用人名称.IsNullOrEmpty())
            {
                // Each empty field is first logged with the serial in the message and then
                // replaced with a fixed default, so this check changes the item it inspects.
                this.Document.AddErr("纯软件加密锁【序列号" + 加密锁序列号 + "】使用人名称为空", Log_TypeConst.Logging_Document_FyRule);
                加密锁使用人名称 = "使用人";
            }
            if (加密锁使用人代码.IsNullOrEmpty())
            {
                this.Document.AddErr("纯软件加密锁【序列号" + 加密锁序列号 + "】使用人代码为空", Log_TypeConst.Logging_Document_FyRule);
                加密锁使用人代码 = "其它";
            }


            if (加密锁软件功能.IsNullOrEmpty())
            {
                this.Document.AddErr("纯软件加密锁【序列号" + 加密锁序列号 + "】软件功能为空", Log_TypeConst.Logging_Document_FyRule);
                加密锁软件功能 = "从土建之友";
            }
            // A missing change time is filled with the current local time and is not logged. For
            // example, 3:07 pm on the 5th of March of some year gives "yyyy/03/05 15:07" with that
            // year's digits.
            if (加密锁变更时间.IsNullOrEmpty())
            {
                加密锁变更时间 = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
            }

            // Once a serial is present the result is false, even when defaults were written above.
            return false;
        }

        /// <summary>
        /// 处理空属性的情况
        /// </summary>        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasEmptyErr()
        {
            // Only the empty-serial case writes a log entry here.
            if (加密锁序列号.IsNullOrEmpty())
            {
                this.Document.AddErr("纯软件加密锁 【序列号为空序列号" + 加密锁序列号 + "】", Log_TypeConst.Logging_Document_FyRule);
                return true;
            }
            // An empty user name or code returns true without logging. The serial check comes
            // first, so a missing serial is the case that gets reported.
            if (加密锁使用人名称.IsNullOrEmpty())
            {
                return true;
            }
            if (加密锁使用人代码.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The lock's tool (batch or program), its data and its configuration file.
        /// </summary>
        public string BatOrExePath { get; set; }

        public string DataPath { get; set; }

        public string ExeFilePath { get; set; }
    }
}
