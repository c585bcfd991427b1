/*
 * Finds XattItems entries by Name and reads or writes one of their settings through S; an unknown
 * key gives 0, false or no change.
 */
using RaldaZa.Framework.Core;
using System;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class StoreAttribs : ElementList<XattItems>
    {
        public StoreAttribs() { }
        public StoreAttribs(QObject owner) : base(owner) { }
        public double GetValueAsDoubleByKeyAndName(string key, string name)
        {
            var value = 0.0;
            var find = Find(x => x.Name.Equals(key));
            if(find != null)
            {
                value = find.S(name).GetValueAsDouble();
            }
            return value;
        }

        public bool FindByKeyAndName(string key, string name)
        {
            // True only for an entry named key whose setting is exactly "1"; "true" or "1.0" count
            // as false.
            var find = Find(x => x.Name.Equals(key)
            && ("1".Equals(x.S(name))));
            return find != null;
        }

        public void SetValueAsDoubleByKeyAndName(string key, string name, double Nr)
        {
            var find = Items.Cast<XattItems>().FirstOrDefault(x => x.Name.Equals(key));
            // The double is stored as its ToString text; nothing happens when no entry is named
            // key.
            find?.S(name,Nr.ToString());
        }

        public void ClearInfo(string key)
        {
            var notempty = Items.Cast<XattItems>().FirstOrDefault(x => x.Name.Equals(key));
            if(notempty != null)
            {
                notempty.HzBh = string.Empty;
                notempty.HzId = string.Empty;
                notempty.HzMc = string.Empty;
                notempty.HzScMc = string.Empty;
            }
            // Matched by substring, with null UpdateTS skipped, so key "A" also clears an entry
            // whose UpdateTS is "AB".
            var updates = Items.Cast<XattItems>().Where(x => x.UpdateTS != null && x.UpdateTS.Contains(key));
            foreach(var item in updates)
            {
                item.HzBh = string.Empty;
                item.HzId = string.Empty;
                item.HzMc = string.Empty;
                item.HzScMc = string.Empty;
            }
        }
    }
}
