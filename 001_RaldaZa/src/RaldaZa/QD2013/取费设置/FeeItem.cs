/*
 * Wraps one fee-settings entry, either a rate (FlItem) or a catalog property (GcProp), and writes
 * it back into the project. The constructor sets Kind, obj and the display fields, and Kind picks
 * the path taken in ApplyChange. ResetDefFl resets the rate to its default and flags the item when
 * the value moved. ApplyChange writes the item and then clears the flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework;

namespace RaldaZa.QD2013.取费设置
{
    /// <summary>
    /// mc: 项目名称
    /// Value: 默认组合值或设置值
    /// Kind: 关联工程文件数据
    /// </summary>
    public class FeeItem
    {
        /// <summary>
        /// Set by ResetDefFl when a reset moved the rate and cleared by ApplyChange;
        /// FeeItemViewModel.DoApplyChange writes only flagged items.
        /// </summary>
        bool isChanged;
        object objValue;
        IEnumerable<FyItem> fyItems;

        public bool IsChanged { get => isChanged; set => isChanged = value; }
        public object obj { get => objValue; set => objValue = value; }

        /// <summary>
        ///  用于同步fyitem费用明细
        /// </summary>
        public IEnumerable<FyItem> SynFyItems { get{ if (fyItems == null) return new List<FyItem>();
                return fyItems.Where(p => p.SynFlag); } set => fyItems = value; }

        /// <summary>
        /// gczyzl
        /// </summary>
        public string FlName { get; set; }

        /// <summary>
        /// 费用名称，项目名称: aqwmf
        /// </summary>
        public string FlMc { get; set; }

        /// <summary>
        /// aqwmf
        /// </summary>
        public string FlLb { get; set; }

        /// <summary>
        /// 是否为默认值
        /// 例如是默认值的话，值为红色，不需要统计，
        /// 有时围墙费用的默认属性设置不是0，但是是写在表达式，那么如果为默认值，合计要统计在内
        /// </summary>
        public bool IsDef { get; set; }

        /// <summary>
        /// 当为为工程文件属性时，value保存是属性值
        /// </summary>
        public string Value { get; set; }
        public FeeItemKind Kind { get; set; }

        /// <summary>
        /// 从费率信息中恢复。
        /// </summary>
        /// <param name="flitem"></param>
        public FeeItem(FlItem flitem, string flName = null, params FyItem[] synFyItems)
        {
            FlName = flName;
            // With no trailing arguments, params passes an empty array, so null only comes from an
            // explicit null argument; rows without a GclType are dropped.
            if(synFyItems!=null)
            this.fyItems = synFyItems.Where(p => !string.IsNullOrEmpty(p.GclType));

            FlMc = flitem.Name;
            FlLb = flitem.Ltype;
            IsDef = false;
            Kind = FeeItemKind.FlItem;

            // The rate itself, as ResetDefFl, ApplyChange and IsFlEqlXtfl read it back.
            obj = flitem;
            // This text matches the FlList key built for the same rate in
            // FeeItemViewModel.GenFlList.
            Value = flitem.ToString();

        }

        /// <summary>
        /// 默认属性
        /// </summary>
        /// <param name="gcprop"></param>
        public FeeItem(GcProp gcprop)
        {
            FlName = "gczyzl";
            FlMc = gcprop.Name + "(" + gcprop.PropertyValue + ")";
            FlLb = gcprop.Name;
            // IsDef keeps property items out of FeeItemViewModel.DoResetFl, which resets only
            // non-default items.
            IsDef = true;
            Value = gcprop.PropertyValue.ToString();
            Kind = FeeItemKind.GcProp;
            obj = gcprop;

        }

        /// <summary>
        /// 重设默认费率
        /// AdjustValidate数据验证依赖于调差的取费依据
        /// </summary>
        /// <returns></returns>
        public bool ResetDefFl(bool IsLockAqwmsgf)
        {
            var flitem = obj as FlItem;

            // The value is read before the reset so a moved value can be detected; a change
            // returns true and marks the item for write-back.
            var primevalue = flitem.Value;//计费基础
            flitem.ResetDefValue(IsLockAqwmsgf);

            if (primevalue != flitem.Value)
            {
                IsChanged = true;
                return true;
            }
            return false;

        }
        /// <summary>
        /// 应用到当前标段，修改模式下应用到
        /// </summary>
        public void ApplyChange(Fxgc fxgc)
        {
            GcCatalog selectedCatalog = fxgc.SelectedNode;

            switch (Kind)
            {
                case FeeItemKind.FlItem:
                    var flitem = obj as FlItem;

                    // The synced rows and every row named FlLb are removed first, so the new row
                    // is the only one with that name until the synced rows are added back below.
                    // lockByDef is cleared on every catalog.
                    this.fyItems.ForEach(p => fxgc.Project.GcFyItems.Remove(p));
                    fxgc.Project.GcCatalogs.ToList().ForEach(p => p.lockByDef = false);
                    fxgc.Project.GcFyItems.Where(p => p.Name == FlLb).ToList().ForEach(p => fxgc.Project.GcFyItems.Remove(p));

                    // The expression keeps the raw rate when IsFlEqlXtfl holds, otherwise
                    // FlValueItem.ValueToFormula converts it; gczyzl rows are locked against reset
                    // and edit.
                    fxgc.Project.GcFyItems.Add(new FyItem
                    {
                        Gctype = fxgc.Name,
                        GclType = FlName,
                        Name = FlLb,
                        Expression = IsFlEqlXtfl() ? flitem.Value : FlValueItem.ValueToFormula(FlLb, flitem.Value),
                        ForbidReset = FlName == "gczyzl",
                        ForbidedEdit = FlName=="gczyzl",
                        Xtfl = IsFlEqlXtfl(),
                        Value = null
                    });

                    this.fyItems.ForEach(p => fxgc.Project.GcFyItems.Add(p));
                    break;
                case FeeItemKind.GcProp:

                    var gcprop = obj as GcProp;
                    selectedCatalog.SetProperty(gcprop.Name, gcprop.PropertyValue);
                    break;

            }

            IsChanged = false;
        }

        public bool IsFlEqlXtfl()
        {
            // All is true on an empty sequence, so with no synced rows only the rate check below
            // decides; the text null in any letter case counts as empty.
            bool r = this.fyItems.All(p => string.IsNullOrEmpty(p.Expression)||p.Expression.ToLower().Equals("null"));
            if(!r)
            {
                return r;
            }
            if (this.obj is FlItem flitem)
            {
                return flitem.Value == FlItem.FlItem_XTFLZGC;
            }
            return false;

        }

        public override string ToString()
        {
            return this.FlName + ":" + Value;
        }

        /// <summary>
        /// 应用到工程文件的当前分项工程（没有时为第一个）
        /// </summary>
        public void ApplyChange(Document document)
        {
            // Uses the first Fxgc among the document's catalogs; with none, nothing is written and
            // IsChanged stays set.
            var fxgc = document.GetCatalogs().Cast<GcCatalog>().OfType<Fxgc>().FirstOrDefault();
            if (fxgc != null)
                ApplyChange(fxgc);
        }
    }
}
