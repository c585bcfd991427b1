using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.CheckElementBusiness
{
    /// <summary>
    /// 大型机械设备检测: the large machines an item's rations use and the fields shown of each.
    /// </summary>
    public class InspectionHelper
    {
        /// <summary>
        /// The machines (materials of kind 机械) of the item and of its rations, each once by code.
        /// </summary>
        public List<HLItem> GetEquipments(XmItem xmItem)
        {
            var machines = new List<HLItem>();
            if (xmItem == null)
                return machines;
            IEnumerable<HLItem> all = xmItem.HLItems.Cast<HLItem>().Concat(xmItem.XmItems.SelectMany(p => p.HLItems.Cast<HLItem>()));
            foreach (HLItem hl in all)
            {
                if ((hl.LB ?? string.Empty).Contains("机") && !machines.Any(p => p.BH == hl.BH))
                    machines.Add(hl);
            }
            return machines;
        }

        /// <summary>
        /// The seven fields shown of a machine: caption and value.
        /// </summary>
        public List<KeyValuePair<string, string>> GetFields(HLItem machine)
        {
            return new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("编码", machine.BH),
                new KeyValuePair<string, string>("名称", machine.MC),
                new KeyValuePair<string, string>("规格型号", machine.GG),
                new KeyValuePair<string, string>("单位", machine.DW),
                new KeyValuePair<string, string>("类别", machine.LB),
                new KeyValuePair<string, string>("供应方式", machine.Gyfs),
                new KeyValuePair<string, string>("备注", machine.BZ)
            };
        }
    }
}
