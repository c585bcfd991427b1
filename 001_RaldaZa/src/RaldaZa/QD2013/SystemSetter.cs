using System.Collections.Generic;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// A resource kept in the system settings under a group name; it yields the undo memento of
    /// the work it stands for.
    /// </summary>
    public interface IResource
    {
        IHistoryMemento GetHistoryMemento();
    }

    /// <summary>
    /// The workspace's system settings: objects kept by name.
    /// </summary>
    public class SystemSetter
    {
        private readonly Dictionary<string, object> objects = new Dictionary<string, object>();

        public void SetObject(string name, object value)
        {
            objects[name] = value;
        }

        /// <summary>
        /// The object kept under name when it is a T, else null.
        /// </summary>
        public T GetObject<T>(string name) where T : class
        {
            object value;
            return objects.TryGetValue(name, out value) ? value as T : null;
        }
    }
}
