namespace RaldaZa.QD2013.Data.Core.Standard.Model
{
    using System;

    /// <summary>
    /// Derived serializable types need their base type marked serializable too.
    /// </summary>
    [Serializable]
    public class BaseModel
    {
    }
}
