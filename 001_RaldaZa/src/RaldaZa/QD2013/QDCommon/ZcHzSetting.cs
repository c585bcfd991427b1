/*
 * Holds a single AutoMoveDown flag, false by default, with no logic of its own.
 */
namespace RaldaZa.QD2013.QDCommon
{
    public class ZcHzSetting
    {
        private bool _autoMoveDown;
        /// <summary>
        /// 自动下移
        /// </summary>
        public bool AutoMoveDown
        {
            get
            {
                return _autoMoveDown;
            }
            set
            {
                _autoMoveDown = value;
            }
        }
    }
}
