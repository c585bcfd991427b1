/*
 * A serializable Element subclass holding three strings: name, value and remark.
 */
using System;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class GcKeyValue : Element
    {
        private string name;
        private string value;
        private string remark;
    }
}
