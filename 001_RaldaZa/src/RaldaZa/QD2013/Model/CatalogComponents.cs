namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The setting components of a project, by name (Document.Components["五支杆专业分类系数设定"]).
    /// </summary>
    public class CatalogComponents
    {
        private readonly Document _document;

        public CatalogComponents(Document document)
        {
            _document = document;
        }

        public CatalogComponent this[string name]
        {
            get { return new CatalogComponent(name, _document); }
        }
    }

    /// <summary>
    /// One setting component of a project: its name and the record its settings are read from (the project,
    /// which keeps them).
    /// </summary>
    public class CatalogComponent
    {
        public CatalogComponent(string name, object memento)
        {
            Name = name;
            Memento = memento;
        }

        public string Name { get; private set; }

        public object Memento { get; private set; }
    }
}
