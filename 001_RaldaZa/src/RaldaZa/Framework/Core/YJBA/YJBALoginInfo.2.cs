/*
 * Data-contract type whose UserName is included when DataContractSerializer serializes it.
 */
using System.Runtime.Serialization;

namespace RaldaZa.Framework.Core.YJBA
{
    [DataContract]
    public class YJBALoginInfo
    {
        [DataMember]
        public string UserName { get; set; }
    }
}
