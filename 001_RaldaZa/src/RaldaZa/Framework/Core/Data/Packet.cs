namespace RaldaZa.Framework.Core.Data
{
    /// <summary>
    /// The data a filter chain passes along in its <see cref="FilterContext"/>.
    /// </summary>
    public class Packet
    {
    }
}
