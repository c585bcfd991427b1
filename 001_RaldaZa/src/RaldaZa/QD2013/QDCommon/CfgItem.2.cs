/*
 * Describes one configuration entry. Name and CfgType can be set from outside. Group, default
 * value, captions, type text, note and the visibility and default flags are get-only
 * auto-properties, so they can be assigned only in this class's constructors or initializers and
 * stay fixed afterwards. The private fields keep an XML element, a name, a value, a type and an
 * index.
 */
using System;
using RaldaZa.QD2013.Model;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public class CfgItem
    {
        /// <summary>
        /// Name is an auto-property with its own storage, so setting it leaves the _name field
        /// unchanged, and the reverse also holds.
        /// </summary>
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        /// <summary>
        /// Like Name, this auto-property is stored apart from the _cfgType field, so the two can
        /// hold different values.
        /// </summary>
        public CfgType CfgType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        /// <summary>
        /// Get-only: after construction, no code, even inside this class, can change the group.
        /// </summary>
        public string Group
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public string DefValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public bool HasDefNewValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public string DispCaption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public string Caption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public string Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public string Note
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public bool Visible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public bool IsDefault
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        /// <summary>
        /// These fields are separate from the properties above, so any code that mixes the two must
        /// keep them in step itself.
        /// </summary>
        private XElement _element;
        private string _name;
        private string _value;
        private CfgType _cfgType;
        private int _index;
    }
}
