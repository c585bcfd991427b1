using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Common
{
    /// <summary>
    /// A price change of an item (OpponentType 200: a unit price): setting it gives the item NewValue,
    /// undoing it gives back OldValue.
    /// </summary>
    public class HistoryMemento : IMemento
    {
        public HistoryMemento(IDocumentWorkspace workspace)
        {
            Workspace = workspace;
        }

        public IDocumentWorkspace Workspace { get; private set; }

        /// <summary>
        /// A step of one value (no structure changes).
        /// </summary>
        public bool IsSmallMemento { get; set; }

        public double OldValue { get; set; }

        public double NewValue { get; set; }

        /// <summary>
        /// The item whose price changes (an HLItem, or the price row of one).
        /// </summary>
        public object SourceHLItem { get; set; }

        private HLItem Item
        {
            get
            {
                var row = SourceHLItem as RaldaZa.QD2013.Model.HYGL.PriceRow;
                return row != null ? row.Item : SourceHLItem as HLItem;
            }
        }

        public int OpponentType { get; set; }

        /// <summary>
        /// The price-table row the change shows in.
        /// </summary>
        public object OpponentTarget { get; set; }

        /// <summary>
        /// Gives the item the new price.
        /// </summary>
        public void Set()
        {
            Apply(NewValue);
        }

        private void Apply(double value)
        {
            HLItem item = Item;
            if (item == null)
                return;
            item.Da = value;
            item.DJ = value;
            Document document = Workspace == null ? null : Workspace.Document;
            RaldaZa.QD2013.Model.HYGL.PriceRow.Recalculate(document, item, true);
        }

        /// <summary>
        /// Gives the item back the old price; the returned step sets the new one again.
        /// </summary>
        public IMemento Undo()
        {
            Apply(OldValue);
            return new HistoryMemento(Workspace)
            {
                IsSmallMemento = IsSmallMemento,
                OldValue = NewValue,
                NewValue = OldValue,
                SourceHLItem = SourceHLItem,
                OpponentType = OpponentType,
                OpponentTarget = OpponentTarget
            };
        }

        public void UndoIt()
        {
            Undo();
        }

        public void FocusToElement(Action<object> focusAction)
        {
            if (focusAction != null && Item != null)
                focusAction(Item);
        }

        public IElement GetElement
        {
            get { return Item; }
        }

        public MementoKind GetKind()
        {
            return default(MementoKind);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Sets the price-change steps a monitor gathered and keeps the monitor as one step of the history.
    /// </summary>
    public class MementoSaveManager
    {
        private readonly HistoryStack _history;

        public MementoSaveManager(HistoryStack history)
        {
            _history = history;
        }

        public void SaveMemento(GenAndSetMementoMonitor monitor)
        {
            foreach (IMemento memento in monitor)
            {
                HistoryMemento change = memento as HistoryMemento;
                if (change != null)
                    change.Set();
            }
            if (_history != null)
                _history.PushNewMemento(monitor);
        }
    }

    /// <summary>
    /// 价格表: the row an item's price shows in.
    /// </summary>
    public static class HLTablePriceChanger
    {
        public static RaldaZa.QD2013.Model.HYGL.PriceRow Convert(IDocumentWorkspace workspace, HLItem item)
        {
            return new RaldaZa.QD2013.Model.HYGL.PriceRow(item);
        }
    }

    public static class MD5Encrypt
    {
        /// <summary>
        /// The MD5 of the text's UTF-8 bytes as 32 lower-case hex digits.
        /// </summary>
        public static string Encrypt(string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text ?? string.Empty));
                return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
            }
        }
    }
}
