using RaldaZa.QD2013.Lock;

namespace RaldaZa.QD2013.QDLock
{
    /// <summary>
    /// Whether the lock device that carries the licence can be used. Without one, AppWorkspace.InitUI
    /// offers the read-only item and hides the member functions.
    /// </summary>
    public class LockUse
    {
        public static readonly LockUse Instance = new LockUse();

        public bool CheckAvailable()
        {
            return JjLock.CheckDogExist();
        }
    }
}
