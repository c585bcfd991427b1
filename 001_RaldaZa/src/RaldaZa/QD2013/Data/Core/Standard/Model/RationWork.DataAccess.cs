/*
 * Partial RationWork that carries an ID and a type name, with instance insert, update, delete,
 * lookup and existence methods.
 */
namespace RaldaZa.QD2013.Data.Core.Standard.Model
{
    public partial class RationWork
    {
        /// <summary>
        /// 定额类别编号
        /// </summary>
        private int _ID;
        /// <summary>
        /// 类别名称
        /// </summary>
        private string _TypeName;

        #region  Method
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Insert(RationWork model)
        {

            // Returns true for any model, and nothing is written.
            return true;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(RationWork model)
        {
            return true;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {
            // Returns true for any ID.
            return true;
        }


        public RationWork GetModel(int ID)
        {

            // Returns null for every ID, so callers must expect no model.
            return null;
        }

        /// <summary>
        /// 是否存在指定字段为指定值的记录
        /// </summary>
        public bool Exists(string FieldName, string FieldValue)
        {
            // Returns false for any field name and value.
            return false;
        }

        #endregion  Method
    }
}
