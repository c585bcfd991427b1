/*
 * A data contract with string, double and Guid members. The Serializable attribute also lets
 * formatters that use that attribute handle it outside data-contract serialization.
 */
namespace RaldaZa.QD2013.WorkSpace.城建院数据汇总
{
    using System;
    using System.Runtime.Serialization;

    [Serializable, DataContract]
    public class Zjcs
    {
        [DataMember]
        public string BH { get; set; }

        [DataMember]
        public string Bz { get; set; }

        [DataMember]
        public string CExp { get; set; }

        [DataMember]
        public double FL { get; set; }

        [DataMember]
        public double HJ { get; set; }

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public double JS { get; set; }

        [DataMember]
        public string JSS { get; set; }

        [DataMember]
        public string LX { get; set; }

        [DataMember]
        public string MC { get; set; }

        /// <summary>
        /// Unlike Id, this member is nullable, so a record may leave it empty.
        /// </summary>
        [DataMember]
        public Guid? PId { get; set; }
    }
}
