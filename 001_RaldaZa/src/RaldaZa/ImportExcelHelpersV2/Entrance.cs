/*
 * Entrance declares members for turning worksheet rows into objects. Each generic method is
 * limited to types with a public parameterless constructor, so it can create T instances.
 * Non-generic counterparts take a System.Type and return object; in those, a MethodInfo for adding
 * items and a ref object list stand in for List<T>. Reflection PropertyInfo maps keyed by string
 * carry values into instance properties.
 */
using DevExpress.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Reflection;
using QB.Main.Modules.Domain;
using QB.Main.Modules.ProjectManagerNew.BatchProcess;
using QB.Main.Modules.ProjectManagerNew.CommonFun.ExcelBase.Config;
using QB.Main.Modules.ProjectManagerNew.CommonFun.SpecialExcelHelper;

namespace RaldaZa.ImportExcelHelpersV2
{
    public class Entrance
    {
        public string SheetName { get { return default(string); } set { } }
        public ExcelFaConfigHelper Config { get { return default(ExcelFaConfigHelper); } set { } }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string sheetName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ExcelFaConfigHelper config;

        /// <summary>
        /// NoInlining keeps SetValue as its own stack frame, so it is never merged into its
        /// callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetValue(System.Collections.Generic.Dictionary<string, System.Reflection.PropertyInfo> propertyInfo, object instance, object value, string valueType)
        {
        }
        private Dictionary<string, string> GetValues(Worksheet worksheet, int row, FrmExcelView frmExcelView)
        {
            return default(Dictionary<string, string>);
        }
        /// <summary>
        /// With its defaults, this call uses the scheme and option configuration, skips
        /// confirmation, allows row identification and passes the given page text.
        /// </summary>
        public List<T> GetRowData<T>(string configFile, bool useFaAndOption = true, string defaultFa = null, string fileName = null, bool isBanIdent = false, bool skipConfirm = true, string pageText = "分部分项") where T : new()
        {
            return default(List<T>);
        }
        /// <summary>
        /// The out newFileName must be assigned on every return path, including early ones.
        /// </summary>
        public List<T> GetRowDataHideForm<T>(object parentForm, out string newFileName, string configFile, bool useFaAndOption = true, string defaultFa = null, string fileName = null) where T : new()
        {
            newFileName = default(string);
            return default(List<T>);
        }
        private List<T> GetExcelRows<T>(FrmExcelView frmExcelView) where T : new()
        {
            return default(List<T>);
        }

        private List<T> GetExcelRowsOfUnident<T>(FrmExcelView frmExcelView) where T : new()
        {
            return default(List<T>);
        }

        /// <summary>
        /// Because i and list are passed by ref, any row advance or list replacement made here is
        /// visible to the caller.
        /// </summary>
        private bool IdentRows<T>(FrmExcelView frmExcelView, Worksheet worksheet, Dictionary<string, PropertyInfo> typeArr, string titleRowData, ref int i, ref List<T> list) where T : new()
        {
            return default(bool);
        }
        public T GetData<T>(string configFile, bool useFaAndOption = true, string defaultFa = null, bool isBanIdent = false) where T : new()
        {
            return default(T);
        }
        private object GetExcelRows(FrmExcelView frmExcelView, Type t)
        {
            return default(object);
        }
        private object GetExcelRowsOfUnident(FrmExcelView frmExcelView, Type type)
        {
            return default(object);
        }

        /// <summary>
        /// This mirrors the generic IdentRows, but addMethod and the ref object list replace
        /// List&lt;T&gt;, so items go in through reflection.
        /// </summary>
        private bool IdentRows(FrmExcelView frmExcelView, Worksheet worksheet, MethodInfo addMethod, Type type, Dictionary<string, PropertyInfo> typeArr, string titleRowData, ref int i, ref object list)
        {
            return default(bool);
        }
    }
}
