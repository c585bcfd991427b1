/*
 * Plain mutable pair of Name and Type strings, both null until set, with no logic or validation.
 */
using System;

namespace RaldaZa.QD2013.QDBusiness
{
    public class WjtzGroup
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string type;

        public string Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
