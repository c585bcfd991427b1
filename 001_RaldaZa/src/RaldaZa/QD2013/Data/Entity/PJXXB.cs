/*
 * Holds one string, PJGC, read and written through its property without validation.
 */
namespace RaldaZa.QD2013.Data.Entity
{
    using System;

    public partial class PJXXB
    {
        private string pjgc;

        public string PJGC
        {
            get
            {
                return this.pjgc;
            }
            set
            {
                this.pjgc = value;
            }
        }
    }
}
