/*
 * Wraps a refresh callback so that a derived value can be recomputed on demand; with no callback,
 * RefreshInstance does nothing.
 */
using System;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// 元素上由别的数据得出的值：RefreshInstance 按其来源重新取得
    /// </summary>
    public class ClhzDynamics
    {
        private readonly Action _refresh;

        public ClhzDynamics(Action refresh)
        {
            _refresh = refresh;
        }

        /// <summary> 按来源重新取得 </summary>
        public void RefreshInstance()
        {
            if (_refresh != null)
                _refresh();
        }
    }
}
