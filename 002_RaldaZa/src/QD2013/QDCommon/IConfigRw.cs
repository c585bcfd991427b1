/*
 * IConfigRw registers config files as system or user files and tries to load one as an XElement.
 */
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public interface IConfigRw
    {
        void AddConfigFile(string file, bool isSys);

        XElement TryLoad(string file);
    }
}
