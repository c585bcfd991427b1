/*
 * Declares 应用地形系数调整 as an XmOperation, importing the 需求23 namespace.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.DataCenter;
using RaldaZa.QD2013.XmConfiger;

using RaldaZa.QD2013.QdViewShare.需求23;

namespace RaldaZa.QD2013.QdViewShare.CombineForm.Actions
{
    public class 应用地形系数调整 : XmOperation
    {
    }
}
