using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Names the kind of stored value a value-store class holds ("JG" prices, "ZC" main
    /// materials, "B" numbered materials).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class Xm_StoreTypeAttribute : Attribute
    {
        public string FullName
        {
            get;
            set;
        }
    }
}
