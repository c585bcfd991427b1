/*
 * Element contract where RemoveThis returns an int and GenerateMemento builds an IMemento for a
 * MementoKind; IMemento.GetElement returns this type.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IElement
    {
        int RemoveThis();
        IMemento GenerateMemento(MementoKind kind);
    }
}
