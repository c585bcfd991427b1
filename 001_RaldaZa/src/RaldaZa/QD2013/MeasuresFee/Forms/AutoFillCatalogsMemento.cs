/*
 * An undo record for control-price fee settings. The constructor copies the amount, dirty state
 * and automatic-calculation flag of every setting under every catalog of the document; UndoIt
 * writes those values back onto the same setting objects.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.控制价;

namespace RaldaZa.QD2013.MeasuresFee.Forms
{
    /// <summary>
    /// The control-price fee settings of every catalog of a project as they stood (amount, who set it, 自动计算);
    /// UndoIt puts them back.
    /// </summary>
    public class AutoFillCatalogsMemento : IMemento
    {
        /// <summary>
        /// Each tuple holds the setting object, its Kzj, its Dirty value and its ZDSGFZJF flag at
        /// the time of capture.
        /// </summary>
        private readonly List<Tuple<YhCsKzj, double, YhS.YhKzjDirty, bool>> _settings = new List<Tuple<YhCsKzj, double, YhS.YhKzjDirty, bool>>();

        public AutoFillCatalogsMemento(Document document)
        {
            // A null document leaves the list empty, so UndoIt then changes nothing.
            if (document == null)
                return;
            foreach (GcCatalog catalog in document.GcService.Catalogs)
                foreach (YhCsKzj setting in catalog.YhCsKzjs)
                    _settings.Add(Tuple.Create(setting, setting.Kzj, setting.Dirty, setting.ZDSGFZJF));
        }

        public IMemento Undo()
        {
            UndoIt();
            // No redo record is produced.
            return null;
        }

        public void FocusToElement(Action<object> focusAction)
        {
        }

        public IElement GetElement
        {
            get { return null; }
        }

        public void UndoIt()
        {
            foreach (var setting in _settings)
            {
                // Values go back onto the captured objects, so settings added after capture are
                // not touched.
                setting.Item1.Kzj = setting.Item2;
                setting.Item1.Dirty = setting.Item3;
                setting.Item1.ZDSGFZJF = setting.Item4;
            }
        }

        public MementoKind GetKind()
        {
            return MementoKind.None;
        }

        public void Dispose()
        {
        }
    }
}
