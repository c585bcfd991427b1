namespace wjtz.Forms
{
    /// <summary>
    /// The fee view of a file adjustment (文件调整): on it 费用编辑.重置's control-price binding takes
    /// each row it hides out of its parent's list as well. Nothing in this program opens one yet.
    /// </summary>
    public class WjtzFeeForm : 费用编辑.Forms.BaseFeeForm
    {
    }
}
