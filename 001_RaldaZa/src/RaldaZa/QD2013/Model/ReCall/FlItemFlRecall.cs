/*
 * On ReCall, each fee list of the FlTable is emptied and refilled with one FlItem per FLFinder
 * whose State is true. Each list is then sorted by the FLManagers index and renumbered. Store
 * keeps nothing, so the result depends only on the finders at the time of the call.
 */
using System;
using System.Runtime.CompilerServices;
using RaldaZa.QD2013.Model.ReCall;

namespace RaldaZa.QD2013.Model.ReCall
{
    public class FlItemFlRecall : ElementRecall<FlTable>
    {
        protected override void Store()
        {
        }

        protected override void ReCall()
        {
            Model.GetAlls().ForEach(delegate(FlList lst)
            {
                lst.GetChilds().Clear();
                FLManagers.Instance.GetFLFinders().ForEach(delegate(FLFinder finder)
                {
                    if (finder.State)
                        lst.GetChilds().Add(new FlItem()
                        {
                            FLBH = finder.FLBH,
                            FLMC = finder.FLMC,
                            Row = 9999//最多长度
                        });
                });
            });
            Model.GetAlls().ForEach(delegate(FlList lst)
            {
                lst.GetChilds().Sort(delegate(FlItem a, FlItem b)
                {
                    return FLManagers.Instance.GetFLIndex(a.FLBH) - FLManagers.Instance.GetFLIndex(b.FLBH);
                });
                // After sorting, rows are renumbered from 1 and the 9999 placeholder is replaced.
                // For example, three enabled finders give rows 1, 2 and 3 in index order.
                int count = 1;
                lst.GetChilds().ForEach(delegate(FlItem item)
                {
                    item.Row = count++;
                });
            });
        }
    }
}
