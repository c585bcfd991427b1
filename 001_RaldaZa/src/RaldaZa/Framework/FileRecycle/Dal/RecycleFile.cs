using System;

namespace RaldaZa.Framework.FileRecycle.Dal
{
  /// <summary>
  ///     实体类RecycleFile 。(属性说明自动提取数据库字段的描述信息)
  /// </summary>
  [Serializable]
  public class RecycleFile
  {
    /// <summary>
    ///     ID
    /// </summary> 
    public int ID { get; set; }

    /// <summary>
    ///     原始文件名
    /// </summary> 
    public string OriginalName { get; set; }

    /// <summary>
    ///     临时文件名
    /// </summary> 
    public string Name { get; set; }

    /// <summary>
    ///     移除时间
    /// </summary> 
    public DateTime DT { get; set; }

    /// <summary>
    ///     文件crc32
    /// </summary> 
    public string Crc { get; set; }

    /// <summary>
    ///     第二种算法文件CRC
    /// </summary> 
    public string Crc2 { get; set; }

  }
}
