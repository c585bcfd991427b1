/*
 * Implements IButtonShowUp; Init only records that it has been called.
 */
namespace RaldaZa.Framework
{
    public class ButtonShowUp : IButtonShowUp
    {
        private bool _inited;

        public void Init()
        {
            _inited = true;
        }
    }
}
