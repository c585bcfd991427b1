/*
 * Resolves a library name to a BaseLibrary. The custom-library constant gets a new object on each
 * call, built from the custom material database settings. Any other name gets the first entry of
 * GlobalData.MaterialDatabase whose Specialty or Name matches, or null when none does.
 */
using System.Linq;
using RaldaZa.QD2013.Modular;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    /// 按名称找材料库：自定义库（Constant.ConstNameZdy）为用户补充材料库（GlobalData.MaterialDatabaseCustom.DbFile），
    /// 其余名称为各专业的材料库（GlobalData.MaterialDatabase 中专业名或库名相同的）
    /// </summary>
    public abstract class MaterialLibraryNavigation
    {
        protected BaseLibrary FindLibraryByName(string name)
        {
            if (name == Constant.ConstNameZdy)
            {
                // A null DbFile becomes an empty path, and the specialty is the custom name
                // itself.
                return new BaseLibrary
                {
                    Path = GlobalData.MaterialDatabaseCustom.DbFile ?? string.Empty,
                    Specialty = name,
                    TableName = GlobalData.MaterialDatabaseCustom.Default_Table,
                    FieldNames = GlobalData.MaterialDatabaseCustom.Default_Field_Name,
                    FieldValues = GlobalData.MaterialDatabaseCustom.Default_Field_Value,
                    WhereClause = GlobalData.MaterialDatabaseCustom.Default_Condition,
                    OrderField = GlobalData.MaterialDatabaseCustom.Default_Order
                };
            }
            return GlobalData.MaterialDatabase.FirstOrDefault(p => p.Specialty == name || p.Name == name);
        }

        /// <summary>
        /// 2017 版的库与上面同一份
        /// </summary>
        protected BaseLibrary FindLibraryByName2017(string name)
        {
            // Simply delegates, so both lookups give the same result for any name.
            return FindLibraryByName(name);
        }
    }
}
