/*
 * A single-method contract: Exec is the one member an INotify supplies, and it takes a NotifyArgs.
 */
namespace RaldaZa.QD2013.Interface
{
    public interface INotify
    {
        void Exec(NotifyArgs e);
    }
}
