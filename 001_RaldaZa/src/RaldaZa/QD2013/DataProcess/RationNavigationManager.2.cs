/*
 * Implements IMaterialNavigation. The ration and material engines are static and shared by all
 * instances, while the ration string belongs to each instance.
 */
using RaldaZa.QD2013.DataCenter;
using RaldaZa.QD2013.Model.EntitiesKits;
using Navigation2;

namespace RaldaZa.QD2013.DataProcess
{
    public class RationNavigationManager : IMaterialNavigation
    {
        private static RationDataEngine _rationDataEngine;

        static MaterialDataEngine _materialDataEngine;

        private readonly string _ration;
    }
}
