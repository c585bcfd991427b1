/*
 * Defines a sealed Splitter subclass whose constructor leaves all setup to InitializeSplitter and
 * which tracks hover, initialization and hot-zone state. AssociatedControl is set by name but read
 * from the control held in _state. A new name is stored, flagged as changed and passed to
 * ApplyAssociatedControl, while setting the same name again does nothing.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.UIControl {
    /// <summary>
    /// 一个具有指定热区的Splitter控件。
    /// </summary>
    public sealed partial class cxSplitter : Splitter {
        /// <summary>
        /// Splitter默认分割线尺寸
        /// </summary>
        public const int SplitterDefaultSize = 8;
        private bool _isHovering;
        private bool _isInitializing;
        private bool _associatedControlChanged;
        private cxSplitterHotZoneStyle _hotZoneStyle;

        /// <summary>
        /// DebuggerBrowsable(Never) keeps this field, like the others marked this way, out of the
        /// debugger's variable windows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private cxHotZoneStyle _hotZoneVisualStyle;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _associatedControlName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private cxSplitterState _state;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Size _defaultSplitterSize;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Size _defaultSize;

        /// <summary>
        /// 实例化
        /// </summary>
        public cxSplitter() => this.InitializeSplitter();

        /// <summary>
        /// 获取或设置与分割条关联的控件。
        /// </summary>
        public string AssociatedControl {
            get {
                // Reports the linked control's own name rather than _associatedControlName, so it
                // yields String.Empty while _state holds no control, even if a name was set.
                return this._state.Control == null ? String.Empty : this._state.Control.Name;
            }
            set {
                if (value != this._associatedControlName) {
                    this._associatedControlChanged = true;
                    this._associatedControlName = value;
                    this.ApplyAssociatedControl();
                }
            }
        }
    }
}
