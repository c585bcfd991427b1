/*
 * Partial Config implements IConfig over a readonly XElement root, with a name and a configPath.
 */
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public partial class Config : IConfig
    {
        private readonly XElement root;
        private string name;
        private string configPath;
        private static Config instance;
    }
}
