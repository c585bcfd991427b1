/*
 * Connects the material summary view to undo. ClHzItems reads the summary items and their
 * consumption records from a ClhzDataModel, and ParamsTls finds that model through the workspace's
 * CurrentData. EventCenter.SwitchAndGetMomentor snapshots the state into an HzMomentor before it
 * runs a change; undo writes the snapshot back and returns a command that redoes the change.
 * ComTools holds the price formulas, all built on the factor 1 + Shuil / 100. The snapshot must be
 * taken before the change runs, and it records the cached HLRec objects that GetHlItems hands out,
 * so later edits and the undo touch the same records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.QD2013.Actions.HistoryCommands;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 材料汇总视图的汇总项（GetClItems）及其消耗量记录（GetHlItems，每次汇总后第一次读取时由汇总的消耗量建立）
    /// </summary>
    public class ClHzItems
    {
        /// <summary>
        /// Every read goes through the owning model, so the items always mirror the form's current
        /// list.
        /// </summary>
        private readonly ClhzDataModel _model;
        private List<HLRec> _hlRecs;
        private List<ClHzItem> _summed;

        public ClHzItems(ClhzDataModel model)
        {
            _model = model;
        }

        public List<ClHzItem> GetClItems()
        {
            return _model.ListItem;
        }

        public List<HLRec> GetHlItems()
        {
            // The cache is rebuilt only when it is empty or when the model's ListItem is a
            // different list object from the one it was built from. Edits inside the same list
            // keep the old records, so callers between two list replacements share the same HLRec
            // objects.
            if (_hlRecs == null || _summed != _model.ListItem)
            {
                _summed = _model.ListItem;
                // Each distinct HLItem from the model is cast to HLRec once per rebuild.
                _hlRecs = _model.HLItems.Select(hl => (HLRec)hl).ToList();
            }
            return _hlRecs;
        }

        /// <summary> 另列的税金项（汇总中没有时为空） </summary>
        public List<ClHzItem> SjItems { get; } = new List<ClHzItem>();

        /// <summary> 定额的自有资源材料（自有材料与其替换的汇总项）；没有时为空 </summary>
        public DwZyClSbItemsList DwZyClSbItemsList { get; } = new DwZyClSbItemsList();

        /// <summary> 自有材料的各条 </summary>
        public List<DwZyClSbItemReplace> GetDwZyClSbItemsList()
        {
            return DwZyClSbItemsList.GetItemList().ItemList;
        }
    }

    /// <summary>
    /// 材料汇总的计算方式参数
    /// </summary>
    public interface IModelParam
    {
        /// <summary> 材料市场价等于其它价时费率的处理（材料市场价等于其它价时使用费率计算方式选项） </summary>
        int 材料市场价等于其它价时使用费率计算方式 { get; }
    }

    public enum 材料市场价等于其它价时使用费率计算方式选项
    {
        保留费率 = 0,
        清除费率 = 1,
    }

    public class ClhzModelParam : IModelParam
    {
        public int 材料市场价等于其它价时使用费率计算方式 { get; set; }
    }

    /// <summary>
    /// 工作区参数：材料汇总视图（工作区的 CurrentData）的汇总项与计算方式参数
    /// </summary>
    public static class ParamsTls
    {
        public const string ClHzItemName = "ClHzItems";
        public const string ModelParam = "ModelParam";
        public const string DwZyClItemName = "DwZyClItems";

        /// <summary> 工作区当前视图数据中类型为 T 的参数；没有时为 null </summary>
        public static T Get<T>(IDocumentWorkspace workspace) where T : class
        {
            // Only a workspace whose CurrentData is a ClhzDataModel yields anything; a null
            // workspace or another view gives null.
            var model = workspace == null ? null : workspace.CurrentData as ClhzDataModel;
            if (model == null)
                return null;
            // The type is matched by trying Items first, then ModelParam. ClHzItems yields Items,
            // ClhzModelParam or IModelParam yields ModelParam, and any other T gives null.
            return (model.Items as T) ?? (model.ModelParam as T);
        }

        /// <summary> 同 Get（参数按类型找到，name 为其名称） </summary>
        public static T GetParam<T>(this IDocumentWorkspace workspace, string name) where T : class
        {
            // The lookup goes by type alone; name takes no part in it.
            return Get<T>(workspace);
        }
    }

    /// <summary>
    /// 材料汇总修改的事件与撤销记录
    /// </summary>
    public static class EventCenter
    {
        /// <summary> 汇总项被一个修改用例改了之后 </summary>
        public static event Action<ClHzItems, string> HzModifyUseCaseChanged;

        public static void OnHzModifyUseCaseChanged(ClHzItems hzs, string name)
        {
            // The delegate is copied first, so an unsubscribe between the null check and the call
            // cannot leave a null to invoke.
            var handler = HzModifyUseCaseChanged;
            if (handler != null)
                handler(hzs, name);
        }

        /// <summary>
        /// 执行一个修改：先记下汇总项与消耗量记录的数据，执行 change，再执行 changed；返回的记录撤销时恢复记下的数据，
        /// 撤销之后的重做调用 redo（没有时重做 change）。message 为记录的说明
        /// </summary>
        public static HzMomentor SwitchAndGetMomentor(IDocumentWorkspace workspace, string name, Action change, Action changed,
            Func<IHistoryMemento> redo = null, string message = null)
        {
            // The memento is built before change runs, so it captures the values from before the
            // edit. If the workspace holds no ClhzDataModel, it records nothing. If change throws,
            // no memento is returned.
            var momentor = new HzMomentor(workspace, name, ParamsTls.Get<ClHzItems>(workspace), change, redo);
            change();
            // changed is optional and runs only after change has finished.
            if (changed != null)
                changed();
            momentor.Message = message;
            return momentor;
        }
    }

    /// <summary>
    /// 材料汇总一次修改的记录：撤销时把汇总项与消耗量记录恢复到修改前的数据
    /// </summary>
    public class HzMomentor : HistoryMemento
    {
        private readonly IDocumentWorkspace _workspace;
        /// <summary>
        /// For each item, the snapshot of every readable, writable, non-indexed property whose type
        /// is a plain value.
        /// </summary>
        private readonly List<KeyValuePair<ClHzItem, Dictionary<System.Reflection.PropertyInfo, object>>> _itemValues =
            new List<KeyValuePair<ClHzItem, Dictionary<System.Reflection.PropertyInfo, object>>>();
        /// <summary>
        /// For each record, Jj, Sj_Hsj, Fxxs and Shuil in that fixed order; OnUndo reads them back
        /// by index 0 to 3, so the order here and there must match.
        /// </summary>
        private readonly List<KeyValuePair<HLRec, double[]>> _recValues = new List<KeyValuePair<HLRec, double[]>>();
        private readonly List<KeyValuePair<HLRec, string>> _recSigns = new List<KeyValuePair<HLRec, string>>();
        private readonly Action _change;
        private readonly Func<IHistoryMemento> _redo;

        public HzMomentor(IDocumentWorkspace workspace, string name, ClHzItems hzs, Action change, Func<IHistoryMemento> redo)
            : base(name)
        {
            _workspace = workspace;
            _change = change;
            _redo = redo;
            // With no summary items the memento records nothing, and undo only builds the redo
            // command.
            if (hzs == null)
                return;
            // An item's plain values (numbers, texts, flags) are kept by property.
            foreach (ClHzItem item in hzs.GetClItems())
            {
                var values = new Dictionary<System.Reflection.PropertyInfo, object>();
                // A name declared again in a derived class is kept once, by its most derived declaration.
                var properties = item.GetType().GetProperties()
                    .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                    .GroupBy(p => p.Name)
                    .Select(g => g.OrderByDescending(p => Depth(p.DeclaringType)).First());
                foreach (var property in properties)
                {
                    // Nullable types are unwrapped, so an int? or double? property is kept; lists,
                    // objects and other reference-typed properties are skipped and undo does not
                    // restore them.
                    var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(Guid))
                        values[property] = property.GetValue(item, null);
                }
                _itemValues.Add(new KeyValuePair<ClHzItem, Dictionary<System.Reflection.PropertyInfo, object>>(item, values));
            }
            // A record's prices and sign are kept as values (the record holds its consumption line,
            // which is not stored with it).
            foreach (HLRec rec in hzs.GetHlItems())
            {
                _recValues.Add(new KeyValuePair<HLRec, double[]>(rec, new[] { rec.Jj, rec.Sj_Hsj, rec.Fxxs, rec.Shuil }));
                _recSigns.Add(new KeyValuePair<HLRec, string>(rec, rec.Sign));
            }
        }

        /// <summary>
        /// Counts the type and its bases up to object: object gives 1 and a class deriving directly
        /// from object gives 2, so the most derived declaration has the largest depth.
        /// </summary>
        private static int Depth(Type type)
        {
            int depth = 0;
            for (; type != null; type = type.BaseType)
                depth++;
            return depth;
        }

        /// <summary> 记录的说明 </summary>
        public string Message { get; set; }

        /// <summary> 以 text 为名称的同一记录 </summary>
        public IHistoryMemento GetSimpleCompositeMemento(ClHzItems hzs, string name, string viewName, string text)
        {
            // This only renames this memento and returns it; hzs, name and viewName are not used.
            this.Name = text;
            return this;
        }

        protected override IHistoryMemento OnUndo()
        {
            // Item properties are written back first, then the record prices and signs, all onto
            // the same objects that were snapshotted.
            foreach (var pair in _itemValues)
                foreach (var value in pair.Value)
                    value.Key.SetValue(pair.Key, value.Value, null);
            foreach (var pair in _recValues)
            {
                pair.Key.Jj = pair.Value[0];
                pair.Key.Sj_Hsj = pair.Value[1];
                pair.Key.Fxxs = pair.Value[2];
                pair.Key.Shuil = pair.Value[3];
            }
            _recSigns.ForEach(pair => pair.Key.Sign = pair.Value);
            // The returned command is what redo runs: redo when it was given (its returned memento
            // is not used), otherwise the original change again.
            return new CommandHistory(_workspace, Name, (workspace, memento) =>
            {
                if (_redo != null)
                    _redo();
                else
                    _change();
            });
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }
    }

    /// <summary>
    /// 记下工作区数据（Data）的一次修改，text 为其名称；没有可撤销的内容
    /// </summary>
    public class WorkspaceMemento<T> : HistoryMemento
    {
        /// <summary>
        /// Holds the data and its names only; undo yields a NullHistoryMemento, so nothing is
        /// restored.
        /// </summary>
        public WorkspaceMemento(T data, string dataName, string viewName, string text)
            : base(text)
        {
            Data = data;
            DataName = dataName;
            ViewName = viewName;
        }

        public T Data { get; private set; }

        public string DataName { get; private set; }

        public string ViewName { get; private set; }

        protected override IHistoryMemento OnUndo()
        {
            return new NullHistoryMemento();
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }
    }

    /// <summary>
    /// 没有做修改的命令的记录(命令就此停止, 不记入撤销, 工程不算修改)：Name 为给用户的说明
    /// </summary>
    public class IniMemento : NullHistoryMemento
    {
        /// <summary>
        /// Only the message is kept, as the name; hzs and workspace are not stored.
        /// </summary>
        public IniMemento(ClHzItems hzs, string message)
        {
            Name = message;
        }

        public IniMemento(IDocumentWorkspace workspace, string message)
        {
            Name = message;
        }
    }

    /// <summary>
    /// 材料价格的计算：含税价 = 不含税价 × (1 + 税率%)
    /// </summary>
    public static class ComTools
    {
        /// <summary>
        /// Turns a percentage into a multiplier: 13 gives 1.13 and 0 gives 1.
        /// </summary>
        private static double TaxFactor(double shuil)
        {
            return 1 + shuil / 100;
        }

        /// <summary>
        /// 重新计算材料市价：各汇总项的含税市场价取其市场价（Jg）加税
        /// </summary>
        public static void RecalcShDjByXTMessage(string name, ClHzItems hzs, IDocumentWorkspace workspace)
        {
            // Example: Jg 100 with Shuil 13 gives Sj_Hsj 113.
            foreach (var item in hzs.GetClItems())
                item.Sj_Hsj = item.Jg * TaxFactor(item.Shuil);
        }

        /// <summary>
        /// 手工给价（Sign 为 Manual）的汇总项，其基准价取含税市场价去掉税；includeAuto 为真时所有汇总项都重算
        /// </summary>
        public static void ReCalJjWithoutTaxAndLossForManualSource(ClHzItems hzs, bool includeAuto)
        {
            foreach (var item in hzs.GetClItems())
            {
                // Because of the short-circuit, Sign is not parsed at all when includeAuto is
                // true.
                if (includeAuto || StringParser.Parse<int>(item.Sign) == (int)BsSign.Manual)
                    item.Jj = Global.TaoGetHsjJ(item.Sj_Hsj, item.Shuil);
            }
        }

        /// <summary> 汇总项的含税市场价：市场价（Jg）加税 </summary>
        public static double Cl_BuSsTax_With_Loss_By_XtModelParam(ClHzItem item, IDocumentWorkspace workspace)
        {
            // Uses the same formula as RecalcShDjByXTMessage, but for one item and without storing
            // the result; workspace is not used.
            return item.Jg * TaxFactor(item.Shuil);
        }

        /// <summary> 按增值税率的含税市场价：基准价加税 </summary>
        public static double NewSjHsJValueByZzsl(ClHzItem item)
        {
            // Example: Jj 100 with Shuil 9 gives 109.
            return item.Jj * TaxFactor(item.Shuil);
        }

        /// <summary> 按增值税率的消耗量记录基准价：含税市场价去掉税 </summary>
        public static double NewJjValueByZzsl(HLRec rec)
        {
            return Global.TaoGetHsjJ(rec.Sj_Hsj, rec.Shuil);
        }
    }
}
