namespace RaldaZa.QD2013.Data.Core.Standard.Model
{
    using System;

    /// <summary>
    /// Derived serializable types need their base type marked serializable too.
    /// </summary>
    [Serializable]
    public class BaseModel
    {
        /// <summary>The model's key (its ID where it has one).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public virtual int Id { get { return 0; } set { } }
    }
}
