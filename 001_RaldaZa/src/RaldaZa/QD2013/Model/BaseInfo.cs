using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The precast component kinds, by code: the files each kind is made from (its title, file name and sort).
    /// </summary>
    public static class BaseInfo
    {
        public static Dictionary<string, List<BaseInfoFile>> World { get; } = new Dictionary<string, List<BaseInfoFile>>();
    }
}
