/*
 * Static holders shared across the process: precast components keyed by two string levels, a
 * string-to-string name map, and a component list. The first two dictionaries start empty, while
 * _QdItemList starts null.
 */
using System.Collections.Generic;
namespace RaldaZa.QD2013.Model.工具类.预制构件
{
    public class PrefabHelper
    {
        private static Dictionary<string, Dictionary<string, PrecastComponent>> _Dezc
            = new Dictionary<string, Dictionary<string, PrecastComponent>>();
        public static Dictionary<string, string> ComponentNames = new Dictionary<string, string>();
        private static List<PrecastComponent> _QdItemList;
        public static Dictionary<string, Dictionary<string, PrecastComponent>> ComponentsByCategory { get; }
    }
}
