/*
 * A single-call contract: ResourceControlLogicFactory calls CalculateRjf once on each non-null
 * item it gets.
 */
namespace RaldaZa.QD2013.基础单价
{
    /// <summary>
    /// 一条可改单价的资源（材料行）：改价后重算它的金额
    /// </summary>
    public interface IResourceItem
    {
        void CalculateRjf();
    }
}
