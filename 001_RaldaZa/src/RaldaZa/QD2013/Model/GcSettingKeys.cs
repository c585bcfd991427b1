namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Keys under which GcSettings stores its values (GetKeyValues / SaveKeyValues); each key's
    /// name is the stored key string.
    /// </summary>
    public enum GcSettingKeys
    {
        AdjustNewRule20170905,
        Rules,
        AccuracySetting,
        GcInputConfigs,
        LastPpjName
    }
}
