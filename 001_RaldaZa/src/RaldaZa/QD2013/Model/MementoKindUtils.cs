/*
 * Maps an edit kind to the kind that reverses it: Insert and Delete swap, Update undoes as Update,
 * and any other value, None included, maps to None.
 */
namespace RaldaZa.QD2013.Model
{
    public static class MementoKindUtils
    {
        public static MementoKind UnDoKind(MementoKind kind)
        {
            switch (kind)
            {
                case MementoKind.Insert:
                    return MementoKind.Delete;
                case MementoKind.Update:
                    return MementoKind.Update;
                case MementoKind.Delete:
                    return MementoKind.Insert;
                default:
                    return MementoKind.None;

            }
        }

    }
}
