using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.Caches;
using RaldaZa.QD2013.Excel.File;
using RaldaZa.QD2013.ModelControls.Global;
using RaldaZa.QD2013.Runtime;

namespace App.Misc
{
	/// <summary>
	/// Holds the current project for code that needs it.
	/// </summary>
	internal class ProjectContext
	{ 
		private object project;
	}
}
