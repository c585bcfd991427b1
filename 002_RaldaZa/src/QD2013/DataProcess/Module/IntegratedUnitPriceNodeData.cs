/*
 * Holds two int fields, _startLine and _endLine, both 0 until set, plus an internal static
 * IntegratedUnitPriceNodeData slot that starts null.
 */
using RaldaZa.QD2013.DataProcess.Builder.StringBuilder;
using RaldaZa.QD2013.DataProcess.Model.BaseMaterials;
using RaldaZa.QD2013.DataProcess.Model.InterModel;
using RaldaZa.QD2013.DataProcess.Model.StardModel;
using RaldaZa.QD2013.Interface;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.DataProcess.Module
{
    public class IntegratedUnitPriceNodeData
    {
        #region Property

        private int _startLine;

        private int _endLine;
        #endregion
        internal static IntegratedUnitPriceNodeData _Instance = null;
    }
}
