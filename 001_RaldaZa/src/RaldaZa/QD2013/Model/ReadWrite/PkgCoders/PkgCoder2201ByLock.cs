
/*
 * An IPkgCoder identified by the Name string "2201加密"; Pk and UnPk both return an empty string for
 * any input.
 */
namespace RaldaZa.QD2013.Model.ReadWrite.PkgCoders
{
    class PkgCoder2201ByLock : IPkgCoder
    {

        public string Name
        {
            get { return "2201加密"; }
        }

        public string Pk(string data)
        {
            return string.Empty;
        }

        public string UnPk(string data)
        {
            return string.Empty;
        }
    }
}
