namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The kind of a sub item (子目): an ordinary one, or a measure item that is worked out (计算措施项).
    /// </summary>
    public enum 子目类型
    {
        普通子目,
        计算措施项,
    }
}
