namespace RaldaZa.QD2013.WorkSpace.Units
{
    #region 人材机换算项的定义
    /// <summary>
    /// One conversion entry; Num is kept as text and changes during conversion, while MathNum and
    /// CorrectNum hold numeric factors.
    /// </summary>
    public class QuotaConsumptionRecord
    {
           #region 属性
           /// <summary>
           /// 定额的名称，与consumelist对应
           /// </summary>
           public string ProjectName { get; set; }
           /// <summary>
           /// 总数，在换算过程中都要改变的
           /// </summary>
           public string Num { get; set; }
           /// <summary>
           /// 工作描述
           /// </summary>
           public string Content { get; set; }
           /// <summary>
           /// 换算系数
           /// </summary>
           public double MathNum { get; set; }
           /// <summary>
           /// 系数？
           /// </summary>
           public double CorrectNum { get; set; }
           #endregion
    }
    #endregion



}
