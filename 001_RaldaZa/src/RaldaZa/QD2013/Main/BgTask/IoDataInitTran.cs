using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Main.BgTask
{
    /// <summary>
    /// The data initialisation of an opened document that runs in the background: its calculation
    /// after opening.
    /// </summary>
    public class IoDataInitTran
    {
        private readonly Document _document;

        public IoDataInitTran(Document document)
        {
            _document = document;
        }

        public Document Document
        {
            get { return _document; }
        }
    }
}
