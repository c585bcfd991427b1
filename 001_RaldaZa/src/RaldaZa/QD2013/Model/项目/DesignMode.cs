/*
 * Two enums, each with two members numbered 0 and 1 by default.
 */
namespace RaldaZa.QD2013.Model.项目
{
    /// <summary>
    /// 项目工程量的设计方式：施工方式下工程量由施工计算式给出，工程量确定方式下由设定的计算式给出
    /// </summary>
    public enum DesignMode
    {
        /// <summary>
        /// Value 0, so an unset DesignMode reads as 施工.
        /// </summary>
        施工,
        工程量确定,
    }

    /// <summary>
    /// 工程量的取法：工程量确定方式下为工程量控制，否则为实际完成
    /// </summary>
    public enum GclMode
    {
        /// <summary>
        /// Value 0, so an unset GclMode reads as 工程量控制.
        /// </summary>
        工程量控制,
        实际完成,
    }
}
