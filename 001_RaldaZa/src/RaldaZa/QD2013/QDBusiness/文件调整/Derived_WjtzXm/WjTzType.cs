/*
 * Two ways to cancel a file adjustment, as the descriptions state: remove the fee item, or change
 * it from the fee ration.
 */
namespace RaldaZa.QD2013.QDBusiness.文件调整.Derived_WjtzXm
{
    public enum WjTzType
    {
        [System.ComponentModel.Description("取消调整时，直接移除费用项")]
        CancelByDelecteFy,
        [System.ComponentModel.Description("取消调整时，根据费用定额修改费用项信息")]
        CancelByChangeFy,
    }
}
