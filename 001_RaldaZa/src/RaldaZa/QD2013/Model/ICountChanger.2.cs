/*
 * Contract with one bool query, HasChanged; ElementListCountChanger implements it.
 */
namespace RaldaZa.QD2013.Model
{
    public interface ICountChanger
    {
        bool HasChanged();
    }
}
