// Stand-in for the taurus.plum entity library's factory (taurus.plum.Reflection.EntitySingleFactory<T>): one shared
// factory per entity type whose CreateObject makes a new, empty entity.
namespace taurus.plum.Reflection
{
    public sealed class EntitySingleFactory<T> where T : new()
    {
        public static readonly EntitySingleFactory<T> Instance = new EntitySingleFactory<T>();

        private EntitySingleFactory()
        {
        }

        public T CreateObject()
        {
            return new T();
        }
    }
}
