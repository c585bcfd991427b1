/*
 * Attribute that can go on any code element and exposes a read-only remark string through the
 * virtual Remark property.
 */
using System;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// Remark
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class RemarkAttribute : Attribute
    {
        private readonly string _remark;   
        
        public virtual string Remark 
        { 
            // Derived attributes can override Remark.
            get { return _remark; } 
        } 
    }
}
