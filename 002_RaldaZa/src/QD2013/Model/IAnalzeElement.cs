namespace RaldaZa.QD2013.Model
{
    public interface IAnalzeElement
    {
        /// <summary>
        /// Unit of the element.
        /// </summary>
        string DW { get; }

        /// <summary>
        /// 获取总价
        /// </summary>
        /// <returns></returns>
        double GetJe();

        /// <summary>
        /// Returns the total consumption of the element.
        /// </summary>
        double GetHjYl();

        object GetExtPropValue(string name);

        /// <summary>
        /// Returns true when the property is found, and passes the value back through value.
        /// </summary>
        bool GetExtPropValue(string name, ref object value);

        AnalzeElementType GetAnalzeElementType();

        /// <summary>
        /// 是否为补充子目
        /// </summary>
        bool IsCustomAnalze { get; set; }

        /// <summary>
        /// 补充子目专业_编码
        /// </summary>
        string ZbGs { get; set; }

        /// <summary>
        /// 补充子目所属专业
        /// </summary>
        string ZbGsMc { get; set; }

        /// <summary>
        /// 班组系数设置GCZJ表里面的字段
        /// </summary>
        string LJSD { get; set; }
    }
}
