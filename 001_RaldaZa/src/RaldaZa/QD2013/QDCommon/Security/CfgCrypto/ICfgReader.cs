using System.IO;

namespace RaldaZa.QD2013.QDCommon.Security.CfgCrypto
{
    /// <summary>
    /// 打开一个配置文件供读取
    /// </summary>
    public interface ICfgReader
    {
        Stream GetReadStream(string file);
    }

    /// <summary>
    /// 按名称提供配置文件读取器
    /// </summary>
    public interface ICfgReaderProvider
    {
        ICfgReader GetCfgReader(string name);
    }

    /// <summary>
    /// 配置数据编码
    /// </summary>
    public interface ICfgEncoder
    {
        byte[] Encode(byte[] data);
    }

    /// <summary>
    /// 配置数据解码
    /// </summary>
    public interface ICfgDecoder
    {
        byte[] Decode(byte[] input);
    }
}
