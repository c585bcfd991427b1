/*
 * Holds a single project object as its only state.
 */
using RaldaZa.Framework.Core;

namespace App.Misc
{
	internal class ProjectContext
	{ 
		private object project;
	}
}
