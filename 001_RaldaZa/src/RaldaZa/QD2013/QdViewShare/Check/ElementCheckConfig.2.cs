/*
 * Abstract class whose static state holds a config path, a list of ElementCheckPlan objects, and
 * ElementCheckItem entries keyed by string.
 */
using System.Collections.Generic;
using RaldaZa.CommonLib;
using RaldaZa.QD2013.Business;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Check
{
	public abstract class ElementCheckConfig
	{
        private static string _configPath;
        private static List<ElementCheckPlan> _plans;
        private static Dictionary<string, ElementCheckItem> _checkItems;
	}
}
