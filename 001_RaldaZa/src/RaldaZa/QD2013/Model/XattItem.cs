/*
 * Element types for named text entries: XattItem holds one text value in Nr, and XattItems groups
 * such entries under a key with name-based numeric access and a few Hz text fields.
 */
using System;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public  class XattItem : Element
    {
        public string Nr { get; set; }
    }

    [Serializable]
    public class XattItems : Element
    {
        private string key;
        private ElementList<XattItem> xs = null;
        public string Key
        {
            get
            {
                return this.key;
            }
            set
            {
                this.key = value;
            }
        }
        
        public ElementList<XattItem> SubItems
        {
            get { return xs; }
            set { xs = value; }
        }

        /// <summary>
        /// Takes the first sub-item with the given Name and parses its Nr; a missing list, a
        /// missing name or unparsable text all return 0, so a stored 0 cannot be told apart from
        /// absence.
        /// </summary>
        public double GetValueAsDoubleByName(string name)
        {
            if (SubItems==null) return 0;
            var item = SubItems.FirstOrDefault(x=>x.Name==name);
            if (item == null) return 0;
            var s = item.Nr;
            double n=0;
            if (double.TryParse(s, out n)) return n;
            return 0;
        }

        /// <summary>
        /// Only updates an existing sub-item; nothing is added when the list or the name is
        /// missing. The number is stored through ToString, so its text follows the current culture.
        /// </summary>
        public void SetValueAsDoubleByName(string name, double Nr)
        {
            if (SubItems == null) return  ;
            var s = SubItems.FirstOrDefault(x => x.Name == name) ;
            if (s == null) return;
            s.Nr=Nr.ToString();
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string HzBh { get; set; }
        public string HzId { get; set; }
        public string HzMc { get; set; }
        public string HzScMc { get; set; }
    }
}
