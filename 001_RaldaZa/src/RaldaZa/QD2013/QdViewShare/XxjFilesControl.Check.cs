using System.IO;
using System.Linq;
using System.Windows.Forms;
using CxXxjDbLibrary;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QdViewShare.问题分析.Actions;

namespace RaldaZa.QD2013.QdViewShare
{
    /// <summary>
    /// The panel in a 信息价检查 window: the project it checks, the checks it shows and their progress.
    /// </summary>
    public partial class XxjFilesControl
    {
        private Document _document;
        private int _barStep;

        /// <summary>
        /// The project checked; setting it sets the panel up for the project's material table (a project without one:
        /// an empty table of its own).
        /// </summary>
        public Document Document
        {
            get { return _document; }
            set
            {
                _document = value;
                if (value != null)
                    Init(value.GcClTable ?? new GcClTable());
            }
        }

        /// <summary>The information-price check shown, with the checks that go with it.</summary>
        public InfoProceFileError infoProceFileError { get; set; }

        /// <summary>Whether a check's row is ticked (only ticked checks are run again).</summary>
        public bool CheckColumn(DocumentError error)
        {
            return error != null && (error.IsSelect || error.ErrType > 0);
        }

        /// <summary>The checks' progress, a step each.</summary>
        public int BarStep
        {
            get { return _barStep; }
        }

        public void SetBarStep(int step)
        {
            _barStep = step;
        }

        public void BeginRefreshBarAndButton()
        {
            TryInvoke(Refresh);
        }

        /// <summary>
        /// The file chosen in the panel (a listed file on disk) becomes the project's information-price file
        /// while it has none; then the checks are run again. True when none still finds a problem.
        /// </summary>
        public bool CheckPriceInfo()
        {
            InfoPrice chosen = GetAllIlbXxjItems().FirstOrDefault(p => p.Name == cbxMachineSet.Text && File.Exists(p.Path));
            if (chosen != null && Document != null && Document.Info != null && string.IsNullOrEmpty(Document.Info.InformationFile))
            {
                var db = new CxXxjDbManager(chosen.Path);
                Document.ListInfoPrice = db.GetInfoPriceList();
                db.Close();
                Document.Info.InformationFile = chosen.Path;
            }
            var errors = infoProceFileError == null || infoProceFileError.DocErrorList == null
                ? new System.Collections.Generic.List<DocumentError>()
                : infoProceFileError.DocErrorList.Where(CheckColumn).ToList();
            int step = 0;
            SetBarStep(step);
            foreach (DocumentError error in errors)
            {
                if (error is InfoProceFileError && InfoProceFileError.CheckAndCrate(new CheckArg { Document = error.Document ?? Document }) == null)
                    error.ErrType = 0;
                else
                    error.Check();
                SetBarStep(++step);
            }
            BeginRefreshBarAndButton();
            return errors.All(p => p.ErrType == 0);
        }
    }
}
