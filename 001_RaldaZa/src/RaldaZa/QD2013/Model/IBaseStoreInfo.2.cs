/*
 * Declares a contract for stored info that can be pushed, popped, cleared, and assigned from
 * another instance of the same contract.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model.DataCenter.中间层;
using RaldaZa.QD2013.Model.勘察设计造价.中间层;
using System;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    public interface IBaseStoreInfo
    {
        void Push();
        void Pop();
        void Clear();

        void AssignValue(IBaseStoreInfo info);
    }
}
