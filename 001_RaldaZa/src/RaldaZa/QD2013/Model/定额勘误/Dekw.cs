/*
 * Tracks which correction files have been applied. Dekw holds DekwItem entries, each named by MC
 * and carrying an executed flag, and its methods look an entry up by name and then set or read
 * that flag. Lookups take the first entry whose MC matches, so any later entry with the same name
 * is never touched. DekwItems starts null and every method reads it, so it must be assigned before
 * any of them is called.
 */
using System;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Model.定额勘误
{
    [Serializable]
    public sealed class Dekw : Element
    {
        public Dekw() : base()
        {
        }
        public Dekw(object owner) : base(owner)
        {
        }
        #region 模型实现
        private ElementList<DekwItem> m_dekwItems = null;
        public ElementList<DekwItem> DekwItems
        {
            get { return m_dekwItems; }
            set { m_dekwItems = value; }
        }

        public DekwItem FindKwwj(string mc)
        {
            // Compares names with string ==, which is case-sensitive, and returns null when no
            // entry matches.
            return DekwItems.FirstOrDefault<DekwItem>(x => { return x.MC == mc; });
        }
        public bool IsKwwjExecuted(string mc)
        {
            DekwItem kwwj = FindKwwj(mc);
            // A name that has no entry reads as not executed rather than failing.
            return kwwj != null && kwwj.IsExecuted;
        }
        public void SetKwwjExecuted(string mc,bool executed)
        {
            // The name must already exist, because FindKwwj returns null otherwise and setting the
            // flag on null throws.
            FindKwwj(mc).IsExecuted = executed;
        }
        public void AddKwwj(string mc)
        {
            DekwItem kwwj = FindKwwj(mc);
            // Adding a name that is already present adds no duplicate; it only sets the existing
            // entry's flag back to true.
            if (kwwj == null)
            {
                DekwItems.Add(new DekwItem() { MC = mc, IsExecuted=true});
            }
            else
            {
                kwwj.IsExecuted = true;
            }
        }

        public void CancelKwwj(string mc)
        {
            DekwItem kwwj = FindKwwj(mc);
            if (kwwj == null)
            {
                ;//不存在，忽略
            }
            else
            {
                kwwj.IsExecuted = false;
            }
        }
        #endregion

        // Plain values the callers read and write; each keeps the value last set.
        public string bh { get; set; }
    }

    [Serializable]
    public sealed class DekwItem : Element
    {
        public DekwItem() : base()
        {
        }
        public DekwItem(object owner) : base(owner)
        {
        }
        
        #region MC
        /// <summary>
        /// 勘误文件名称
        /// </summary>
        public string MC
        {
            // Reads with "" as the fallback value.
            get { return this.GetPropertyValue(x => x.MC, ""); }
            set { this.SetPropertyValue(x => x.MC, value); }
        }
        #endregion

        #region IsExecuted
        public bool IsExecuted
        {
            get { return this.GetPropertyValue(x => x.IsExecuted, false); }
            set { this.SetPropertyValue(x => x.IsExecuted, value); }
        }
        #endregion 

    }
}
