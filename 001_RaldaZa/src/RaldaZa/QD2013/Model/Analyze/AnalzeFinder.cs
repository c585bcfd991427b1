using RaldaZa.Framework.FileRecycle.Common;

namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// 查找器（默认是子树查找，否则是全树查找）
    /// </summary>
    public abstract class AnalzeFinder
    {
        /// <summary>
        /// 获取参数值
        /// </summary>
        /// <param name="name"></param>
        /// <param name="iszb">是否是指标</param>
        /// <returns></returns>
        public abstract bool GetValue(string name, ref object value, bool iszb = false);

        #region string类型查找

        /// <summary>
        /// 以string类型获得值
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetValueAsString(string name)
        {
            // The result of GetValue is ignored, so a missing field and a null value both give an
            // empty string.
            object value = null; GetValue(name, ref value);
            if (value == null) value = string.Empty;
            return value.ToString();
        }

        /// <summary>
        /// 判断字段是否存在
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public bool GetValueAsString(string name, ref string value, bool iszb = false)
        {
            object val = null;
            if (GetValue(name, ref val, iszb))
            {
                // True means the field exists even when its value is null. value is left untouched
                // when this returns false.
                value = val == null ? null : val.ToString();
                return true;
            }
            return false;
        }
        #endregion

        #region double类型查找

        /// <summary>
        /// 以double类型获得值
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public double GetValueAsFloat(string name)
        {
            object value = null; 
            GetValue(name, ref value);
            // A missing field and a null value both reach ToInt as an empty string, so they
            // convert the same way.
            if (value == null) value = string.Empty;
            return ParseAsDouble(value);
        }

        /// <summary>
        /// 判断字段是否存在，value是存储的值
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public bool GetValueAsFloat(string name, ref double value)
        {
            object dvalue = null;
            if (GetValue(name, ref dvalue))
            {
                // A null value gives 0. value is left unchanged when the field is missing. iszb is
                // not passed on, so false applies.
                value = dvalue == null ? 0 : ParseAsDouble(dvalue);                
                return true;
            }
            return false;
        }

        private static double ParseAsDouble(object value)
        {
            double d;
            return double.TryParse(value.ToString(), out d) ? d : value.ToInt();
        }
        #endregion

        /// <summary>
        /// The project the finder finds in (the root finder's; QdAnalzeHelper.SetRootElement).
        /// </summary>
        public Document Doc { get; set; }

        /// <summary>
        /// Forgets what the finder found.
        /// </summary>
        public virtual void Clear()
        {
        }
    }
}
