/*
 * Represents a special-operation entry. The XML form keeps nothing from its element. The window
 * form re-checks a worksheet's rows whose first cell holds IdentRow.BillIdent or
 * IdentRow.RationIdent.
 */
using System.Xml.Linq;


/// <summary>
/// 为达到通用性，excel转FA文件
/// 在项目中为TZJ或者进度款时竖向栏目名称为 清单编码 而此次为 编码
/// 现在通过配制实现 将需调整的栏目名称+value写到配制文件中
/// 转换时替换即可
/// </summary>
namespace RaldaZa.ImportExcelHelpersV2
{
    /// <summary>
    /// 特殊操作标识对象
    /// </summary>
    public class SpecialOperate : XeItem
    {
        #region Properties
        public string Name { get; set; }
        public string HiddenCellValue { get; set; }

        #endregion

        #region Construector
        public SpecialOperate(XElement element)
        {
            LoadElement(element);
        }

        /// <summary>清单识别窗口中对当前表的识别结果再检查</summary>
        internal SpecialOperate(DevExpress.Spreadsheet.Worksheet sheet, object file, FrmExcelView form)
        {
            // Name is the text of file, or null when file is null.
            Name = file == null ? null : file.ToString();
        }

        internal EditorValueChangedOperateType OperateType { get; set; }

        /// <summary>标为清单/定额的行,编码已改得不再是清单/定额编码时重新识别</summary>
        internal void Operate(DevExpress.Spreadsheet.Worksheet sheet)
        {
            if (sheet == null) return;
            var used = sheet.GetUsedRange();
            // Scans from row 0 to the last used row, regardless of where the used range starts.
            for (int r = 0; r <= used.BottomRowIndex; r++)
            {
                var ident = sheet[r, 0].GetText().Trim();
                if (ident != IdentRow.BillIdent && ident != IdentRow.RationIdent) continue;
                // The identifier is recomputed over the columns up to the last used one and
                // written back only when it differs, so unchanged rows are not touched.
                var now = IdentRow.IdentOf(sheet, r, used.RightColumnIndex);
                if (now != ident) sheet[r, 0].Value = now;
            }
        }

        #endregion

        /// <summary>
        /// Empty, so an instance built from XML has Name and HiddenCellValue null.
        /// </summary>
        public override void LoadElement(XElement element)
        {
        }

    }
}
