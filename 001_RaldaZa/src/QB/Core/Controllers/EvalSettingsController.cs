/*
 * Reads the evaluation settings once, at construction, from section QBDesign.Evaluation and key
 * EvalSettings of the settings service, and keeps them in a private field; Initialize does
 * nothing.
 */
using QB.Fx.Applications.Services;
using QB.Main.Modules.Domain;
using QB.Main;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;

namespace QB.Core.Controllers
{
    [Export, ComVisible(false)]
    public class EvalSettingsController
    {
        EvalSettings _settings;
        [ImportingConstructor]
        public EvalSettingsController(ISettingsService settingsService)
        {
            _settings = settingsService.GetValue<EvalSettings>("QBDesign.Evaluation", "EvalSettings");
        }
        public void Initialize()
        {
        }
    }
}
