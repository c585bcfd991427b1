using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.控制价;

namespace RaldaZa.QD2013.MeasuresFee
{
    /// <summary>
    /// The store of a project's control-price fee settings: an updated setting makes the project to be saved.
    /// </summary>
    public class YhcsData
    {
        private readonly Document _document;

        public YhcsData(Document document)
        {
            _document = document;
        }

        public void Update(YhCsKzj setting)
        {
            if (_document != null && setting != null)
                _document.DirtyFlags.Dirty = true;
        }
    }
}
