/*
 * Locks the model when the current 分项工程 has a fee table. LockModel is set to true on every fee of
 * the current wjtz, and on the fee-category lists, Jgcl, Jgjx, Jgrg, Jgzz and QtZjfItems of each
 * of its Fxgcs. The returned memento carries a delegate that sets the flag back to false over the
 * same collections.
 */
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using 费用编辑.Actions;
using 费用编辑.Forms;
using System.Collections.Generic;
using RaldaZa.Framework;
using RaldaZa.Framework.Extension;
namespace RaldaZa.QD2013.费用编辑.Actions.Derived_Actions
{
    /// <summary>
    /// 锁定控制价
    /// </summary>
    [Cmd("费用编辑.锁定控制价")]
    public class 锁定控制价 : FeeViewAction<IBaseFeeFormExpansion>
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // Without _LastWjtz, or without a fee table for its current 分项工程, nothing is locked
            // and null is returned.
            if (_LastWjtz != null && _LastWjtz.FxgcFyTableDic.ContainsKey(_LastWjtz.CurFxgc.Name))
            {
                foreach (FyItem fy in _LastWjtz.CurWjtz.Fylist.ListAll)
                {
                    fy.SetPropertyValue(Element.Propertyname_LockModel, true);
                }

                // The lock covers every Fxgc of the wjtz, not only the current one.
                foreach (Fxgc fxgc in _LastWjtz.CurWjtz.Fxgcs)
                {
                    // For the fee categories, Jgcl and Jgjx, each entry's List is flagged; for
                    // Jgrg and Jgzz the single List is flagged directly.
                    fxgc.FyTable.ListFyLb.Each(p =>
                    p.List.SetPropertyValue(Element.Propertyname_LockModel, true));

                    fxgc.Jgcl.ListAll.Each(p =>
                    p.List.SetPropertyValue(Element.Propertyname_LockModel, true));

                    fxgc.Jgjx.ListAll.Each(p =>
                    p.List.SetPropertyValue(Element.Propertyname_LockModel, true));

                    fxgc.Jgrg.List.SetPropertyValue(Element.Propertyname_LockModel, true);

                    fxgc.Jgzz.List.SetPropertyValue(Element.Propertyname_LockModel, true);

                    fxgc.QtZjfItems.SetPropertyValue(Element.Propertyname_LockModel, true);

                }

                // The delegate walks _LastWjtz.CurWjtz as it stands when it runs. It must touch
                // the same collections as the loops above so that locking and unlocking stay
                // symmetric.
                return new Memento(workspace,
                    () =>
                    {
                        foreach (FyItem fy in _LastWjtz.CurWjtz.Fylist.ListAll)
                        {
                            fy.SetPropertyValue(Element.Propertyname_LockModel, false);
                        }

                        foreach (Fxgc fxgc in _LastWjtz.CurWjtz.Fxgcs)
                        {
                            fxgc.FyTable.ListFyLb.Each(p =>
                            p.List.SetPropertyValue(Element.Propertyname_LockModel, false));

                            fxgc.Jgcl.ListAll.Each(p =>
                            p.List.SetPropertyValue(Element.Propertyname_LockModel, false));

                            fxgc.Jgjx.ListAll.Each(p =>
                            p.List.SetPropertyValue(Element.Propertyname_LockModel, false));

                            fxgc.Jgrg.List.SetPropertyValue(Element.Propertyname_LockModel, false);

                            fxgc.Jgzz.List.SetPropertyValue(Element.Propertyname_LockModel, false);

                            fxgc.QtZjfItems.SetPropertyValue(Element.Propertyname_LockModel, false);

                        }
                    }
                    );

            }
            return null;
        }
    }
}
