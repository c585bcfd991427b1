/*
 * Holds a static, string-keyed set of SubProject templates behind a getter-only property, and each
 * template carries its SubProjectItem list behind a property of a different name.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Utility;
using DevExpress.Spreadsheet;
using RaldaZa.QD2013.QDCommon.Interface;

namespace RaldaZa.QD2013.WorkSpace
{
    /// <summary>
    /// 概算费用配置项。
    /// </summary>
	public abstract class SubProjectRegistry
	{
	    private static Dictionary<string, SubProject> allGsFyMbs;

        public static Dictionary<string, SubProject> AllGsFyMbs
	    {
	        // Returns the shared dictionary itself, so edits made through it affect every caller.
	        get { return allGsFyMbs; }
	    }
	}

    /// <summary>
    /// 概算费用模板。
    /// </summary>
    public class SubProject
    {
        private List<SubProjectItem> dalrenorGsFyItems;

        public List<SubProjectItem> SubProjectItems
        {
            get { return dalrenorGsFyItems; }
        }
    }
}
