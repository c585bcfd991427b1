
/*
 * A public IPkgCoder named "20150608AESZYS"; Pk and UnPk both return an empty string whatever data
 * is passed in.
 */
namespace RaldaZa.QD2013.Model.ReadWrite.PkgCoders
{
    public class PkgCoder3015 : IPkgCoder
    {
        public string Name
        {
            get { return "20150608AESZYS"; }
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
