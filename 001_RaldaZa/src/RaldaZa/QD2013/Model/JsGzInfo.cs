using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 设备存盘数据时有关问题，在打开时就保存了各设备文件中的部分要素
    /// </summary>
    [Serializable]
    public sealed class JsGzInfo : CacheFileSyBaseItem
    {

    // Plain values the callers read and write; each keeps the value last set.
    public static string ItemCalcTime { get; set; }

    /// <summary>
    /// The rule's condition dialog: a JsgzDialog, or the JSON it was read from until it is
    /// converted.
    /// </summary>
    public object CondialogInfo { get; set; }
    }
}
