/*
 * Settings the builder hands to QdParamManager: a debug flag and the hs options.
 */
namespace RaldaZa.QdParametric
{
    public class QdParamOptions
    {
        private bool debug;
        private HsOptions hsOptions;
        public bool Debug { get => this.debug; set => this.debug = value; }


        public HsOptions HsOptions { get => this.hsOptions; set => this.hsOptions = value; }

    }
}
