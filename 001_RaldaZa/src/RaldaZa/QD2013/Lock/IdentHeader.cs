// Stand-in: the lock's identity header (IdentHeader.Instance.MyLockInfo) that the exchange-file
// exports read the lock names from. The program reads no lock, so the stand-in holds none: no
// lock content, no lock name.
using System;
using System.Collections.Generic;
using System.Text;

namespace RaldaZa.QD2013.Lock
{
    /// <summary>
    /// One content of a lock (a product it carries); it writes its name into a text.
    /// </summary>
    public abstract class ILockContent
    {
        public abstract void SetLockName(StringBuilder sb);

        /// <summary>
        /// Hands each content to each with the text, and gives the text that results.
        /// </summary>
        public static string EachItem<TItem, TResult>(IEnumerable<TItem> items, StringBuilder sb, Action<StringBuilder, TItem> each)
        {
            foreach (TItem item in items)
                each(sb, item);
            return sb.ToString();
        }
    }

    public sealed class MyLockInfo
    {
        private readonly List<ILockContent> lockContents = new List<ILockContent>();

        /// <summary>
        /// None: no lock is read.
        /// </summary>
        public IEnumerable<ILockContent> LockContents
        {
            get { return lockContents; }
        }
    }

    public sealed class IdentHeader
    {
        private static readonly IdentHeader instance = new IdentHeader();
        private readonly MyLockInfo myLockInfo = new MyLockInfo();

        public static IdentHeader Instance
        {
            get { return instance; }
        }

        public MyLockInfo MyLockInfo
        {
            get { return myLockInfo; }
        }
    }
}
