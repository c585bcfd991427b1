/*
 * Specializes XmlConfigHelper for GljBhItem and adds a name, an area and a specialty string.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon.Utils;
using RaldaZa.Framework.Toosl;


namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 管理费标准
    /// </summary>
    public class GljBhConfig : XmlConfigHelper<GljBhItem>
    {
        private string _name;
        private string _area;
        private string _specialty;
    }
}
