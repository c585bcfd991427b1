/*
 * A named document part that registers itself with its document under the fixed key
 * "SpecialtyName" whenever ParentElement is set.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The part "SpecialtyName" of a document: the specialty its bill list follows.
    /// </summary>
    public class XmSpecialtyName : IPart
    {
        private Document _parentElement;

        public XmSpecialtyName(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }

        public Document ParentElement
        {
            get { return this._parentElement; }
            set
            {
                // The old document's slot is cleared before the new one is taken, so the part is
                // never registered in two documents. Setting null only detaches it.
                if (this._parentElement != null)
                {
                    this._parentElement.SetPart("SpecialtyName", null);
                }
                this._parentElement = value;
                if (value != null)
                {
                    value.SetPart("SpecialtyName", this);
                }
            }
        }

        public IPart Clone()
        {
            // The copy starts with no parent and is registered nowhere until its ParentElement is
            // set.
            return new XmSpecialtyName(this.Name);
        }
    }
}
