/*
 * HlHsExp pairs an expression with an HsId, written as "exp:id", and takes its Priority from the
 * expression text. HlHsExpHelper edits the ParentHsExpList of one HLItem in place and, after each
 * expand or removal, refreshes the item, its owning HlItemList and its parent HLGroupItem.
 * HsExpHelper does the same parsing and removal on a standalone list built from a string, with no
 * item to refresh.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    public class HlHsExp : Element
    {
        long hsId;
        public long HsId {
            get { return hsId; }
            set { hsId = value; }
        }
        string exp;
        public string Exp {
            get { return exp; }
            // Priority is the number left after every "hs" is removed: "hs3" sets 3, while text
            // that does not parse, such as "wtj", leaves Priority unchanged.
            set {
                exp = value;
                int p;
                if (exp != null && int.TryParse(exp.Replace("hs", ""), out p))
                {
                    Priority = p;
                }
            }
        }

        int priority;
        public int Priority {
            get { return priority; }
            set { priority = value; }
        }

        public HlHsExp()
        {

        }
        public HlHsExp(string fullExp)
        {
            Split(fullExp);
        }

        public void Split(string fullExp)
        {
            // A string without ':' becomes the expression with HsId 0; "hs2:15" gives Exp "hs2",
            // HsId 15 and Priority 2, and anything after a second ':' is ignored.
            string[] arr = fullExp.Split(new char[] { ':' });
            if (arr.Length < 2)
            {
                HsId = 0;
                Exp = fullExp;
            }
            else
            {
                Exp = arr[0];
                HsId = Convert.ToInt64(arr[1]);
            }
        }
        public override string ToString()
        {
            return string.Format("{0}:{1}", Exp, HsId );
        }
    }
    public class HlHsExpHelper : IDisposable
    {
        HLItem _hlItem;
        internal  readonly HlHsExpList HsExpList;
       
        public HlHsExpHelper(HLItem hlItem)
        {
            _hlItem = hlItem;
            HsExpList = hlItem.ParentHsExpList;
        }
        public void Expand()
        {
            string exp = _hlItem.GetExps();
            HsExpList.Expand(exp);
            ExpandComplete();
        }
        public bool CalcelHs(long hsId)
        {
            bool b = HsExpList.RemoveById(hsId);
            ExpandComplete();
            return b;
        }

        public HlHsExp GetById(long hsId)
        {
            return HsExpList.GetById(hsId);

        }
        /// <summary>
        /// Run after every change so the item, its owning HlItemList and its HLGroupItem (hs
        /// expression, Xs values and the replaced item) all see the new list.
        /// </summary>
        void ExpandComplete()
        {
            _hlItem.ExpandHsExpComplete();
            HlItemList hl = _hlItem.Owner as HlItemList;
            if (hl != null)
            {
                hl.RefreshXs();
            }
            HLGroupItem g = _hlItem.Parent as HLGroupItem;
            if (g != null)
            {
                g.ChangedHsExp();
                g.RefreshXs();
                g.ReplaceXsItemChanged(_hlItem);
            }

        }

        public void SaveChanged()
        {
            _hlItem.SaveChanged();
        }

        /// <summary>
        /// Saves and refreshes only once: later calls find _hlItem null and do nothing.
        /// </summary>
        public void Dispose()
        {
            if (_hlItem != null)
            {
                SaveChanged();
                ExpandComplete();
                _hlItem = null;
            }
        }
    }
    public class HsExpHelper: IDisposable
    {
        internal HlHsExpList HsExpList;

        public HsExpHelper(string exp)
        {
            HsExpList = new HlHsExpList();
            HsExpList.Expand(exp);
        }
        public void Expand(string exp)
        {
            HsExpList.Expand(exp);
        }
        public bool CalcelHs(long hsId)
        {
            return HsExpList.RemoveById(hsId);
        }
        public override string ToString()
        {
            return HsExpList.ToString();
        }
        public void Dispose()
        {
            if (HsExpList != null)
            {
                HsExpList.Clear();
                HsExpList = null;
            }
        }
    }
}
