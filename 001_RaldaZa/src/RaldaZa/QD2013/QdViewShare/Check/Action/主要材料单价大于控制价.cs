/*
 * An ElementCheck subclass registered through ElementCheckAttribute under a string equal to its
 * own class name.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    [ElementCheckAttribute("主要材料单价大于控制价")]
    public class 主要材料单价大于控制价 : ElementCheck
    {
    }
}
