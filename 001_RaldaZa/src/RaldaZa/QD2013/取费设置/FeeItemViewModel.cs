/*
 * Gathers the rates of one catalog node and its children into FeeItem entries, resets them to
 * their defaults and writes changed ones back. DoApplyChange rebuilds FlList through GenFlList,
 * resets some catalog states and then applies the flagged items. DoResetFl reads FlList, so
 * GenFlList must have run first. Qf resets child state and then, depending on the workspace
 * QfMode, resets and recomputes every view model in FeeItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework;

namespace RaldaZa.QD2013.取费设置
{
    public class FeeItemViewModel
    {
        /// <summary>
        /// These view models are handled together by _DoQfModeItem; the first one's workspace
        /// decides the mode, so the list must not be empty.
        /// </summary>
        public List<FeeItemViewModel> FeeItems;
        GcCatalog catalog;
        string ration;
        /// <summary>
        /// Filled only by GenFlList. Rate keys come from FlItem.ToString and must be unique, since
        /// Dictionary.Add throws on a repeated key; property entries use the indexer and overwrite.
        /// </summary>
        public Dictionary<string, FeeItem> FlList;

        public FeeItemViewModel(GcCatalog catalog)
        {
            this.Catalog = catalog;
        }
        /// <summary>
        /// mc:费率名称
        /// ratio: 费率
        /// </summary>
        public GcCatalog Catalog { get => catalog; set => catalog = value; }

        public string Ration { get => ration; set => ration = value; }
        public string MC { get => Catalog.GetMC(); set { } }

        public bool IsFx()
        {//根据函数名或分项工程量表达式判断是否分项工程造价
            return Catalog.IsFx();
        }
        /// <summary>
        /// Copies each qtzygcfl rate in FlList onto the catalog rate with the same Ltype, then
        /// recomputes, but only when there is at least one such rate.
        /// </summary>
        private void SynQtSpecialtyFl()
        {
            //合并费率-既考虑特殊艺术墙(LockAqwmsgf = false)
            var fls = FlList.Where(p => p.Value.FlName == "qtzygcfl")
            .Select(p => p.Value.obj as FlItem).Where(p => p != null);

            if (fls.Any())
            {
                fls.ForEach(p => Catalog.FlList.FindItemByname(p.Ltype).ResetTo(p));

                Catalog.Qf();
            }
        }
        /// <summary>
        /// 作为小节费率模板，强制执行(注意:所有非Xtfl费率的转value费率,只有在组价输入模式下才发生值转换，在小节费率模板界面不能发生转换，默认设置为false)
        /// </summary>
        private void QfThis()
        {
            if (!IsFx())
            {
                return;
            }
            // For each aqwmf rate here, the view model whose MC equals the rate's Ltype gets this
            // rate applied to its own aqwmf entry. A memento of the result is then copied back
            // into this catalog's entry; rates without a matching view model are skipped.
            catalog.FlList.ToList().ForEach(p =>
            {
                if (!p.Name.Equals("aqwmf"))
                {
                    return;
                }
                var item = FeeItems.FirstOrDefault(c => c.MC.Equals(p.Ltype));
                if (item == null)
                {
                    return;
                }

                var flitem = item.Catalog.FlList.FindItemByname(p.Name);
                flitem.ByPassSpecialChNamesForce = false;
                p.ApplyTo(flitem);

                if (this.IsFx())
                {
                    var memento = flitem.createMemento();
                    catalog.FlList.FindItemByname(p.Name).fromMemento(memento);
                }

            });
            this.Catalog.Qf();
        }
        public void Qf()
        {
            Catalog.ResetChildrenStateByFeeItemViewModel(this);
            _DoQfModeItem(this);
        }
        private static void _DoQfModeItem(FeeItemViewModel model)
        {
            var item = model.FeeItems.First();


            switch (item.Catalog.Document.Workspace.QfMode)
            {
                case QfMode.thisMode:
                    IBlockAction dy = new GetDyThatIndoThis(item.Catalog.RootCatalog());
                    var at = dy.Execute();

                    // Walks the tree from the root and resets a view model's rates once for each
                    // node that matches its MC and SpecialityID, so several matches reset it
                    // several times. All resets run before SetXtfl and QfThis.
                    model.FeeItems.ForEach((arg) => at.InvokeRecursive(b => b.GetMC().Equals(arg.MC) && b.SpecialityID.Equals(arg.Catalog.SpecialityID), (c) => { arg.DoResetFl(false); }));
                    model.FeeItems.ForEach((arg) => arg.Catalog.SetXtfl());

                    model.FeeItems.ForEach((arg) => arg.QfThis());
                    break;
                case QfMode.thoseMode:
                    model.FeeItems.ForEach((arg) => arg.DoResetFl(false));
                    model.FeeItems.ForEach((arg) => arg.Catalog.Qf());
                    break;
            }
        }

        /// <summary>
        /// 把Catalog所有费率放在FlList里
        /// </summary>
        private void GenFlList()
        {
            FlList = new Dictionary<string, FeeItem>();

            var primelst = this.Catalog.SelfAndChildrenWithFls();


            var firstcatalog = primelst.First();
            var qtzygcfl = firstcatalog.FlList.LookupItemByKey("qtzygcfl");
            // Grouping by Ltype keeps one qtzygcfl rate per type; for example, two children with
            // Ltype A give one entry.
            var flitems = primelst.SelectMany(p => p.FlList).Where(p => p.Name.Equals("qtzygcfl")).GroupBy(p => p.Ltype).Select(p => p.First()).ToList();//排出qtzygcfl重复项

            var chengbao = primelst.SelectMany(p => p.FlList).FirstOrDefault(p => p.Name == "dxgcchengbaofl");
            // With no local dxgcchengbaofl, the one from the nearest specialty ancestor is added.
            // A local one only gets its alias and is not added here.
            if (chengbao == null)
            {
                var motherprjcatalogs=this.Catalog.SelfAndRecursiveParents(p => p.node.IsSpecialty());
                var mp = motherprjcatalogs.First();
                var flist = mp.FlList.FindItemByname("dxgcchengbaofl");
                flitems.Add(flist);
            }
            else
            {
                chengbao.LtypeAlias = "甲供材料（主材）";
            }

            var mother = qtzygcfl.Parent.Parent.Find(qtzygcfl);
            // The default rates are those of the catalog found for qtzygcfl whose Ltype has no
            // item in qtzygcfl.
            var defaultFls = mother.FlList.ToList().Select(p => new
            {
                mc = p.Ltype,
                iszc = qtzygcfl.FindItemByLtype(p.Ltype) == null,
                flitem = p
            }).Where(p => p.iszc);

            // Takes the first catalog in the group that holds a rate named after the given Ltype.
            // It builds a new aqwmf row from that rate's reset expression, adds this catalog's
            // aqwmf rows aliased to the Ltype and keeps only the SynFlag rows. If no catalog has
            // the rate, no entry is made.
            Action<FlItem> actionForflitem = (flitem) =>
            {
                var p = primelst.Select(c => c.FlList.FindItemByname(flitem.Ltype)).FirstOrDefault(c => c != null);
                if (p != null)
                {
                    var ss = new[]
                    {
                        new FyItem
                        {
                            Gctype = this.Catalog.RootCatalog().GetMCWithSpecialityName(),
                            GclType="aqwmf",
                            Name=p.Ltype,
                            Expression=FlValueItem.ValueToFormula(p.Ltype,p.ResetExpression()),
                            ForbidReset=false,
                            ForbidedEdit=false,
                            Xtfl=p.Value==FlItem.FlItem_XTFLZGC,
                            Value=null
                        }
                    }.Concat(this.Catalog.GetSelfProjectFeeItems().Where(c => c.GclType == "aqwmf").Where(c => c.LtypeAlias == p.Ltype)
                    .ToArray()).Where(w => w.SynFlag).ToArray();

                    FlList.Add(p.ToString(), new FeeItem(p, p.Ltype, ss));
                }
            };

            defaultFls.Select(p => p.flitem).ForEach(actionForflitem);
            flitems.ForEach(actionForflitem);


            primelst.Where(p => p.IsGczyzlOneKnob()).ForEach(p =>
              {
                  FlList.Add(p.FlList.byname["gczyzl"].ToString(), new FeeItem(p.FlList.byname["gczyzl"] as FlItem));
              });

            primelst.Where(p => p.IsRoundMode()).ForEach(p =>
            {
                // IsRoundMode is true here, so the key always ends in True and many catalogs
                // collapse into one entry.
                FlList["湖北取费方式" + p.IsRoundMode().ToString()] = new FeeItem(new GcProp(p.IsRoundMode()) as GcProp);
            });

            primelst.Where(p => p.IsQtSpecialtyValueUsedForce()).ForEach(p =>
            {
                FlList["其他专业费用" + p.IsQtSpecialtyValueUsedForce().ToString()] = new FeeItem(new GcProp(p.IsQtSpecialtyValueUsedForce()) as GcProp);
            });

        }

        public bool DoResetFl(bool IsLockAqwmsgf)
        {
            //聚合根
            var primelst = Catalog.SelfAndChildrenWithFls();

           
            // The argument is overwritten: it becomes true when any aqwmf row in the first
            // catalog's project is ForbidReset.
            IsLockAqwmsgf = primelst.First().fromProject().GetGclFyItems().aqwmfs().Any(p => p.IsForbidReset());

            // ToList forces every reset to run before All is checked; the result is true only when
            // no rate changed, and also when FlList is empty.
            return FlList.Where(p => !p.Value.IsDef).Select(p => p.Value.ResetDefFl(IsLockAqwmsgf)).ToList().All(d => !d);
        }

        public void DoApplyChange()
        {
            GenFlList();
            // Skips mismatched catalogs and resets the rest to their defaults; the next call does
            // the same for catalogs with SpecialityID 8.
            Catalog.BatchRecursiveNextSibling(p=>p.IsGczyzlOneKnob(),(action,p) => { if(p.IsMismatchValue()) {   return; } p.ResetGczyzlOneKnobStateByDefValue(); },null);

            Catalog.BatchRecursiveNextSibling(p => p.SpecialityID.Equals(8), (action, p) => { if (p.IsMismatchValue()) { return; } p.ResetByDefValue(); }, null);//注意该值设置不能再DoResetFl里面,ratio的设置依赖查表表达式
            //取费界面点击确定按钮时写入工程文件
            var lst = FlList.Where(p => p.Value.IsChanged).Select(p => p.Value);
            // Only items with IsChanged set are written, each to the first Fxgc of the document.
            lst.ForEach(p => p.ApplyChange(Catalog.Document));


        }
    }
}
