/*
 * Serializable record of an int ID, an optional BH, a Name and a DetailLst string, each passing
 * straight through to its field.
 */
namespace RaldaZa.QD2013.Data.Entity
{
    using System;

    [Serializable]
    public class Properties
    {
        private string name;
        /// <summary>
        /// DetailLst is held as one string, and this class does no splitting or parsing of it.
        /// </summary>
        private string detailLst;
        private int id;
        /// <summary>
        /// Nullable, so BH may be absent, unlike ID, which defaults to 0.
        /// </summary>
        private int? bh;

        public int ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public int? BH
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

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public string DetailLst
        {
            get
            {
                return this.detailLst;
            }
            set
            {
                this.detailLst = value;
            }
        }
    }
}
