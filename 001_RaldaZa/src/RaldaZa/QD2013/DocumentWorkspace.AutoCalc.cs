namespace RaldaZa.QD2013
{
    // The automatic calculation view and model of DocumentWorkspace; no menu or command starts them (the third field of DocumentWorkspace.Unused.cs, a price-info form, stays out with it).
    public partial class DocumentWorkspace
    {
        private RaldaZa.QD2013.QdViewShare.自动计算.AutoCalcView _autoCalcView;
        private RaldaZa.QD2013.QDBusiness.自动计算.AutoCalcModel _autoCalcModel;

        /// <summary>
        /// 自动计算: shows the automatic calculation view at the workspace's right and starts the run
        /// (the project is recalculated whenever it changed and the report written from setting);
        /// while it runs, a second call stops it and hides the view. True when it now runs.
        /// </summary>
        public bool SwitchAutoCalc(RaldaZa.QD2013.QDBusiness.自动计算.AutoCalcSetting setting)
        {
            if (this._autoCalcModel != null)
            {
                this._autoCalcView.CloseAutoCalc();
                this._autoCalcView.Visible = false;
                this._autoCalcModel.Dispose();
                this._autoCalcModel = null;
                return false;
            }
            this._autoCalcModel = new RaldaZa.QD2013.QDBusiness.自动计算.AutoCalcModel(this.Document, this.Calctor) { Setting = setting };
            if (this._autoCalcView == null)
            {
                this._autoCalcView = new RaldaZa.QD2013.QdViewShare.自动计算.AutoCalcView { Dock = System.Windows.Forms.DockStyle.Right, Width = 260 };
                this.Controls.Add(this._autoCalcView);
                this._autoCalcView.BringToFront();
                // A run still going when the window closes is stopped with it.
                this.FormClosed += (sender, e) =>
                {
                    if (this._autoCalcModel != null)
                        this.SwitchAutoCalc(null);
                };
            }
            this._autoCalcView.Init(this._autoCalcModel);
            this._autoCalcView.OpenAutoCalc();
            return true;
        }
    }
}
