/*
 * Holds the state of a Windows Forms dialog that works with a DevExpress worksheet: a config
 * helper, a progress form, start and end rows, and two lists of match models, one full and one
 * selected. Most state fields are hidden from debugger variable windows. A few untyped fields,
 * such as rowFilter, errorLog, exportPath, templatePath and importOptions, are public, so code
 * outside the form can read and replace them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using RaldaZa.ImportExcelHelpersV2;
using DevExpress.Spreadsheet;

namespace ExcelImportForms
{
    class ExcelImportForm : Form
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isBusy;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ExcelFaConfigHelper configHelper;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ProgressForm progressForm;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int currentIndex;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<MatchModel> matchModels;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<MatchModel> selectedMatchModels;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string fileName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string faName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Worksheet worksheet;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int startRow;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int endRow;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool firstFlag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool secondFlag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool thirdFlag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int selectedIndex;

        private object control1;

        public object rowFilter;

        private object control2;

        private object control3;

        private object control4;

        private object control5;

        private object control6;

        private object control7;

        private object control8;

        private object control9;

        private object control10;

        public object errorLog;

        private object control11;

        private object control12;

        private object control13;

        private object control14;

        private object control15;

        private object control16;

        private object control17;

        private object control18;

        private object control19;

        private object control20;

        public object exportPath;

        public object templatePath;

        private object control21;

        public object importOptions;

        private object control22;

        private object control23;

        private object control24;

        private object control25;

        private object control26;

        private object control27;

        private object control28;

        private object control29;

        private object control30;

        private object control31;

        private object control32;

        private object control33;

        private object control34;

        /// <summary>
        /// SheetName is a public auto-property kept apart from the private worksheet field, so
        /// setting it only stores the string and does not change that field.
        /// </summary>
        public string SheetName { get; set; }

        /// <summary>
        /// Pairs a sheet's name with an integer index; both properties are publicly settable, so an
        /// instance holds whatever values the caller last assigned.
        /// </summary>
        internal class SheetInfo
        {
            public string Name { get; set; }

            public int Index { get; set; }
        }
    }
}
