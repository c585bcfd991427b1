namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 设计费优惠字典: the term (期限) a grid project's bid takes its fee rates at; none in a project of this program.
    /// </summary>
    public static class SjfYhZd
    {
        public static object GetGczbTerm()
        {
            return null;
        }
    }
}
