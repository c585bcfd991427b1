using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Linq.Expressions;
using RaldaZa.Framework.Core;
using System.Xml.Serialization;
using RaldaZa.QD2013.Model.ModelInterface;

namespace RaldaZa.QD2013.Model {
    [Serializable]
    public class Element : QObject, IElement, IElementOrListBase, ISetCalcState, ICanCalcItem, ILogicObject {
        [NonSerialized]
        [XmlIgnore]
        public List<string> CheckResults;

        public Element() { }

        public Element(Object owner)
            : base(owner) { }

        public virtual void ClearLinks() { }

        /// <summary>
        /// Raised before the element's state is changed, so that recall records can keep what
        /// it was.
        /// </summary>
        public event Action On;

        /// <summary>
        /// Raised after a property of the element changed (see OnPropertyChanged).
        /// </summary>
        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Tells the listeners that the property propertyName changed.
        /// </summary>
        protected void OnPropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if(handler != null) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// As OnPropertyChanged(propertyName), for callers that also hold the property's
        /// descriptor.
        /// </summary>
        protected void OnPropertyChanged(string propertyName, System.Reflection.PropertyInfo property) {
            this.OnPropertyChanged(propertyName);
        }

        /// Set on an owner whose element lists create their new items themselves (see
        /// ElementList.AddItem); off by default.
        /// </summary>
        [XmlIgnore]
        public bool IsRichMany { get; set; }

        private Dictionary<string, string> attributes;

