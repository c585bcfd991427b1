using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A material read from a cost (造价) exchange XML file; its price-library lookup goes to the
    /// device prices when the catalog takes them (JgArgs.GetXxjMatInfo).
    /// </summary>
    [Serializable]
    public class ZJClXmlItem : ClItem
    {
    }
}
