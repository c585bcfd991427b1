/*
 * Holds the history project entries that the configuration file serializes as one JSON array.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    public class GcDataSearchList : List<GcDataSearchItem>
    {
    }
}
