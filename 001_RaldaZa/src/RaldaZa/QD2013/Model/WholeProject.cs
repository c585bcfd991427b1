using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The element that stands for the whole project above its unit projects; paths of the
    /// elements below it start under it.
    /// </summary>
    [Serializable]
    public class WholeProject : Element
    {
    }
}
