namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 导航窗体一次调用的结果：None 未做，AddClzcRow 加入一条材料
    /// </summary>
    public enum InvokeResultKind
    {
        None = 0,
        AddClzcRow = 1
    }
}
