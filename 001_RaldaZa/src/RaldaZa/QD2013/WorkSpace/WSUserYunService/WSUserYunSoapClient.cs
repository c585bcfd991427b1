using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.WorkSpace.WSUserYunService
{
    [MessageContract(WrapperName = "FeedBack", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced)]
    public class FeedBackRequest
    {
        [MessageHeader(Namespace = "http://tempuri.org/")]
        public YunSoapHeader YunSoapHeader;
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public string Content;
    }

    [MessageContract(WrapperName = "FeedBackResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    [EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class FeedBackResponse
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public int FeedBackResult;
    }

    [MessageContract(WrapperName = "FileClassGetID", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced)]
    public class FileClassGetIDRequest
    {
        [MessageHeader(Namespace = "http://tempuri.org/")]
        public YunSoapHeader YunSoapHeader;
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public string FileClassName;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough, MessageContract(WrapperName = "FileClassGetIDResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class FileClassGetIDResponse
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0), XmlElement(IsNullable = true)]
        public Guid? FileClassGetIDResult;
    }

    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName = "FileDelete", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class FileDeleteRequest
    {
        [MessageHeader(Namespace = "http://tempuri.org/")]
        public YunSoapHeader YunSoapHeader;
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public int FileID;
    }

    [EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), MessageContract(WrapperName = "FileDeleteResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class FileDeleteResponse
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public int FileDeleteResult;
    }

    [EditorBrowsable(EditorBrowsableState.Advanced), GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, MessageContract(WrapperName = "FileDownLoad", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class FileDownLoadRequest
    {
        [MessageHeader(Namespace = "http://tempuri.org/")]
        public YunSoapHeader YunSoapHeader;
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public int FileID;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0"), MessageContract(WrapperName = "FileDownLoadResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced)]
    public class FileDownLoadResponse
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public string FileDownLoadResult;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName = "FileGetList", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class FileGetListRequest
    {
        [MessageHeader(Namespace = "http://tempuri.org/")]
        public YunSoapHeader YunSoapHeader;
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public Guid FileClassID;
    }

    [EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough, MessageContract(WrapperName = "FileGetListResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true), GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class FileGetListResponse
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public string FileGetListResult;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName = "FileUpload", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class FileUploadRequest
    {
        [MessageHeader(Namespace = "http://tempuri.org/")]
        public YunSoapHeader YunSoapHeader;
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public string FileName;
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)]
        public Guid FileClassID;
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 2)]
        public string FileContent;
    }

    [MessageContract(WrapperName = "FileUploadResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true), GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced)]
    public class FileUploadResponse
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public int FileUploadResult;
    }

    [ServiceContract(ConfigurationName = "WSUserYunService.WSUserYunSoap"), GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface WSUserYunSoap
    {
        [OperationContract(Action = "http://tempuri.org/FileClassGetID", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        FileClassGetIDResponse FileClassGetID(FileClassGetIDRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = "http://tempuri.org/FileUpload", ReplyAction = "*")]
        FileUploadResponse FileUpload(FileUploadRequest request);
        [OperationContract(Action = "http://tempuri.org/FileDownLoad", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        FileDownLoadResponse FileDownLoad(FileDownLoadRequest request);
        [OperationContract(Action = "http://tempuri.org/FileGetList", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        FileGetListResponse FileGetList(FileGetListRequest request);
        [OperationContract(Action = "http://tempuri.org/FileDelete", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        FileDeleteResponse FileDelete(FileDeleteRequest request);
        [OperationContract(Action = "http://tempuri.org/FeedBack", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        FeedBackResponse FeedBack(FeedBackRequest request);
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough]
    public class WSUserYunSoapClient : ClientBase<WSUserYunSoap>, WSUserYunSoap
    {
        FileClassGetIDResponse WSUserYunSoap.FileClassGetID(FileClassGetIDRequest request)
        {
            return base.Channel.FileClassGetID(request);
        }

        FileUploadResponse WSUserYunSoap.FileUpload(FileUploadRequest request)
        {
            return base.Channel.FileUpload(request);
        }

        FileDownLoadResponse WSUserYunSoap.FileDownLoad(FileDownLoadRequest request)
        {
            return base.Channel.FileDownLoad(request);
        }

        FileGetListResponse WSUserYunSoap.FileGetList(FileGetListRequest request)
        {
            return base.Channel.FileGetList(request);
        }

        FileDeleteResponse WSUserYunSoap.FileDelete(FileDeleteRequest request)
        {
            return base.Channel.FileDelete(request);
        }

        FeedBackResponse WSUserYunSoap.FeedBack(FeedBackRequest request)
        {
            return base.Channel.FeedBack(request);
        }
    }
}
