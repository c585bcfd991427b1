using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// What the resource lines of one document share: the project's data and the rules of its
    /// quota base. One per document (or one for lines that belong to none).
    /// </summary>
    public class HlItemContext
    {
        static readonly ConditionalWeakTable<Document, HlItemContext> Contexts = new ConditionalWeakTable<Document, HlItemContext>();
        static readonly HlItemContext Detached = new HlItemContext(null);

        public HlItemContext(Document document)
        {
            ProjectDocData = new ProjectDocData(document);
            ClRuleConfig = new ClRuleConfig();
        }

        public static HlItemContext Of(Document document)
        {
            return document == null ? Detached : Contexts.GetValue(document, d => new HlItemContext(d));
        }

        public ProjectDocData ProjectDocData { get; }

        public ClRuleConfig ClRuleConfig { get; }

        /// <summary>
        /// Set while a line's unit-price lock is written through its assist value.
        /// </summary>
        public bool QdyCnblAssistClItemMode { get; set; }
    }

    public class ClRuleConfig
    {
        public DeBaseRules DEBase { get; } = new DeBaseRules();
    }

    /// <summary>
    /// Rules of the quota base; empty until the base sets them.
    /// </summary>
    public class DeBaseRules
    {
        /// <summary>
        /// Code suffixes of the order categories.
        /// </summary>
        public string[] ORDER_CATE_SUFFIX { get; set; } = new string[0];
        /// <summary>
        /// Code suffixes the old version shares with the new one.
        /// </summary>
        public string[] NEW_OLD_CATE_SUFFIX { get; set; } = new string[0];
        /// <summary>
        /// Columns whose values a top line hands to the lines below it.
        /// </summary>
        public string[] HlkwFenPei { get; set; } = new string[0];
        /// <summary>
        /// Properties whose locks two lines must share to be split alike.
        /// </summary>
        public string[] LockAttrNotMatch { get; set; } = new string[0];
    }

    /// <summary>
    /// The project's data as the resource lines see it.
    /// </summary>
    public class ProjectDocData
    {
        readonly Document _document;
        readonly Dictionary<string, ControlSheetType> _sheetTypes = new Dictionary<string, ControlSheetType>();

        public ProjectDocData(Document document)
        {
            _document = document;
        }

        public DocCopy Copy { get; } = new DocCopy();
        public ProjMcData ProjMcData { get; } = new ProjMcData();
        public LookSpecList LookSpecList { get; } = new LookSpecList();
        public CxQdKorList CxQdKorList { get; } = new CxQdKorList();
        public SavedQdListCol SavedQdListCol { get; } = new SavedQdListCol();

        /// <summary>
        /// Set while the lines are filled from the main-material table.
        /// </summary>
        public bool FromZcZb { get; set; }

        IEnumerable<HLItem> HlItems()
        {
            if (_document == null)
            {
                return Enumerable.Empty<HLItem>();
            }
            return _document.OfClass<HLItem>(false);
        }

        /// <summary>
        /// The work item holding the line at segment, page and index.
        /// </summary>
        public XmItem GetXmItemKey(int segment, int pageNumber, int indexNumber)
        {
            var hlItem = HlItems().FirstOrDefault(x => x.Segment == segment && x.PageNumber == pageNumber && x.IndexNumber == indexNumber);
            return hlItem == null ? null : hlItem.ReversalParent<XmItem>(false);
        }

        /// <summary>
        /// The lines below the line of node nodeId; an empty list when there is no such line.
        /// </summary>
        public HLList GetBcpItems(long nodeId)
        {
            var hlItem = HlItems().FirstOrDefault(x => x.X_NodeID == nodeId);
            return hlItem == null ? new HLList() : hlItem.List;
        }

        public ControlSheetType GetControlSheetType(string segment)
        {
            ControlSheetType type;
            return _sheetTypes.TryGetValue(segment, out type) ? type : ControlSheetType.默认格式;
        }

        public void SetControlSheetType(string segment, ControlSheetType type)
        {
            _sheetTypes[segment] = type;
        }
    }

    public class ProjMcData
    {
        /// <summary>
        /// 合计工料机自动认定转主材
        /// </summary>
        public bool BoM { get; set; }
        /// <summary>
        /// 计算式编辑方式: 0 free, 1 or more locked.
        /// </summary>
        public int JsEditMode { get; set; }
        public string ItemPrjNumber { get; set; }
    }

    /// <summary>
    /// The working copy's material summary, undo records and undo stack.
    /// </summary>
    public class DocCopy
    {
        public MaterialCollectData McData { get; set; }
        public MemCareTaker MemCareTaker { get; } = new MemCareTaker();
        /// <summary>
        /// Undo records of the running change, where one is open.
        /// </summary>
        public List<IMemento> Memento { get; set; }
        public ElementAttrUndo Undo { get; } = new ElementAttrUndo();
    }

    public class MemCareTaker
    {
        public List<IMemento> Mementos { get; } = new List<IMemento>();
    }

    /// <summary>
    /// Attribute edits done and undone in order.
    /// </summary>
    public class ElementAttrUndo
    {
        readonly Stack<ElementAttrCommand> _done = new Stack<ElementAttrCommand>();

        public void Execute(ElementAttrCommand command)
        {
            command.Redo();
            _done.Push(command);
        }

        public bool UndoLast()
        {
            if (_done.Count == 0)
            {
                return false;
            }
            _done.Pop().Undo();
            return true;
        }
    }

    /// <summary>
    /// Sets attribute EDIT_ATTR of item ItemID to Value ("1" on, "" off); IsForceRedo applies it.
    /// </summary>
    public class ElementAttrCommand
    {
        public int ItemID { get; set; }
        public string EDIT_ATTR { get; set; }
        public string Value { get; set; }
        public Action<bool> IsForceRedo { get; set; }

        public void Redo()
        {
            IsForceRedo?.Invoke(Value == "1");
        }

        public void Undo()
        {
            IsForceRedo?.Invoke(Value != "1");
        }
    }

    public class SpecEntity
    {
        public string SpecComb { get; set; }
    }

    /// <summary>
    /// The spec combinations of the lines, by line.
    /// </summary>
    public class LookSpecList
    {
        readonly ConditionalWeakTable<HLItem, SpecEntity> _specs = new ConditionalWeakTable<HLItem, SpecEntity>();

        /// <summary>
        /// The line's spec entry, with its combination taken from the line's spec.
        /// </summary>
        public SpecEntity SetAllSpecTag(HLItem item)
        {
            var entity = _specs.GetValue(item, x => new SpecEntity());
            entity.SpecComb = item.ScSpec;
            return entity;
        }
    }

    /// <summary>
    /// Configured conversions by id.
    /// </summary>
    public class CxQdKorList : Dictionary<long, string>
    {
        public string Get(long id)
        {
            string exp;
            return TryGetValue(id, out exp) ? exp : null;
        }
    }

    /// <summary>
    /// A saved list rule: code, category, mark and formula.
    /// </summary>
    public class ScItem
    {
        public string YBH { get; set; }
        public EnumMatType Bzclfl { get; set; }
        public string YXMark { get; set; }
        public string Exp { get; set; }
    }

    public class SavedQdListCol : List<ScItem>
    {
        /// <summary>
        /// The saved rule for the code, category and mark of key; null when none is saved.
        /// </summary>
        public ScItem DynamicCastCurrentYbh(ScItem key)
        {
            return this.FirstOrDefault(x => x.YBH == key.YBH && x.Bzclfl == key.Bzclfl && x.YXMark == key.YXMark);
        }
    }

    /// <summary>
    /// The summed resources of a calculation, taken as main materials.
    /// </summary>
    public class MaterialCollectData
    {
        public MaterialCollectData(double value)
        {
            Value = value;
        }

        public double Value { get; set; }

        public List<HLItem> ClsbItems { get; } = new List<HLItem>();

        public static implicit operator double?(MaterialCollectData data)
        {
            return data == null ? (double?)null : data.Value;
        }

        public static SpList CreateSplist()
        {
            return new SpList();
        }

        public static SpmxList CreateSpmxlist()
        {
            return new SpmxList();
        }

        /// <summary>
        /// Takes the summed resource lines of a calculation (those not taken yet).
        /// </summary>
        public void GetClsbItemsFromCalcResult(IEnumerable<HLItem> items)
        {
            foreach (var item in items)
            {
                if (!ClsbItems.Contains(item))
                {
                    ClsbItems.Add(item);
                }
            }
        }
    }

    /// <summary>
    /// Lines of a 商品 line.
    /// </summary>
    [Serializable]
    public class SpList : HLList
    {
    }

    /// <summary>
    /// 商品明细 lines.
    /// </summary>
    [Serializable]
    public class SpmxList : HLList
    {
    }

    /// <summary>
    /// 合计工料机 lines.
    /// </summary>
    [Serializable]
    public class HL_ZCGLJ : HLList
    {
    }

    public static class ParentByClass<T>
    {
        public static readonly string ClassNameInWorld = typeof(T).Name;
    }
}
