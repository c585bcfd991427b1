namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// The bill/ration pricing business a step runs for (a workspace that is one); LifeCricleDebug names it.
    /// </summary>
    public interface 清单定额造价Bll
    {
    }
}
