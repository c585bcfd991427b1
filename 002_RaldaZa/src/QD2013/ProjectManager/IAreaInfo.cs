/*
 * IAreaInfo returns ArrayLists from GetCityList and, for a given path, from GetContryList.
 */
using System.Collections;

namespace RaldaZa.QD2013.ProjectManager
{
    public interface IAreaInfo
    {
        ArrayList GetCityList();

        ArrayList GetContryList(string path);
    }
}
