/*
 * Gives the materials summary one shared place to find its document and what it reads from it.
 * Every member resolves the document through the Document property, so setting it pins all later
 * reads to that document, and setting it back to null falls back to the active workspace's
 * document. Hlb, GetElement, GetXmsByUID and Reset_Mark all read from the document resolved at
 * call time. The journal is a single shared instance whose BeginLog, Log and EndLog calls bracket
 * one change.
 */
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// 材料汇总的上下文：汇总所读的文档（设置的文档；没有设置时为当前活动的文档）及其中的消耗量、清单项目与日志
    /// </summary>
    public static class Context
    {
        private static Document _document;
        private static readonly ClHzJournal _journal = new ClHzJournal();

        public static Document Document
        {
            get
            {
                // A document that was set explicitly always wins over the active workspace.
                if (_document != null)
                    return _document;
                // Either the app workspace or its active document workspace may be missing; both
                // cases give null rather than throwing.
                var workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.ActiveDocumentWorkspace;
                return workspace == null ? null : workspace.Document;
            }
            set { _document = value; }
        }

        /// <summary>
        /// 文档各单位工程的全部消耗量
        /// </summary>
        public static IEnumerable<HLItem> Hlb
        {
            get
            {
                var document = Document;
                if (document == null)
                    return Enumerable.Empty<HLItem>();
                // The document is fixed when the getter runs, but each unit project's consumption
                // entries are only gathered while the sequence is enumerated.
                return document.Dwgcs_Colleted.SelectMany(dwgc => dwgc.GetHlItems(XmListType.All, true));
            }
        }

        public static ClHzJournal Journal
        {
            get { return _journal; }
        }

        /// <summary>
        /// 文档中标识（Ident）为 uid 的元素；没有时为 null
        /// </summary>
        public static Element GetElement(string uid)
        {
            var document = Document;
            if (document == null || string.IsNullOrEmpty(uid))
                return null;
            // Matches the text form of Ident against uid and returns the first element found.
            return document.FindElement<Element>(p => p.Ident.ToString() == uid, true, true);
        }

        /// <summary>
        /// 文档中对应标识为 uid 的清单项目
        /// </summary>
        public static IEnumerable<XmItem> GetXmsByUID(string uid)
        {
            var document = Document;
            var list = new List<XmItem>();
            // Collects every XmItem whose CorrespondId equals uid; with no document the result is
            // an empty list, never null.
            if (document != null)
                document.ForEachElements<Element>(p =>
                {
                    var xm = p as XmItem;
                    if (xm != null && xm.CorrespondId == uid)
                        list.Add(xm);
                }, false, true);
            return list;
        }

        /// <summary>
        /// 消耗量切换记录的来源：记录的元素在文档中时为 Feature，否则没有来源
        /// </summary>
        public static ClSourceResult GetClSource(string correspondId, string oid)
        {
            // The source is always Feature; whether it is reported as present depends only on
            // correspondId naming an element in the document.
            return new ClSourceResult(GetElement(correspondId) != null, ClSource.Feature);
        }

        /// <summary>
        /// 清除消耗量上一次汇总留下的汇总序号
        /// </summary>
        public static void Reset_Mark()
        {
            // Sets HzIndex back to 0 on every consumption entry of every unit project, so indexes
            // from an earlier summary do not carry into the next one.
            foreach (var hlItem in Hlb)
                hlItem.HzIndex = 0;
        }
    }

    /// <summary>
    /// 可能没有的来源
    /// </summary>
    public class ClSourceResult
    {
        private readonly bool _hasValue;
        private readonly ClSource _value;

        public ClSourceResult(bool hasValue, ClSource value)
        {
            _hasValue = hasValue;
            _value = value;
        }

        /// <summary>
        /// value is filled even when there is no source, so callers must check the return value
        /// before using it.
        /// </summary>
        public bool TryGetValue(out ClSource value)
        {
            value = _value;
            return _hasValue;
        }
    }

    /// <summary>
    /// 材料汇总改动的日志：BeginLog 开始一次改动（Name），其间保存的消耗量记入 Items，EndLog 结束
    /// </summary>
    public class ClHzJournal
    {
        private readonly List<Element> _items = new List<Element>();

        public string Name { get; private set; }

        public bool IsLogging { get; private set; }

        public IList<Element> Items
        {
            get { return _items; }
        }

        public void BeginLog(string name)
        {
            this.Name = name;
            this.IsLogging = true;
            // Items from an earlier log are discarded when a new one begins.
            _items.Clear();
        }

        public void Log(Element element)
        {
            // Each element is logged at most once; Log does not look at IsLogging, so callers
            // decide when to call it.
            if (!_items.Contains(element))
                _items.Add(element);
        }

        public void EndLog()
        {
            this.IsLogging = false;
        }
    }

    /// <summary>
    /// 材料汇总对程序状态的标记：QdbChanged 为汇总所读文档的修改标记
    /// </summary>
    public static class AppContext
    {
        public static bool QdbChanged
        {
            // Reads and writes go straight to the resolved document's IsModified flag; with no
            // document it reads false and a write is ignored.
            get { return Context.Document != null && Context.Document.IsModified; }
            set
            {
                if (Context.Document != null)
                    Context.Document.IsModified = value;
            }
        }
    }
}
