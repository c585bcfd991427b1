using System;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 模板地址实体类
    /// </summary>
    [Serializable]
    public class MBKdbInfo
    {
    }
}
