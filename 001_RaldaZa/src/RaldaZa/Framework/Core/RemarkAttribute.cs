/*
 * Attribute carrying an optional remark text for any target; the parameterless constructor leaves
 * Remark null, and subclasses can override Remark.
 */
using System;
using System.Linq;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 备注注释
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class RemarkAttribute : Attribute
    {
        private readonly string _remark;

        public virtual string Remark
        {
            get { return this._remark; }
        }

        public RemarkAttribute()
        {
        }

        public RemarkAttribute(string remark)
        {
            this._remark = remark;
        }
    }
}
