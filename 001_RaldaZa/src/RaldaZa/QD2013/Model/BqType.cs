/*
 * Names three kinds of bill list as plain enum values.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 清单的种类：清单（Bq）、措施清单（CsBq）、不计的补充清单（BuheBq）
    /// </summary>
    public enum BqType
    {
        Bq,
        CsBq,
        BuheBq,
    }
}
