/*
 * A message contract that puts Message in the header and ErrId in the body. Data has no message
 * attribute, so it is not part of the message.
 */
namespace RaldaZa.QD2013.WorkSpace.城建院数据汇总
{
    using System.ServiceModel;

    [MessageContract]
    public class ResultMessage
    {
        [MessageHeader]
        public string Message;
        [MessageBodyMember]
        public int ErrId;
        /// <summary>
        /// 返回的数据体
        /// </summary>
        public object Data;
    }
}
