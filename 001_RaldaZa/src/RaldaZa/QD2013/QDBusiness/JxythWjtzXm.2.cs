/*
 * Extends AdjustmentBase with a list of JxythtzCfgItem entries and a public UserModel choice.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDRpt;
using RaldaZa.QD2013.QDCommon.Utils;
using RaldaZa.QD2013.QDBusiness.Codeps;
using RaldaZa.QD2013.PrjCalc;

namespace RaldaZa.QD2013.QDBusiness
{
    public class JxythWjtzXm : AdjustmentBase
    {
        private List<JxythtzCfgItem> _cfgItems;
        /// <summary>
        /// Public field of the UserModel enum, so it reads ReplaceDj (0) until assigned.
        /// </summary>
        public UserModel UserModel;
    }
}
