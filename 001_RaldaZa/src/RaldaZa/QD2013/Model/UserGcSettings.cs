using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The user's project settings: the property items (GcSets) catalogs are given.
    /// </summary>
    public class UserGcSettings
    {
        public UserGcSettings()
        {
            GcSets = new GcSets();
        }

        public GcSets GcSets { get; private set; }
    }

    /// <summary>
    /// The property items of the user's project settings.
    /// </summary>
    public class GcSets
    {
        public GcSets()
        {
            Props = new List<GcProp>();
        }

        public List<GcProp> Props { get; private set; }
    }

    /// <summary>
    /// A property item of the user's project settings, named and without a value.
    /// </summary>
    public class GcSetsProp : GcProp
    {
        public GcSetsProp(string name)
        {
            Name = name;
            Value = string.Empty;
        }
    }

    /// <summary>
    /// 计算树 state of a catalog.
    /// </summary>
    public enum JSZT
    {
        展开计算树,
        收缩计算树,
    }
}