        /// <summary>
        /// The text attribute stored under name; null when none was stored.
        /// </summary>
        protected string AttributeValue(string name) {
            string value;
            return this.attributes != null && this.attributes.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>
        /// Stores value as the text attribute name, replacing what was there.
        /// </summary>
        protected void AttributeValue(string name, string value) {
            if(this.attributes == null) {
                this.attributes = new Dictionary<string, string>();
            }
            this.attributes[name] = value;
        }

        /// <summary>
        /// The element's stored text attributes by name (AttributeValue), e.g. the cache the
        /// automatic calculation keeps under "_自动计算缓存".
        /// </summary>
        [XmlIgnore]
        public ElementInfo Eleminfo {
            get { return new ElementInfo(this); }
        }

        /// <summary>
        /// The element's values by name as text (GetValue); a name it does not hold reads as null.
        /// </summary>
        [XmlIgnore]
        public ElementMemberData MemberDataForName {
            get { return new ElementMemberData(this); }
        }

        /// <summary>
        /// Reads the text attributes of an element.
        /// </summary>
        public class ElementInfo {
            private readonly Element element;

            public ElementInfo(Element element) {
                this.element = element;
            }

            /// <summary>
            /// The attribute stored under name; null when none was stored.
            /// </summary>
            public string GetValueOrDefault(string name) {
                return this.element.AttributeValue(name);
            }

            public bool TryGetValue(string name, out string value) {
                value = this.element.AttributeValue(name);
                return value != null;
            }
        }

        /// <summary>
        /// Reads the values of an element by name as text.
        /// </summary>
        public class ElementMemberData {
            private readonly Element element;

            public ElementMemberData(Element element) {
                this.element = element;
            }

            public string this[string name] {
                get {
                    object value = null;
                    return this.element.GetValue(name, ref value) && value != null ? value.ToString() : null;
                }
            }
        }

        /// <summary>
        /// Looks a value up by name: a property of the element first, else one of its extended
        /// properties. False when neither holds the name.
        /// </summary>
        public bool GetValue(string name, ref object value) {
            return this.GetPropertyValue(name, ref value) || this.GetExtPropValue(name, ref value);
        }

        #region Owner, tree and state

        /// <summary>
        /// What this element was added to: the list that holds it, or else the object that owns it.
        /// Setting it sets the element's owner (SetOwner).
        /// </summary>
        [XmlIgnore]
        public object Owner {
            get {
                return (object)this.OwnerAsList() ?? this.GetOwner();
            }
            set {
                this.SetOwner(value);
            }
        }

        [NonSerialized]
        private Element parent;

        /// <summary>
        /// The element above this one. Until it is set, the element that owns this element's list
        /// (or this element) stands in.
        /// </summary>
        [XmlIgnore]
        public Element Parent {
            get {
                return this.parent ?? this.GetOwner() as Element;
            }
            set {
                this.parent = value;
            }
        }

        /// <summary>
        /// The document this element belongs to, found by walking up through parents and owners;
        /// null for an element not (yet) in a document.
        /// </summary>
        [XmlIgnore]
        public Document Document {
            get {
                object p = this;
                while(p != null) {
                    Document doc = p as Document;
                    if(doc != null) return doc;
                    Element e = p as Element;
                    p = e != null ? e.Parent : (p is QObject ? ((QObject)p).GetOwner() : null);
                }
                return null;
            }
        }

        /// <summary>
        /// The list of child elements (null when the element has none).
        /// </summary>
        [XmlIgnore]
        public IElementList Childs {
            get {
                return this.GetChildElementList();
            }
        }

        [NonSerialized]
        private IElementList tempChilds;

        [NonSerialized]
        private bool removed;

        /// <summary>
        /// Set once the element was taken out of its list; searches and walks skip removed
        /// elements.
        /// </summary>
        [XmlIgnore]
        public bool Removed {
            get {
                return this.removed;
            }
            set {
                this.removed = value;
            }
        }

        [NonSerialized]
        private bool deleted;

        /// <summary>
        /// Set when the element is deleted (DeleteElement); a deleted element keeps its calc state.
        /// </summary>
        [XmlIgnore]
        public bool Deleted {
            get {
                return this.deleted;
            }
            set {
                this.deleted = value;
            }
        }

        /// <summary>
        /// Marks the element deleted and returns its index in its list (-1 when it is in none).
        /// </summary>
        public virtual int DeleteElement() {
            int index = this.IndexInList();
            this.Deleted = true;
            return index;
        }

        /// <summary>
        /// Takes the element out of the list that holds it and marks it removed.
        /// </summary>
        protected void RemoveElementInList() {
            IElementList list = this.OwnerAsElementList();
            if(list != null && list.Contains(this)) {
            list.Remove(this);
            }
            this.Removed = true;
        }

        /// <summary>
        /// Depth-first pre-order search through list and the children of its elements; the first
        /// element that matches wins. A null func matches nothing.
        /// </summary>
        public static Element FindElement(IElementList list, Func<Element, bool> func) {
            if(list == null || func == null) return null;
            foreach(object item in list) {
                Element element = item as Element;
                if(element == null) continue;
                if(func(element)) return element;
                Element found = FindElement(element.Childs, func);
                if(found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Drops the element's links (ClearLinks) and its owner, so that a disposed undo record
        /// no longer holds the tree.
        /// </summary>
        public virtual void Dispose() {
            this.ClearLinks();
            this.parent = null;
            this.SetOwner(null);
        }

        #endregion

        private string pathDescription;

        /// <summary>
        /// 所属项目路径,包含工程名,到element为止.应该在导入时计算并填写该值,如果不是导入的项目,则该字段为null
        /// Gets or sets the path description.
        /// </summary>
        /// <value>The path description.</value>
        public string PathDescription {
            get {
                return this.pathDescription;
            }
            set {
                this.pathDescription = value;
            }
        }

        private bool isNewImport;

        /// <summary>
        /// 刚创建的项目
        /// </summary>
        /// <value><c>true</c> if this instance is new import; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        public bool IsNewImport {
            get {
                return this.isNewImport;
            }
            set {
                this.isNewImport = value;
            }
        }

        /// <summary>
        /// 名字，出现在树节点等地方
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [TreeLeafNode]
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }

        private string name;

        [NonSerialized]
        private 工具类.ElementTempTag _tempTag;

        /// <summary>
        /// 计算中留在元素上的临时值（分摊的用量与合计等），不保存
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public 工具类.ElementTempTag tempTag {
            get { return _tempTag ?? (_tempTag = new 工具类.ElementTempTag()); }
        }

        /// <summary>
        /// 标识: an element that has none yet (0) gets a new one (GenerateNewIdent) when it is first read.
        /// </summary>
        /// <value>The ident.</value>
        public long Ident {
            get {
                if (this.ident == 0L)
                    this.GenerateNewIdent();
                return this.ident;
            }
            set {
                this.ident = value;
            }
        }

        long ident;

        /// <summary>
        /// 编码: the element's code; the kinds of element that have one keep or work it out
        /// themselves (override).
        /// </summary>
        public virtual string Code { get; set; }

        private bool expanded;

        /// <summary>
        /// 节点是否展开
        /// 
        /// </summary>
        /// <value><c>true</c> if expanded; otherwise, <c>false</c>.</value>
        public bool Expanded {
            get {
                return this.expanded;
            }
            set {
                this.expanded = value;
            }
        }

        private double jgclfhj;

        public double Jgclfhj {
            get {
                return this.jgclfhj;
            }
            set {
                this.jgclfhj = value;
            }
        }

        public void AddCheckResults(string errorInfo) {
            // CheckResults is not serialized and starts out null, so the list is created on the
            // first add.
            if(this.CheckResults == null) {
                this.CheckResults = new List<string>();
            }
            this.CheckResults.Add(errorInfo);
        }

        /// <summary>
        /// Called afters the paste.
        /// </summary>
        public override void AfterPaste() {
            base.AfterPaste();
        }

        /// <summary>
        /// Generates the new ident.
        /// </summary>
        public virtual void GenerateNewIdent() {
            this.Ident = UserManager.Instance.AppUser.GenerateUniqueID();
        }

        /// <summary>
        /// Checks the generate new ident.
        /// </summary>
        public void CheckGenerateNewIdent() {
            // A new ident is generated only when the current one is already taken.
            if(UserManager.Instance.AppUser.IsExist(this.Ident) == true)
                this.GenerateNewIdent();
        }

        /// <summary>
        /// Determines whether [is allow total].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is allow total]; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool IsAllowTotal() {
            return false;
        }

        public virtual string GetTypeNote() {
            return RaldaZa.Framework.Core.Extension.EnumHelper.GetDescription(GetElementType());
        }

        public virtual void InternalSetCalcState(bool calced) { }

        /// <summary>
        /// Two full passes over self and all descendants. Every element first gets its own state,
        /// and only then do the SetChildElementsCalcState hooks run. A hook can therefore read its
        /// children's states already updated. Deleted elements are left untouched.
        /// </summary>
        public void SetCalcState(bool calced) {
            if(this is ISetCalcState && this.Deleted == false) {
                this.ForEachElements<Element>(i => {
                    i.InternalSetCalcState(calced);
                },
                true, true, false);
                this.ForEachElements<Element>(p => {
                    p.SetChildElementsCalcState(calced);
                },
                true, true, false);
            }
        }

        public virtual void SetChildElementsCalcState(bool calced) { }

        public void SetCalced(bool calced, bool isReversal) {
            if(this is ICanCalcItem) {
                if(calced) {
                    if(isReversal) {
                        // With SetFee off and a non-empty SetFeeItem, only the first CustomValueElement
                        // found whose name is in the list is reset, together with its subtree, not
                        // every match. If none is found, the ?. makes this a no-op.
                        if(this.SystemParam.SetFee == false && this.SystemParam.SetFeeItem.Count > 0) {
                            this.FindElement<CustomValueElement>(i => {
                                return this.SystemParam.SetFeeItem.Contains(i.Name);
                            },
                            false, true)?.ForEachElements<CustomValueElement>(i => {
                                i.Calced = false;
                            }, true, true, false);
                        } else {
                            this.ForEachElements<CustomValueElement>(i => {
                                i.Calced = false;
                            }, true, true, false);
                        }

                    } else {
                        // Mirror of the reversal branch. Only the first CustomValueElement whose name is
                        // not in SetFeeItem, and its subtree, is marked.
                        if(this.SystemParam.SetFee == false && this.SystemParam.SetFeeItem.Count > 0) {
                            this.FindElement<CustomValueElement>(i => {
                                return !this.SystemParam.SetFeeItem.Contains(i.Name);
                            },
                            false, true)?.ForEachElements<CustomValueElement>(i => {
                                i.Calced = calced;
                            }, true, true, false);
                        } else {
                            this.ForEachElements<CustomValueElement>(i => {
                                i.Calced = calced;
                            }, true, true, false);
                        }
                    }
                } else {
                    // Self is not included here, unlike the calced branches, which pass isSelf
                    // true.
                    this.ForEachElements<CustomValueElement>(i => {
                        i.Calced = calced;
                    },
                    false, true);
                    //父节点设置子节点状态
                    this.FindElement<Element>(p => {
                        p.SetChildElementsCalcState(calced);
                        return false;
                    },
                    false, true);
                }
            }
        }

        public void SetDocumentChanged() {
            // tempChilds is set by InternalBeforeRead, so the document is marked modified only
            // after a read. Clearing it afterwards makes a repeated call do nothing until the next
            // read.
            if(this.tempChilds != null) {
                ForEachElements<Element>(p => {
                    if(p.Removed == false) {
                        p.Document.IsModified = true;
                    }
                },
                true, true);


                tempChilds = null;
            }
        }

        protected override void InternalBeforeRead() {
            // isNew true is passed here. The list is kept only to flag SetDocumentChanged.
            tempChilds = GetChildElementList(true);
        }

        public virtual IElementList GetChildElementList(bool isNew = false) {
            return null;
        }

        /// <summary>
        /// True whenever a child list object exists, even an empty one.
        /// </summary>
        public virtual bool HasChild() {
            return this.GetChildElementList() != null;
        }

        public override void BeforeDelete() {
            // isRecursion is false, so this reaches only self and its direct children; deeper
            // descendants are not walked here.
            this.ForEachElements<Element>(p => {
                p.DeleteElement();
            },
            true, false);

            RemoveElementInList();
        }

        #region Navigation

        public Element PrevElement() {
            return PrevElement(it => true);
        }

        /// <summary>
        /// The index is taken within the filtered sibling list, so this element must itself satisfy
        /// match. Otherwise IndexOf gives -1 and the result is null.
        /// </summary>
        public Element PrevElement(Predicate<Element> match) {
            List<Element> list = OwnerAsElementList().OfType<Element>().Where(it => match(it)).ToList();
            int index = list.IndexOf(this);
            if(index > 0) {
                return list[index - 1] as Element;
            }
            return null;
        }

        /// <summary>
        /// 是否定额项目；只有项目（XmItem）可能是
        /// </summary>
        public virtual bool IsDe() {
            return false;
        }

        public Element NextElement() {
            return NextElement(it => true);
        }

        public Element NextElement(Predicate<Element> match) {
            List<Element> list = OwnerAsElementList().OfType<Element>().Where(it => match(it)).ToList();
            int index = list.IndexOf(this);
            // The index >= 0 test is needed because -1 would otherwise pass the Count - 1 check
            // and return the first element.
            if(index >= 0 && index < list.Count - 1) {
                return list[index + 1] as Element;
            }
            return null;
        }
        #endregion

        #region Changing Inex

        public bool MoveToTop() {
            return MoveTo(int.MinValue);
        }

        public bool MoveToBottom() {
            return MoveTo(int.MaxValue);
        }

        /// <summary>
        /// Moves this element by step places among its siblings. The index is read before the
        /// removal and clamped after it, against the shortened list, so it ends up in 0..Count and
        /// Insert can append at the end. For example, in a list of 5 the element at 4 with step 1
        /// gives 5, which is clamped to 4 and so stays last. The element at 0 with step -1 gives
        /// -1, which is clamped to 0. int.MinValue and int.MaxValue are not added but taken as top
        /// and bottom.
        /// </summary>
        public bool MoveTo(int step) {
            IElementList list = OwnerAsElementList();
            if(list == null) return false;
            int index = list.IndexOf(this);
            list.Remove(this);
            if(step == int.MinValue) {
                index = 0;
            } else if(step == int.MaxValue) {
                index = list.Count;
            } else {
                index += step;
                if(index > list.Count)
                    index = list.Count;
                else if(index < 0)
                    index = 0;
            }
            list.Insert(index, this);
            return true;
        }

        public bool MoveToIdx(int idx) {
            IElementList list = OwnerAsElementList();
            if(list == null) return false;
            // The bounds are checked against the count before removal. Removing first shortens the
            // list by one, so idx equal to the old last index is still a valid Insert position, at
            // the end.
            if(idx < 0 || idx >= list.Count) return false;
            list.Remove(this);
            list.Insert(idx, this);
            return true;
        }

        public bool MoveUp() {
            return MoveTo(-1);
        }

        public bool MoveDown() {
            return MoveTo(1);
        }

        public bool ChangeIndex(int newindex) {
            IElementList list = OwnerAsElementList();
            if(list == null) return false;
            list.Remove(this);
            list.Insert(newindex, this);
            return true;
        }

        #endregion

        /// <summary>
        /// 生成Memento，Memento是一个用于undo的命令对象，MementoKind是一个用于区分undo和redo的枚举，
        /// 该方法将当前对象的Memento存入到系统中的Memento链表中，然后利用该链表进行undo/redo操作
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public IMemento GenerateMemento(MementoKind kind) {
            ElementMemento res = this.Document.CreateMemento<ElementMemento>(kind);
            res.ElementIdent = this.Ident;
            ElementPropSet propset = this.GetPropSetMemento();
            // The props are cleared before copying, so the memento holds only the current snapshot
            // of this element.
            res.Props.Clear();
            res.Props.AddRange(propset);
            return res;
        }

        /// <summary>
        /// The current values of the element's properties, as its undo records keep them.
        /// </summary>
        public ElementPropSet GetPropSetMemento() {
            return new ElementPropSet(RaldaZa.QD2013.Model.XsItemExp.XsElementFunc.CloneProperties(this));
        }

        /// <summary>
        /// The calculation settings of the document the element is in (defaults when it is in
        /// none).
        /// </summary>
        [XmlIgnore]
        public SystemParam SystemParam {
            get {
                Document doc = this.Document;
                return doc != null ? doc.DocumentSystemParam : new SystemParam();
            }
        }

        public IMemento GenerateMemento(string propName)
        {
            return GenerateMemento(MementoKind.汇总程序拆分);
        }

        public IMemento GenerateMemento(params string[] propNames)
        {
            ElementMemento res = this.Document.CreateMemento<ElementMemento>(MementoKind.汇总程序拆分);
            res.ElementIdent = this.Ident;
            ElementPropSet propset = this.GetPropSetMemento();
            res.Props.Clear();
            res.Props.AddRange(propset);
            return res;
        }

        public int IndexInList() {
            var owner = OwnerAsElementList();
            if(owner != null)
                return owner.IndexOf(this);
            return -1;
        }

        /// <summary>
        /// 获取Element所在的Document
        /// </summary>
        /// <returns></returns>
        /// <summary>
        /// Shows this element in the workspace of its document (LocateAction); an element of a
        /// document no workspace shows is left as it is.
        /// </summary>
        public void DoElementLocation() {
            Document doc = this.Document;
            if(doc != null && doc.Workspace != null)
                doc.Workspace.LocateAction(this);
        }

        public Document GetDocument() {
            return this.Document as Document;
        }

        public IDocument GetIDocument() {
            return this.Document as IDocument;
        }

        public IElementList OwnerAsElementList() {
            return Owner as IElementList;
        }

        public virtual void DoTryGenerateNewIdent() {
            GenerateNewIdent();
        }

        public Element ParentAsElement() {
            return this.Owner as Element;
        }

        public override string GetName() {
            return Name;
        }

        /// <summary>
        /// 以树行数自顶向下遍历得到符合条件的元素类别
        /// </summary>
        /// <typeparam name="TElement"></typeparam>
        /// <param name="list"></param>
        /// <param name="isSelf"></param>
        public virtual void OfClass<TElement>(System.Collections.IList list, bool isSelf) where TElement : Element {
            // Removed elements are left out of the result, but the walk does not skip their
            // children, which can still be added.
            this.ForEachElements<TElement>(p => {
                if(p.Removed == false) {
                    list.Add(p);
                }
            },
            isSelf, true, true);
        }

        /// <summary>
        /// 返回用于linq查询的实体
        /// </summary>
        /// <typeparam name="TElement"></typeparam>
        /// <param name="isSelf"></param>
        /// <returns></returns>
        public IEnumerable<TElement> OfClass<TElement>(bool isSelf) where TElement : Element {
            List<TElement> list = new List<TElement>();
            this.OfClass<TElement>(list, isSelf);
            return list;
        }

        #region traversal

        /// <summary>
        /// 广度优先遍历
        /// </summary>
        public void WidthTraversal<TElement>(System.Action<TElement> func, bool isSelf, bool isRecursion, bool isNew = false) where TElement : Element {
            if(isSelf) {
                TElement self = this as TElement;
                if(self != null) {
                    func(self);
                }
            }
            Action<IElementList> action = null;
            action = list => {
                if(list != null) {
                    foreach(var item in list) {
                        TElement p = item as TElement;
                        if(p == null) continue;
                        func(p);
                    }
                    if(isRecursion == true) {
                        foreach(var item in list) {
                            Element p = item as Element;
                            if(p == null) continue;
                            var tmp = p.GetChildElementList(isNew);
                            if(tmp != null) {
                                action(tmp);
                            }
                        }
                    }
                }
            };

            action(this.GetChildElementList(isNew));
        }

        /// <summary>
        /// 深度优先遍历
        /// </summary>
        public void DeptTraversal<TElement>(System.Action<TElement> func, bool isSelf, bool isRecursion, bool isNew = false) where TElement : Element {
            Action<IElementList> action = null;
            action = list => {
                if(list != null) {
                    foreach(var item in list) {
                        TElement p = item as TElement;
                        if(p == null) continue;
                        var tmp = p.GetChildElementList(isNew);
                        if(isRecursion) {
                            if(tmp != null) {
                                action(tmp);
                            }
                        }
                        func(p);
                    }
                }
            };
            action(this.GetChildElementList(isNew));
            if(isSelf) {
                TElement self = this as TElement;
                if(self != null) {
                    func(self);
                }
            }
        }

        /// <summary>
        /// The width order calls func on a whole sibling list before descending, and it descends
        /// through any Element even when that element is not a TElement. The depth order calls func
        /// on children before their parent and the parent's own element last. It only descends
        /// through TElement items, so subtrees under other types are skipped.
        /// </summary>
        public virtual void ForEachElements<TElement>(Action<TElement> func, bool isSelf, bool isRecursion, bool useWidthTraversal = true, bool isNew = false) where TElement : Element {
            if(useWidthTraversal == true) {
                WidthTraversal(func, isSelf, isRecursion, isNew);
            } else {
                DeptTraversal(func, isSelf, isRecursion, isNew);
            }
        }

        public TElement FindElement<TElement>(Func<TElement, bool> func, bool isRecursion) where TElement : Element {
            return FindElement(func, false, isRecursion);
        }

        /// <summary>
        /// 查找满足条件的一个元素
        /// </summary>
        /// <param name="func"></param>
        /// <param name="isSelf"></param>
        /// <param name="isRecursion"></param>
        /// <returns></returns>
        public TElement FindElement<TElement>(Func<TElement, bool> func, bool isSelf = false, bool isRecursion = true) where TElement : Element {
            // Depth-first pre-order search that returns the first match, or null. A Removed
            // element is skipped together with its whole subtree. Only TElement items are
            // descended into.
            if(isSelf) {
                TElement self = this as TElement;
                if(self != null && !self.Removed && func(self) == true) {
                    return self;
                }
            }
            Func<IElementList, TElement> action = null;
            action = list => {
                if(list == null) return null;
                foreach(var item in list) {
                    TElement p = item as TElement;
                    if(p == null || p.Removed) continue;
                    TElement em = p;
                    if(func(em) == true) {
                        return em;
                    }
                    if(isRecursion == true) {
                        IElementList tmp = p.GetChildElementList(false);
                        if(tmp != null) {
                            var found = action(tmp);
                            if(found != null) {
                                return found;
                            }
                        }
                    }
                }
                return null;
            };
            return action(this.GetChildElementList(false));
        }
        #endregion

        #region DataBindingMethods

        /// <summary>
        /// 形成树视图的绑定节点
        /// </summary>
        /// <returns></returns>
        public BandNode ToNodes() {
            return BandNode.GenerateValue(this);
        }

        #endregion

        /// <summary>
        /// 返回定额金额
        /// </summary>
        /// <returns></returns>
        public virtual double GetJe() {
            return 0;
        }

        #region 取合计方法

        public virtual double GetSl() { return 0; }

        public virtual double GetHjYl() { return 0; }

        public virtual double GetJjClYl() { return 0; }

        public virtual double GetHjSqYl() { return 0; }

        public virtual double GetHjKzjYl() { return 0; }

        public virtual double GetDwYl() {
            return 0;
        }
        #endregion

        #region 取相关Enum值

        public BuiltInCategory Category() {
            return Document.BuiltInType;
        }

        public ElementType GetElementType() {
            return ElementType.基本元素;
        }

        public virtual EnumerableType GetEType() {
            return EnumerableType.无;
        }
        #endregion

        #region 取路径

        public virtual string GetPathDescription() {
            // WholeProject contributes an empty segment, so paths below it start with a slash. For
            // WholeProject > A > B the result is "/A/B". An element with no Element parent gives
            // just its name.
            return IsWholeProject(this) ? "" : ParentAsElement() == null ? GetName() : ParentAsElement().GetPathDescription() + "/" + GetName();
        }

        /// <summary>
        /// Each segment is the sibling index, then "|" and the name, as in "0|P/2|U". WholeProject
        /// is not special-cased here.
        /// </summary>
        public virtual string GetPathDescriptionWithIndex() {
            return ParentAsElement() == null
                                              ? OwnerAsElementList().IndexOf(this) + "|" + GetName()
                                              : ParentAsElement().GetPathDescriptionWithIndex() + "/" + OwnerAsElementList().IndexOf(this) + "|" + GetName();
        }
        #endregion

        #region 伪元素数据模型

        public virtual string GetShortDescription() {
            return ToString();
        }
        #endregion

        #region Method Ovrrides
        public override string ToString() {
            // With mark empty the result still ends in a space, for example "A #5 ". When deleted
            // it becomes "A #5  (deleted)".
            string mark = Removed ? " (deleted)" : "";
            return GetName() + " #" + Ident + " " + mark;
        }
        #endregion
        #region IElement 成员

        int IElement.RemoveThis() {
            return DeleteElement();
        }

        object IElement.Element {
            get { return this; }
        }
        #endregion

        private bool IsWholeProject(Element p) {
            return p is WholeProject;
        }

        [System.NonSerialized]
        private GcCatalog _catalogSet;

        /// <summary>
        /// The nearest GcCatalog above this element, unless one was set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GcCatalog Catalog
        {
            get { return this._catalogSet ?? this.ReversalParent<GcCatalog>(false); }
            set { this._catalogSet = value; }
        }

        [System.NonSerialized]
        private Document _parentDocumentSet;

        /// <summary>
        /// The nearest Document above this element, unless one was set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Document ParentDocument
        {
            get { return this._parentDocumentSet ?? this.ReversalParent<Document>(false); }
            set { this._parentDocumentSet = value; }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string CalcFormula { get; set; }
        public string ClrSource { get; set; }
        public string CompFormula { get; set; }
        public bool CustomAnalze { get; set; }
        public string DwSource { get; set; }
        public ElementType ElementType { get; set; }
        public string EngQty1 { get; set; }
        public string EngQty2 { get; set; }
        /// <summary>
        /// 工程编号 (WBS) of the element: set, or for the project "Catalog Root" and for a catalog "编号" and its
        /// positions under the project (编号1.2: the second catalog under the first); worked out, so not kept in the file.
        /// </summary>
        [XmlIgnore]
        public string GcBhWbs
        {
            get { return _gcBhWbs ?? DefaultGcBhWbs(); }
            set { _gcBhWbs = value; }
        }
        private string _gcBhWbs;
        public string GclClrSource { get; set; }
        public bool IsAutoAdjustXs { get; set; }
        public bool IsForever { get; set; }
        public bool IsGsRow { get; set; }
        public bool IsRation { get; set; }
        public bool IsReportNotSn { get; set; }
        public string IsXmFaMc { get; set; }
        public bool IsZeroLeaf { get; set; }
        public int Is甲供分包 { get; set; }
        public string ParentID { get; set; }
        public static string Propertyname_IsRequired { get; set; }
        public static string Propertyname_IsVisble { get; set; } = nameof(Visible);
        public static string Propertyname_LockModel { get; set; } = "LockModel";
        public double SwitchSHDJ { get; set; }
        public string Tag { get; set; }
        public string Type { get; set; }
        public string XmLsxs { get; set; }
        public string csrs { get; set; }
        public string dj { get; set; }
        public string fbfxgczl { get; set; }
        public string gcl { get; set; }
        public string glfjclf { get; set; }
        public string jxfhsf { get; set; }
        public string qtf { get; set; }
        public string rgf { get; set; }
        public string zcclf { get; set; }
        public string zjf { get; set; }
        public string CompRation { get; set; }

        /// <summary>
        /// The file-adjustment options chosen for the program (read by WjtzXm).
        /// </summary>
        public static MjzOptionSetting MjzOptionJson { get; set; } = new MjzOptionSetting();

        /// <summary>
        /// Calls action for the topmost unit project (Dwgc) above or at this element and for every
        /// element under it; for an element under no unit project, for itself and every element under it.
        /// </summary>
        public void ForEachInTopDw(Action<Element> action) {
            Element top = this;
            for(Element element = this; element != null; element = element.Parent) {
                if(element is Dwgc) {
                    top = element;
                }
            }
            top.ForEachElements<Element>(action, true, true);
        }

        /// <summary>
        /// Marks this element as not calculated; option tells what made its values stale.
        /// </summary>
        public void ResetCalcState(ResetCalcStateOption option) {
            this.InternalSetCalcState(false);
        }

        /// <summary>
        /// The element a summary record stands for: the element itself.
        /// </summary>
        public Element InnerElement {
            get { return this; }
        }

        /// <summary>
        /// Whether the element shows in a filtered element list (true unless a filter hid it).
        /// </summary>
        [XmlIgnore]
        public virtual bool Visible { get; set; } = true;

        [NonSerialized]
        private Element _parentItem;

        /// <summary>
        /// The item this element shows under in an element list (a summary row for its summed
        /// items); its parent element unless a list set another.
        /// </summary>
        [XmlIgnore]
        public Element ParentItem {
            get { return _parentItem ?? this.Parent; }
            set { _parentItem = value; }
        }

        [NonSerialized]
        private ClhzRec _clhz;

        /// <summary>
        /// The element's values by field name, as the material summary reads and writes them.
        /// </summary>
        [XmlIgnore]
        public ClhzRec Clhz {
            get { return _clhz ?? (_clhz = new ClhzRec(this)); }
        }

        /// <summary>
        /// The elements assembled under this one: its child elements (a summary row gives its
        /// summed items).
        /// </summary>
        public virtual List<Element> ChildAssemblyItems {
            get {
                var list = new List<Element>();
                var children = this.GetChildElementList();
                if (children != null)
                    foreach (var child in children)
                        if (child is Element)
                            list.Add((Element)child);
                return list;
            }
        }

        // Values the element list views (ElementListBandHelper) show and edit; each keeps the value last set;
        // not stored with the file (derived elements hold some of these names for their own stored values).
        [XmlIgnore] public string GsFormula { get; set; }
        [XmlIgnore] public string TypeInfo { get; set; }
        [XmlIgnore] public int SortIndex { get; set; }
        [XmlIgnore] public VersionNumber Version { get; set; }
        [XmlIgnore] public string Formula { get; set; }
        [XmlIgnore] public string Rations { get; set; }
        [XmlIgnore] public string ShowFormula { get; set; }
        [XmlIgnore] public string Comid { get; set; }
        [XmlIgnore] public string Ad { get; set; }
        [XmlIgnore] public string FormulaPaperId { get; set; }
        [XmlIgnore] public string AllAreEos { get; set; }
        [XmlIgnore] public DivFactorEnum DivFactor { get; set; }
        [XmlIgnore] public string Remark { get; set; }

        /// <summary>
        /// 元素的修改状态标志（ExistStateFlag 查看）
        /// </summary>
        [XmlIgnore]
        public ElementChangeState ChangeState { get; set; }

        /// <summary>
        /// 元素的修改状态中是否有标志 flag（None 从不算有）
        /// </summary>
        public bool ExistStateFlag(ElementChangeState flag) {
            return flag != ElementChangeState.None && (this.ChangeState & flag) == flag;
        }

        /// <summary>
        /// 宿主工程的信息（IDENT、GCXMNAME、XMNAME …，见 NodeValueChangeExtandEventArgs.ConfigJssAndBl）
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, string> HostFromArr { get; } = new Dictionary<string, string>();

        /// <summary>
        /// 是否是计算项目的标识元素：宿主信息中记有 IDENT
        /// </summary>
        public bool IsJsxmIdent() {
            return this.HostFromArr.ContainsKey("IDENT");
        }

        /// <summary>
        /// 工程量（GetSl）
        /// </summary>
        [XmlIgnore]
        public double Qty {
            get { return this.GetSl(); }
        }

        /// <summary>
        /// 金额（GetJe）
        /// </summary>
        [XmlIgnore]
        public double Money {
            get { return this.GetJe(); }
        }

        /// <summary>
        /// 不展开下级的元素的金额：下级元素金额之和
        /// </summary>
        [XmlIgnore]
        public double ZeroLeafMoney {
            get { return this.OfClass<Element>(false).Where(e => e.Parent == this).Sum(e => e.GetJe()); }
        }

        /// <summary>
        /// 最上层的祖先元素（没有上级时为自己）
        /// </summary>
        [XmlIgnore]
        public Element Root {
            get {
                Element root = this;
                while(root.Parent != null) {
                    root = root.Parent;
                }
                return root;
            }
        }

        /// <summary>
        /// 以 remark 为本元素求出备注并记下
        /// </summary>
        public void SetRemark(Func<Element, string> remark) {
            this.Remark = remark(this);
        }

        /// <summary>
        /// 本元素所在的项目（本元素是项目时为自己，否则最近的上级项目）
        /// </summary>
        public XmItem GetXmItem(Document document) {
            return this as XmItem ?? this.ReversalParent<XmItem>(false);
        }

        /// <summary>
        /// 名为 name 的值（GetValue），没有时为空
        /// </summary>
        public object this[string name] {
            get {
                object value = null;
                return this.GetValue(name, ref value) ? value : null;
            }
            set {
                this.SetExPropValue(name, value);
            }
        }

        /// <summary>
        /// 字段（属性或扩展值）的文字；没有时为空
        /// </summary>
        public string GetFieldValue(string name) {
            object value = this[name];
            return value == null ? null : value.ToString();
        }

        /// <summary>
        /// 把扩展值 name 设为 value
        /// </summary>
        public void SetField(string name, object value) {
            this.SetExPropValue(name, value);
        }

        /// <summary>
        /// The name of NeedDelete, under which commands set it by name.
        /// </summary>
        public static string Propertyname_NeedDelete { get; set; } = nameof(NeedDelete);

        /// <summary>
        /// Whether the element is marked to be deleted (a hidden fee the user removed).
        /// </summary>
        [XmlIgnore]
        public bool NeedDelete { get; set; }

        /// <summary>
        /// The element as the project it stands for: itself when it is one, else the project it belongs to.
        /// </summary>
        public Document ThroughAsDocument() {
            return this as Document ?? this.Document;
        }

        /// <summary>
        /// 序号: an item's own; other elements have none.
        /// </summary>
        [XmlIgnore]
        public virtual string Xh {
            get { return null; }
            set { }
        }

        /// <summary>The text of a field of the element (none: empty).</summary>
        public string GetFieldAsString(string name)
        {
            object value = null;
            return GetValue(name, ref value) ? value?.ToString() ?? "" : "";
        }

        [NonSerialized]
        private bool _grSymbol;

        /// <summary>Whether the element carries the ration-link mark (定额联查标识).</summary>
        public bool IsGrSymbolMemento()
        {
            return _grSymbol;
        }

        /// <summary>Puts the ration-link mark on the element or takes it off.</summary>
        public void SetGrSymbol(bool value)
        {
            _grSymbol = value;
        }

        [NonSerialized]
        private bool _isMarkFlag;

        /// <summary>Whether the element's row is marked (not kept in the file).</summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public bool IsMarkFlag
        {
            get { return _isMarkFlag; }
            set { _isMarkFlag = value; }
        }

        /// <summary>The record of the element's marks, to put them back.</summary>
        public IMemento CreateMemento()
        {
            return new DataMemento(this);
        }

        /// <summary>Whether the element's price takes the 甲供材料 (copied with it).</summary>
        [XmlIgnore]
        public bool IsDjJgclYes { get; set; }

        /// <summary>Whether the element's price takes the safety fee (copied with it).</summary>
        [XmlIgnore]
        public bool IsDjSafeYes { get; set; }

        /// <summary>Whether the element's price takes the 甲供材料 coefficient (copied with it).</summary>
        [XmlIgnore]
        public bool IsDjJgclxishuYes { get; set; }

        /// <summary>The element's amount as shown (text).</summary>
        [XmlIgnore]
        public string hj { get; set; }

        /// <summary>Whether the element is deleted as a deduction (扣减).</summary>
        public bool IsKouJianDelete()
        {
            return this.Deleted;
        }

        /// <summary>Whether the element's amount has a coefficient (its 系数 text is not empty).</summary>
        public bool IsXiShuNotNull()
        {
            return !string.IsNullOrEmpty(this.GetFieldAsString("XS"));
        }

        private string DefaultGcBhWbs()
        {
            if (this is Document)
                return "Catalog Root";
            var catalog = this as GcCatalog;
            if (catalog == null)
                return null;
            var positions = new List<int>();
            for (GcCatalog c = catalog; c != null && !(c is Document); )
            {
                var parent = c.Parent as GcCatalog;
                if (parent == null || parent.Catalogs == null)
                    return null;
                positions.Insert(0, parent.Catalogs.IndexOf(c) + 1);
                c = parent;
            }
            return "编号" + string.Join(".", positions);
        }

        /// <summary>
        /// The material quotation rows of the element (a MaterialQuotetion's); none for other elements.
        /// </summary>
        [XmlIgnore]
        public virtual List<MaterialQuotetionItem> Items
        {
            get { return new List<MaterialQuotetionItem>(); }
        }

        /// <summary>
        /// Whether the element was set to a base value (设定为, a target value): it has one (GetBaseFixValue).
        /// </summary>
        public bool IsBasePaElement()
        {
            return GetBaseFixValue() != null;
        }

        /// <summary>
        /// The base value the element was set to (设定为) and the value it reached; elements keep none here (the
        /// target-value adjustments change the items, not a base of the element), so none.
        /// </summary>
        public BaseFixValue GetBaseFixValue()
        {
            return null;
        }

        /// <summary>
        /// The formulas the element's index was worked out by, the last the latest.
        /// </summary>
        [XmlIgnore]
        public List<GcZbGgsItem> GcZbGgs { get; } = new List<GcZbGgsItem>();

        /// <summary>
        /// The WBS number (GcBhWbs) of the catalog the element stands in (a catalog's: the one above it).
        /// </summary>
        public string GetGcParentCatalogBh()
        {
            for (Element e = Parent; e != null; e = e.Parent)
                if (e is GcCatalog)
                    return e.GcBhWbs;
            return null;
        }

        #region 指标分析的行 (QdAnalyze.ZbViewModelItem)
        /// <summary>The kinds of an element's number.</summary>
        public enum BhType
        {
            /// <summary>The number the bill analysis calculates by (its code).</summary>
            QdCalc = 0,
        }

        /// <summary>The element's number of the kind: a bill item's or line's number (BH), another element's code.</summary>
        public string GetBHEx(BhType type)
        {
            if (this is XmItem)
                return ((XmItem)this).BH;
            if (this is HLItem)
                return ((HLItem)this).BH;
            return Code;
        }

        /// <summary>名称: a bill item's or line's own (MC), another element's name.</summary>
        [XmlIgnore]
        public string MC
        {
            get
            {
                if (this is XmItem)
                    return ((XmItem)this).MC;
                if (this is HLItem)
                    return ((HLItem)this).MC;
                return Name;
            }
        }

        /// <summary>单位: an analysis element's unit; none of another.</summary>
        [XmlIgnore]
        public string DW
        {
            get { var analzed = this as IAnalzeElement; return analzed == null ? null : analzed.DW; }
        }

        /// <summary>数量: a bill item's or line's own (SL), another element's GetSl.</summary>
        [XmlIgnore]
        public double SL
        {
            get
            {
                if (this is XmItem)
                    return ((XmItem)this).SL;
                if (this is HLItem)
                    return ((HLItem)this).SL;
                return GetSl();
            }
        }

        /// <summary>合价 as a number (the index analysis's hj): a bill item's, line's or catalog's amount (HJ), another
        /// element's GetJe. (The text hj is the amount an imported row shows.)</summary>
        [XmlIgnore]
        public double HjAmount
        {
            get
            {
                if (this is XmItem)
                    return ((XmItem)this).HJ;
                if (this is HLItem)
                    return ((HLItem)this).HJ;
                if (this is GcCatalog)
                    return ((GcCatalog)this).HJ;
                return GetJe();
            }
        }

        /// <summary>
        /// Gives the analysis item (指标分析, for a bill item or a line) the element's name (with withName) and code as its comment and variable, and its
        /// amount as its value.
        /// </summary>
        public void CopyPropertyTo(Analyze.QdAnalzeItem item, bool withName)
        {
            if (withName)
                item.Name = Name;
            item.Comment = Name;
            item.Var = Code;
            item.Value = GetJe().ToString();
        }

        /// <summary>
        /// Keeps the element's code, unit, quantity and amount in the tag.
        /// </summary>
        public void CopyMyPropertyToMyTag(Analyze.XmItemTag tag)
        {
            tag.Code = Code;
            tag.Unit = DW;
            tag.Quantity = GetHjYl();
            tag.Amount = GetJe();
        }

        /// <summary>
        /// Puts the element among the tag's gathered elements.
        /// </summary>
        public void CopyMyItemToList(Analyze.XmItemTag tag)
        {
            var element = (IAnalzeElement)this;
            if (!tag.Items.Contains(element))
                tag.Items.Add(element);
        }

        /// <summary>The element's unit price (the amount over the quantity; 0 without a quantity).</summary>
        public double GetCxPrice()
        {
            double sl = GetSl();
            return sl == 0 ? 0 : GetJe() / sl;
        }

        private double _tzxs = 1;

        /// <summary>特征系数: an analysis element's; else the element's own (1 to start).</summary>
        [XmlIgnore]
        public double TZXS
        {
            get { var analzed = this as IAnalzeElement; return analzed != null ? analzed.TZXS : _tzxs; }
            set { var analzed = this as IAnalzeElement; if (analzed != null) analzed.TZXS = value; else _tzxs = value; }
        }

        private string _ljsd;

        /// <summary>累计说明: an analysis element's; else the element's own.</summary>
        [XmlIgnore]
        public string LJSD
        {
            get { var analzed = this as IAnalzeElement; return analzed != null ? analzed.LJSD : _ljsd; }
            set { var analzed = this as IAnalzeElement; if (analzed != null) analzed.LJSD = value; else _ljsd = value; }
        }

        private bool _verified;

        /// <summary>已核对: an analysis element's mark; else the element's own.</summary>
        [XmlIgnore]
        public bool Verified
        {
            get { var analzed = this as IAnalzeElement; return analzed != null ? analzed.Verified : _verified; }
            set { var analzed = this as IAnalzeElement; if (analzed != null) analzed.Verified = value; else _verified = value; }
        }

        /// <summary>送审单价 of the element in the analysis.</summary>
        [XmlIgnore]
        public double SQDJ { get; set; }

        /// <summary>单位系数 of the element in the analysis (1 to start).</summary>
        [XmlIgnore]
        public double DWXS { get; set; } = 1;

        /// <summary>The calculation method (计算方式) of the element, its number as text (none: null).</summary>
        [XmlIgnore]
        public string CalcMethod { get; set; }

        /// <summary>The element's provisional rise rate (临时上浮率).</summary>
        [XmlIgnore]
        public double TmpUpRate { get; set; }

        /// <summary>The calculation kind of the element in the analysis (none unless set).</summary>
        [XmlIgnore]
        public CalcType CalcType { get; set; }
        #endregion

        /// <summary>
        /// The element's service of the type (ElementGroupFilter asks for its analysis library entry, Gslibrary):
        /// the element itself when it is one; elements keep no other services.
        /// </summary>
        public T GetService2<T>() where T : class
        {
            return this as T;
        }

        /// <summary>
        /// The catalog the index analysis last analysed the element in (SetXmList).
        /// </summary>
        [XmlIgnore]
        public GcCatalog AnalzeCatalog { get; private set; }

        /// <summary>
        /// The index analysis analyses the element in the catalog.
        /// </summary>
        public void SetXmList(GcCatalog catalog)
        {
            AnalzeCatalog = catalog;
        }

        /// <summary>
        /// The elements under this one the index analysis looks at: a catalog's bill items, a bill item's lines
        /// (消耗量), none of a line.
        /// </summary>
        public IEnumerable<Element> GetXmList(GcCatalog catalog)
        {
            if (this is GcCatalog gc)
                return gc.XmItems == null ? new List<Element>() : gc.XmItems.Cast<Element>().ToList();
            if (this is XmItem xm)
                return xm.HLItems == null ? new List<Element>() : xm.HLItems.Cast<Element>().ToList();
            return new List<Element>();
        }

        /// <summary>
        /// Gives the element (and the elements of the list) the index formula of the saved template entry:
        /// its formula (Gsx), formula name (Gsmc), accumulated description (Ljsd) and custom-analysis mark.
        /// </summary>
        public void SetXmValue(IEnumerable<Element> list, ZbGsxItem value, GcCatalog parent)
        {
            if (value == null)
                return;
            foreach (var element in new[] { this }.Concat(list ?? Enumerable.Empty<Element>()).Distinct())
            {
                if (element is IAnalzeElement analzed)
                {
                    analzed.ZbGs = value.Gsx;
                    analzed.ZbGsMc = value.Gsmc;
                    analzed.LJSD = value.Ljsd;
                    analzed.IsCustomAnalze = value.IsCustomAnalze;
                }
                element.SetXmList(parent);
            }
        }

        /// <summary>
        /// 拼音码: the first letters of the element's name.
        /// </summary>
        public string PYM
        {
            get { return string.IsNullOrEmpty(Name) ? "" : RaldaZa.QD2013.Data.Common.Utils.PinYinHelper.FirstLetterGo(Name); }
        }

        /// <summary>
        /// 元素名称 (its Name)
        /// </summary>
        public string ElementName
        {
            get { return Name; }
        }

        /// <summary>
        /// 元素路径: the names from the topmost element down to this one, joined by "/".
        /// </summary>
        public string ElementPath
        {
            get { return Parent == null ? Name : Parent.ElementPath + "/" + Name; }
        }

        /// <summary>
        /// The field of that name as a whole number (an enum field its number); 0 when it is none.
        /// </summary>
        public int GetIntValue(string name)
        {
            System.Reflection.PropertyInfo property = GetType().GetProperty(name);
            object value = property != null ? property.GetValue(this, null) : this[name];
            if (value == null)
                return 0;
            if (value is Enum)
                return Convert.ToInt32(value);
            int result;
            return int.TryParse(value.ToString(), out result) ? result : 0;
        }

        /// <summary>编号: a bill item's or line's number (BH), another element's code; the parent's (ParentBH), its
        /// parent element (ParentElement) and its child elements (Children).</summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string BH
        {
            get { return GetBHEx(BhType.QdCalc); }
        }

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string ParentBH
        {
            get { return ParentElement == null ? null : ParentElement.BH; }
        }

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public Element ParentElement
        {
            get { return this.Parent; }
        }

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public List<Element> Children
        {
            get { return this.Childs == null ? new List<Element>() : this.Childs.OfType<Element>().ToList(); }
        }

        /// <summary>
        /// The elements go into the element's children at the index (the end when it is past them).
        /// </summary>
        public void InsertElements(IEnumerable<Element> elements, int index)
        {
            IList list = this.Childs as IList;
            if (list == null)
                return;
            foreach (Element element in elements)
            {
                if (index < 0 || index > list.Count)
                    index = list.Count;
                list.Insert(index++, element);
            }
        }

        /// <summary>
        /// Whether the element's project has changed since it was last calculated (the automatic
        /// calculation recalculates it then): the document's data-changed flag.
        /// </summary>
        [XmlIgnore]
        public bool ClDirty {
            get {
                Document document = this as Document ?? this.Document;
                return document != null && document.DirtyFlags.DocDataChanged;
            }
        }

        /// <summary>
        /// The value of the calculation item name (CalcItems) on the element as a number: the project
        /// cost (工程造价 of the cost summary) for a catalog; else the element's value of that name, 0
        /// when it holds none.
        /// </summary>
        public double I(string name) {
            GcCatalog catalog = this as GcCatalog;
            if (catalog != null && name == RaldaZa.QD2013.QDBusiness.自动计算.CalcItems.工程造价含安全文明施工费) {
                return catalog.gczj.zj;
            }
            object value = null;
            double number;
            return this.GetValue(name, ref value) && value != null && double.TryParse(value.ToString(), out number) ? number : 0;
        }

        private List<RaldaZa.QD2013.Model.控制价.YhCsKzj> _yhCsKzjs;

        /// <summary>
        /// The control-price (控制价) fee settings of the element (a catalog's 安全文明施工费, 其他措施费, ...).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<RaldaZa.QD2013.Model.控制价.YhCsKzj> YhCsKzjs
        {
            get { return _yhCsKzjs ?? (_yhCsKzjs = new List<RaldaZa.QD2013.Model.控制价.YhCsKzj>()); }
        }
    }

    [Serializable]
    public class ValuationElement : IdentElement {
        [NonSerialized]
        [XmlIgnore]
        public bool IsCalcing;

        /// <summary>
        /// 如果该实体派生自DBCalcableElement,则这个值必须保持和数据库中的一致
        /// 任何改变金额的操作必须选中数据库中的值，并完成相应的Undo操作
        /// 通过属性mod改变时，需要完成该步骤
        /// 可能导致金额变化的属性，需要在Undo值中赋值，通过重写Calc方法完成取值？？
        /// 凡是来自数据库的值，必须重写该Undo逻辑
        /// </summary>
        private double je;

        [TreeLeafNode]
        public double JE {
            get {
                return this.je;
            }
            set {
                this.je = value;
            }
        }
        /// <summary>
        /// 内部调用，内容计算金额值
        /// </summary>
        public virtual void UpdateJe() {
        }

        /// <summary>
        /// 金额
        /// </summary>
        /// <returns></returns>
        public override double GetJe() {
            return this.JE;
        }

        /// <summary>
        ///内部调用，将用户添加或更改的扩展信息添加到人材机或主要材料表
        /// calc后由父节点调用，由get或external import调用
        /// 参与计算的扩展属性包括：CalcInline, CalcType, Draw  RoundMethod，DecimalDigitsNumber,WastageRate，用户后添加的属性
        /// 对应的元素为：人材机（ValuationElement）,费用（DbCalcableElement），主要材料表(MainMaterial)
        /// 入口：
        /// 通过添加新的项目导入,LoadFrom2000 add
        /// 通过XmlImportExt import：Document ImportExt method与XmlImportManager.DataInitializeAndNumberLoad
        /// 通过json,txt格式文件导入,同XmlImportExt中流程
        /// </summary>
        /// <param name="type">The type.</param>
        public virtual void GenerateStoreInfo(StoreElementType type) { }

        /// <summary>
        /// 内部调用，将用户添加或更改的扩展信息内容清空
        /// </summary>
        /// <param name="type">The type.</param>
        public virtual void ClearStoreInfo(StoreElementType type) { }

        public ValuationElement() { }

        public ValuationElement(Object owner)
            : base(owner) { }

        public virtual void ForEachStoreInfo(Action<IBaseStoreInfo> action, StoreElementType type) { }


        public void ExeActionBySafeCalc(Action action) {
            // With no CalcEngine the action is not run at all.
            if(this.Document.CalcEngine != null) {
                this.Document.CalcEngine.ExeActionBySafeCalc(action);
            }
        }

        [System.NonSerialized]
        private GcCatalog _gcCatalogSet;

        /// <summary>
        /// The nearest GcCatalog above this element, unless one was set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GcCatalog GcCatalog
        {
            get { return this._gcCatalogSet ?? this.ReversalParent<GcCatalog>(false); }
            set { this._gcCatalogSet = value; }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string 工程量表 { get; set; }

        /// <summary>
        /// 记下本元素名为 propertyName 的属性的值 value（撤销时写回），fieldName 为记录名
        /// </summary>
        protected IMemento CreateFieldMemento(string fieldName, string propertyName, object value) {
            return new ElementFieldMemento(this, fieldName, propertyName, value);
        }

        /// <summary>
        /// 记下本元素的一个子对象 value（id 为其标识，撤销时写回名为 name 的属性，若有）
        /// </summary>
        protected IMemento CreateObjectMemento(string id, string name, object value) {
            return new ElementFieldMemento(this, id, name, value);
        }

        /// <summary>
        /// The element's extension values (such as a fee item's BH, BL or CJLX) stored by name.
        /// </summary>
        private Dictionary<string, object> extPropValues;

        /// <summary>
        /// The extension value stored under name; null when none was stored.
        /// </summary>
        public override object GetExtPropValue(string name) {
            object value = null;
            return this.GetExtPropValue(name, ref value) ? value : null;
        }

        /// <summary>
        /// The extension value stored under name; false, with value unchanged, when none was stored.
        /// </summary>
        public override bool GetExtPropValue(string name, ref object value) {
            object stored;
            if (name != null && this.extPropValues != null && this.extPropValues.TryGetValue(name, out stored)) {
                value = stored;
                return true;
            }
            return base.GetExtPropValue(name, ref value);
        }

        /// <summary>
        /// Stores value under name, replacing what was there.
        /// </summary>
        public override bool SetExPropValue(string name, object value) {
            if (name == null) return base.SetExPropValue(name, value);
            if (this.extPropValues == null) this.extPropValues = new Dictionary<string, object>();
            this.extPropValues[name] = value;
            return true;
        }
    }
}
