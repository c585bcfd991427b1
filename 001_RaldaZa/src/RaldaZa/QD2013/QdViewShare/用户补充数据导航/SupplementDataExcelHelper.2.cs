/*
 * Instance state around an NPOI IWorkbook: a map from int to Field and an int row index.
 */
namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    using Newtonsoft.Json;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    using System.Collections.Generic;

    public class SupplementDataExcelHelper
    {
        private Dictionary<int, Field> fields;
        private int rowIndex;
        private IWorkbook workbook;
    }
}
