/*
 * Detects and mends unexecuted file adjustments listed in the add-in settings. The static
 * CheckAndCrate scans CSettings.AddinSetting.XGTZXMLB for entries that carry a
 * ProcessFileAdjustment but are not executed, and builds one error row that names them all. When
 * the row's button is pressed, Operation first asks the NoFileAdjustment form. The form signals OK
 * by leaving the shared Success instance on its FileAdjustmentError property. Only after that, and
 * only if the form's IsExe is ticked, does each adjustment entry's update callback run and each
 * Dwgc's change calculation get redone.
 */
namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    using RaldaZa;
    using RaldaZa.QD2013;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QDBusiness;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;

    public partial class FileAdjustmentError : DocumentError
    {
        private int _index;
        private bool _isExe;
        private string _region;

        /// <summary>
        /// Delegates to the parameterless overload, so the outcome rests on the add-in settings
        /// alone and not on the document in arg.
        /// </summary>
        public static FileAdjustmentError CheckAndCrate(CheckArg arg)
        {
            return CheckAndCrate();
        }

        public override bool Operation()
        {
            if (!this.AskOptions())
            {
                return false;
            }
            // An unticked IsExe still counts as a handled mend: Operation returns true without
            // touching the document.
            if (this.IsExe)
            {
                // Runs UpdateProc for every entry that carries a ProcessFileAdjustment, whether or
                // not it is executed; entries without one are filtered out first.
                using (IEnumerator<WjtzXm> enumerator3 = CSettings.AddinSetting.XGTZXMLB.Where(p => p.ProcessFileAdjustment != null).GetEnumerator())
                {
                    while (enumerator3.MoveNext())
                    {
                        Action<Document> updateProc = enumerator3.Current.UpdateProc;
                        if (updateProc != null)
                        {
                            updateProc(base.Document);
                        }
                    }
                }
                foreach (Dwgc dwgc in base.Document.Dwgcs)
                {
                    // With no region chosen, the static ExeChange recalculates this Dwgc by its
                    // position in Dwgcs. Otherwise a configured QdChangeFx, restricted to Region,
                    // runs inside a QueueWork.
                    if (string.IsNullOrWhiteSpace(this.Region))
                    {
                        QdChangeFx.ExeChange(base.Document, false, true, 1, base.Document.Dwgcs.IndexOf(dwgc), -1);
                    }
                    else
                    {
                        QdChangeFx f = new QdChangeFx();
                        f.Document = base.Document;
                        f.GenConvert = true;
                        f.IsCurrent = false;
                        f.IsUpdateCallback = false;
                        f.Mode = QdChangeFx.EzCalMode.自动狭义调整子目;
                        f.RegionIndex = base.Document.Dwgcs.IndexOf(dwgc);
                        f.Region = this.Region;
                        f.Work = base.Work;
                        // A non-empty ErrorMessage from the QueueWork is passed on to Work, and
                        // the loop then goes on to the next Dwgc.
                        QueueWork<Document> work = new QueueWork<Document>(delegate {
                            f.Start();
                            return true;
                        }, o => o);
                        work.Process(base.Document);
                        if (!string.IsNullOrWhiteSpace(work.ErrorMessage))
                        {
                            this.Work.SendMessage(work.ErrorMessage);
                        }
                    }
                }
            }
            return true;
        }

        public override bool GetParams()
        {
            return false;
        }

        public override void DefaultSet()
        {
        }

        public override void Check()
        {
        }

        public override int Index
        {
            get
            {
                return this._index;
            }
            set
            {
                this._index = value;
            }
        }

        public bool IsExe
        {
            get
            {
                return this._isExe;
            }
            set
            {
                this._isExe = value;
            }
        }

        public string Region
        {
            get
            {
                return this._region;
            }
            set
            {
                this._region = value;
            }
        }

        /// <summary>
        /// Reported while a file adjustment of the settings that brings a fee-rate adjustment has not
        /// been executed on the project (nor been turned down in the mend's form).
        /// </summary>
        public static FileAdjustmentError CheckAndCrate()
        {
            // Example: entries A (executed) and B and C (not executed), each with a
            // ProcessFileAdjustment, give content ending in "B、C". If all are executed, or none
            // carries a ProcessFileAdjustment, no error is made.
            if (!CSettings.AddinSetting.XGTZXMLB.Any(p => p.ProcessFileAdjustment != null && !p.IsExec))
            {
                return null;
            }
            return new FileAdjustmentError {
                ItemName = "费率取定调整文件",
                ErrType = 1,
                ErrorContent = "工程未执行费率取定调整文件：" + string.Join("、", CSettings.AddinSetting.XGTZXMLB.Where(p => p.ProcessFileAdjustment != null && !p.IsExec).Select(p => p.Name)),
                ShowSetButton = true,
                SetContent = "处理"
            };
        }

        /// <summary>
        /// What the adjustment form records: OK gives Success, cancel gives Cancle.
        /// </summary>
        public static readonly FileAdjustmentError Success = new FileAdjustmentError();
        public static readonly FileAdjustmentError Cancle = new FileAdjustmentError();

        /// <summary>
        /// Whether the adjustment file is executed, asked in the NoFileAdjustment form; false when the
        /// user cancels.
        /// </summary>
        private bool AskOptions()
        {
            if (base.Document.Info == null)
            {
                // A project made from no template file holds no file information: the form reads an empty one.
                base.Document.Info = new TempleteInfo();
            }
            using (NoFileAdjustment form = new NoFileAdjustment { Document = base.Document, FileAdjustmentError = this })
            {
                form.Init();
                form.ShowDialog();
                // Reference comparison with the shared Success instance. The form starts with this
                // error assigned, so closing it unchanged, or leaving Cancle, counts as a cancel.
                if (form.FileAdjustmentError != Success)
                {
                    return false;
                }
                this.IsExe = form.IsExe;
            }
            return true;
        }
    }
}
