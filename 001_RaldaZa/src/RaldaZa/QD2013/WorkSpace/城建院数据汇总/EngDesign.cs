/*
 * A data contract with an integer id and three strings. IsReference makes the serializer write a
 * shared instance once and refer to it afterwards.
 */
namespace RaldaZa.QD2013.WorkSpace.城建院数据汇总
{
    using System.Runtime.Serialization;

    [DataContract(IsReference=true)]
    public class EngDesign
    {
        [DataMember]
        public int EngID { get; set; }

        [DataMember]
        public string EngName { get; set; }

        [DataMember]
        public string EngNumber { get; set; }

        [DataMember]
        public string EngPhase { get; set; }
    }
}
