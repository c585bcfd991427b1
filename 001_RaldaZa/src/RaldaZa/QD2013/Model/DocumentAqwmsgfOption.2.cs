/*
 * Holds a document lock type that starts as NoLock and two inclusion flags that start as false,
 * and exposes one internal shared instance.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 文档安全费用计算配置
    /// </summary>
    public class DocumentAqwmsgfOption
    {
        private DocumentLockAqwmsgfType _docLockType = DocumentLockAqwmsgfType.NoLock;
        private bool _containSpecSelect = false;
        private bool _containLaborInstall = false;
        static internal DocumentAqwmsgfOption Shared = new DocumentAqwmsgfOption();
    }
}
