/*
 * A WCF message contract: Message travels as a SOAP header and ErrId in the body.
 */
using System.ServiceModel;

namespace RaldaZa.QD2013.WorkSpace.城建院数据汇总
{
    [MessageContract]
    public class ResultMessage
    {
        [MessageHeader]
        public string Message;
        /// <summary>
        /// 错误代码
        /// 1 成功状态
        /// 0 一般错误状态
        /// </summary>
        [MessageBodyMember]
        public int ErrId;
        /// <summary>
        /// With neither attribute, Data is not part of the serialised message.
        /// </summary>
        public object Data;
    }
}
