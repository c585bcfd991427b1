/*
 * A plain record whose properties only store and return values, with no checks or derived data, so
 * a null string or a double left at zero is kept exactly as set.
 */
namespace RaldaZa.QD2013.WorkSpace.Units
{
    public class Kwhl
    {
        private string bh;

        private string mc;

        private string opr;

        /// <summary>
        /// OldHl and NewHl are independent fields: setting one never changes the other, so any
        /// difference between them must be computed by whoever reads the record.
        /// </summary>
        private double oldHl;

        private double newHl;

        /// <summary>
        /// NewBh and NewMc sit beside Bh and Mc with no link between them; no setter copies,
        /// compares or clears the paired value.
        /// </summary>
        private string newBh;

        private string newMc;

        public string Bh
        {
            get
            {
                return this.bh;
            }
            set
            {
                this.bh = value;
            }
        }

        public string Mc
        {
            get
            {
                return this.mc;
            }
            set
            {
                this.mc = value;
            }
        }

        public string Opr
        {
            get
            {
                return this.opr;
            }
            set
            {
                this.opr = value;
            }
        }

        public double OldHl
        {
            get
            {
                return this.oldHl;
            }
            set
            {
                this.oldHl = value;
            }
        }

        public double NewHl
        {
            get
            {
                return this.newHl;
            }
            set
            {
                this.newHl = value;
            }
        }

        public string NewBh
        {
            get
            {
                return this.newBh;
            }
            set
            {
                this.newBh = value;
            }
        }

        public string NewMc
        {
            get
            {
                return this.newMc;
            }
            set
            {
                this.newMc = value;
            }
        }

        // The ration-consumption correction line (定额勘误清单映射): the ration code it applies to, the line name and
        // table it sits in, the line named in the list (清单值) and in the ration (定额值), the position kind and the
        // two units.
        public string BhFw { get; set; }
        public string Zzhlbz { get; set; }
        public string Hlbz { get; set; }
        public string Qdz { get; set; }
        public string Ddz { get; set; }
        public string Wzlx { get; set; }
        public string Qddw { get; set; }
        public string Dddw { get; set; }

    }
}
