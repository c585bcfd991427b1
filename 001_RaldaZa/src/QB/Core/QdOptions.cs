using QB.Core.Helpers;
using System;
using QB.Model;
using ObjectsComparer;
using System.Runtime.InteropServices;

namespace QB.Core
{
    /// <summary>
    /// Matching and ignore options for comparing bidders' bills. Marked Serializable so the whole
    /// option set can be persisted or copied.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class QdOptions
    {
        /// <summary>
        /// Scope values for which part of a bill is compared: all, the sub-item works part, or the
        /// measures part. They are Chinese text, so stored values must match exactly.
        /// </summary>
        public const string FBFX_ALL = "全部";
        public const string FBFX_FB = "分部分项";
        public const string FBFX_CS = "措施项目";

        /// <summary>
        /// 匹配时忽略大小写
        /// </summary>
        public bool IgnoreCase { get; set; }
        /// <summary>
        /// 忽略换行
        /// </summary>
        public bool IgnoreNewLine { get; set; }
        /// <summary>
        /// 忽略顺序
        /// </summary>
        public bool IgnoreOrder { get; set; }
        /// <summary>
        /// 忽略章节差异
        /// </summary>
        public bool IgnoreCatalog { get; set; }
        /// <summary>
        /// 忽略系统保留字符差异
        /// </summary>
        public bool IgnoreEscape { get; set; }
        /// <summary>
        /// 强制对齐
        /// </summary>
        public bool DisplayAll { get; set; }
        /// <summary>
        /// 分部分项及单序列
        /// </summary>
        public bool IsWzjqd { get; set; }
        /// <summary>
        /// 排序方式
        /// </summary>
        public QdShowMode ShowMode { get; set; }
        /// <summary>
        /// 忽略项目特征控制字
        /// </summary>
        public bool IgnoreXmtzControlChars { get; set; }
        /// <summary>
        /// 隐藏FX列
        /// </summary>
        public bool HiddenFX { get; set; }
        /// <summary>
        /// 忽略比较标识
        /// </summary>
        public string IgnoreIdentStr { get; set; }

        /// <summary>
        /// 匹配方式 auto.自动 ltbh.编号 qmpp.全名
        /// </summary>
        public string engineType { get; set; }

        /// <summary>
        /// Null until a caller assigns it; the static constructor leaves it unset.
        /// </summary>
        public static QdOptions Default;

        public QdOptions()
        {

        }

        static QdOptions()
        {

        }

        /// <summary>
        /// 默认比较选项: the options a comparison starts with (nothing ignored).
        /// </summary>
        public static QdOptions DefaultCompareOption { get; } = new QdOptions();
    }
    /// <summary>
    /// 差异
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [ComVisible(false)]
    public class Difference<T> where T : class
    {
        private string _errorMessage;
        public string MemberPath { get; set; }
        public T Value1 { get; }
        public T Value2 { get; }
        public DifferenceTypes DifferenceType { get; }
        public string DifferenceTypeMessage { get; set; }

        /// <summary>
        /// When no type is given, the difference counts as a value mismatch.
        /// </summary>
        public Difference(
            T value1,
            T value2,
            DifferenceTypes differenceType = DifferenceTypes.ValueMismatch)
        {
            this.Value1 = value1;
            this.Value2 = value2;
            this.DifferenceType = differenceType;
        }
        /// <summary>
        /// Stores the message privately and leaves DifferenceType at the enum's default value.
        /// </summary>
        public Difference(
            T value1,
            T value2,
            string errorMessage)
        {
            this.Value1 =  value1;
            this.Value2 =  value2; 
            this._errorMessage = errorMessage;
        }
    }
}
