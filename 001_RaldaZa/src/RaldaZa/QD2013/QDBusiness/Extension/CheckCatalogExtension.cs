/*
 * Decides from counts gathered over a catalog's whole tree whether the catalog passes a threshold
 * test keyed by count. One TraverseTrees walk feeds a closure that tallies visited nodes, nodes
 * without Fxgcs, lock markers, Hainan-complete nodes, SB nodes, FxFybl markers and nodes with an
 * expiry. The rules after the walk are tried in order, and the first one satisfied returns true.
 */
using RaldaZa.QD2013.Model;
using System;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Cryptography;

namespace RaldaZa.QD2013.QDBusiness.Extension
{
    public static class CheckCatalogExtension
    {
        public static bool IsCalculating(this GcCatalog catalog, int count)
        {
            bool hasXhl = false;//其他海南的专业计价
            int deCount = 0;//将已经便利完的计数
            int compareCount = count;//将计数制到几
            // Starts at 10, so for any count of 10 or less every lockAddInfoCount >= compareCount
            // test below already holds before the walk.
            int lockAddInfoCount = 10;
            int nodelCount = 0;
            int meiTongCount = 0;
            int fyType = 0; 
            int topCount = 0;

            Action<GcCatalog> loop = null;
            loop = (curCatalog) =>
            {
                deCount++;
                if (curCatalog.Fxgcs.IsEmpty())
                {
                    nodelCount++;
                }
                if (curCatalog.ClassCode.IsNotEmpty())
                {
                    if (curCatalog.ClassCode == CommonEnum.ParentZYCode.QD)
                    {
                        if (curCatalog.LockAddInfo.IsNotEmpty())//接口加锁
                        {
                            lockAddInfoCount++;
                        }
                    }
                    else if (curCatalog.ClassCode == CommonEnum.ParentZYCode.SB)
                    {
                        // Adds 2 per SB node, so the later tests meiTongCount == 4 and
                        // meiTongCount == 2 mean exactly two SB nodes and exactly one SB node.
                        meiTongCount += 2;           
                    }
                    else
                    {
                        if (curCatalog.CompilationLocation.IsNotEmpty())//手工加锁
                        {
                            lockAddInfoCount++;
                        }
                        if (curCatalog.CompilationLocation.IsNotEmpty() && curCatalog.CompilationLocation.Contains("海南省"))
                        {
                            // Each return ends only this node's visit, so a node with incomplete
                            // Hainan fields also skips the hardware, FxFybl and expiry checks
                            // below.
                            if (curCatalog.CreationAgency.IsNullOrEmpty()) return;
                            if (curCatalog.CreationPerson.IsNullOrEmpty()) return;
                            if (curCatalog.Auditor.IsNullOrEmpty()) return;
                            if (curCatalog.CreationTime == null) return;
                            if (curCatalog.AuditTime==null) return;
                            if (curCatalog.CreationCertificate.IsNullOrEmpty()) return;
                            if (curCatalog.AuditCertificate.IsNullOrEmpty()) return;

                            hasXhl = true;
                        }

                    }
                }
                if (curCatalog.LockRadTime == null)//硬件加锁
                {
                    lockAddInfoCount++;
                }
                if (curCatalog.FxFybl ==1)//分摊加锁
                {
                    fyType++;
                }
                // Any value other than "--", null included, is counted here.
                if (curCatalog.ExpireDate != "--")//已过期
                {
                    topCount++;
                }
            };

            catalog.TraverseTrees(x => x.Children, loop, false, false, true);
            if (hasXhl && lockAddInfoCount >= compareCount && (deCount - nodelCount) >= compareCount-2)
            {
                return true;
            }
            // Version-gated rules: count 5 needs a defined HnVersion and at least one FxFybl node;
            // counts 4 and 3 need a defined HnZyDmVersion and the SB tallies; count 3 also needs
            // exactly one expiring node.
            if (compareCount == 5 && Enum.IsDefined(typeof(CommonEnum.ModuleVersion), ClientModuleVersionCache.HnVersion))
            {
                if (fyType >= 1 && lockAddInfoCount >= compareCount) return true;
            }
            if (compareCount == 4 && Enum.IsDefined(typeof(CommonEnum.ZyDmVersion), ClientModuleVersionCache.HnZyDmVersion))
            {
                if (meiTongCount == 4 && lockAddInfoCount >= compareCount) return true;
            }
            if (compareCount == 3 && Enum.IsDefined(typeof(CommonEnum.ZyDmVersion), ClientModuleVersionCache.HnZyDmVersion))
            {
                if (meiTongCount == 2 && lockAddInfoCount >= compareCount && topCount == 1) return true;
            }
            // With count 2, as ZzModeUtils passes, this reduces to lockAddInfoCount >= 2 and
            // deCount - nodelCount >= 0. Both hold after any walk, since nodelCount grows at most
            // once per visited node.
            if (lockAddInfoCount >= compareCount&& (deCount - nodelCount) >= compareCount - 2)
            {
                return true;
            }
            return false;
        }
    }
}
