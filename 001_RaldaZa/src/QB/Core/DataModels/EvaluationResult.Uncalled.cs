// Members of EvaluationResult that nothing calls yet, moved here unchanged from EvaluationResult.cs: they go
// through another catalog and bidding model (Catalog.FirstFolderCode/CatalogTypeCode/CatalogSpecCode/ParamsPos/
// Unit, BidderResult.Bidding, Bidding.Content/Spread), none of which is written. This file joins the build
// once they compile.
using System.Collections.Generic;
using System.Linq;
using QB.Model;

namespace QB.Core.DataModels
{
    public partial class EvaluationResult
    {
        /// <summary>
        /// Only the first bidder result is read: the result is the Content of the bidding that Find
        /// returns from its Bidding list for a Content.Id equal to id. An empty Results gives null.
        /// For example, with results [A, B] and id 7, only A's biddings are searched for a Content
        /// with id 7.
        /// </summary>
        public Document GetFirstMatchDoc(IEnumerable<BidderResult> Results, long id)
        {
            int? count = Results.Count();
            if (count>0)
            {
                BidderResult br = Results.ElementAt(0);
                Bidding bid = br.Bidding.Find(b => b.Content.Id == id);
                Document doc = bid.Content;
                return doc;
            }
            else
            {
                return null;
            }
                   
        }

        /// <summary>
        /// Goes through every bidder result and finds the bidding whose Content has the given id,
        /// then reads that Content. A null Results skips the loop.
        /// </summary>
        public void GetEachFirstMatchDoc(IEnumerable<BidderResult> Results, long id)
        {
            
            if (Results != null)
            {
                foreach (var br in Results)
                {
                    Bidding bid = br.Bidding.Find(b => b.Content.Id == id);
                    Document doc = bid.Content;
                }
            }

        }

        /// <summary>
        /// Does the same as GetEachFirstMatchDoc, but matches and reads the bidding's Spread
        /// instead of its Content.
        /// </summary>
        public void GetEachFirstMatchData(IEnumerable<BidderResult> Results, long id)
        {

            if (Results != null)
            {
                foreach (var br in Results)
                {
                    Bidding bid = br.Bidding.Find(b => b.Spread.Id == id);
                    Document doc = bid.Spread;
                }
            }

        }

        /// <summary>
        /// Indexes catalogs by ParamsPos, and the first catalog with a key wins. For example, X
        /// with "a", Y with "a" and Z with "b" give {a: X, b: Z}, so Y is dropped.
        /// </summary>
        public Dictionary<string,Catalog> GetFirstPosCatalogDic(List<Catalog> allCatalogs)
        {
            Dictionary<string, Catalog> dic = new Dictionary<string, Catalog>();
            foreach (Catalog cl in  allCatalogs)
            {
                if (!dic.ContainsKey(cl.ParamsPos))
                {
                    dic.Add(cl.ParamsPos, cl);
                }
            }
            return dic;
            
        }

        /// <summary>
        /// Uses the same first-wins indexing, but the key is the string MatchParamsByString builds
        /// for typeS. Every catalog whose folder code matches no branch gets the key "", so only
        /// the first of those is kept.
        /// </summary>
        public Dictionary<string, Catalog> GetFirstMatchCatalogDic(List<Catalog> allCatalogs, string typeS)
        {
            Dictionary<string, Catalog> dic = new Dictionary<string, Catalog>();
            foreach (Catalog cl in allCatalogs)
            {
                string typeStr = MatchParamsByString(cl, typeS);
                if (!dic.ContainsKey(typeStr))
                {
                    dic.Add(typeStr, cl);
                }
            }
            return dic;

        }

        /// <summary>
        /// Builds a catalog's match key. FirstFolderCode picks the branch, and inside some branches
        /// typeS decides how many parts are joined. The parts are the catalog code and name or the
        /// folder name, then the type code with the type name in parentheses, then the spec name,
        /// the spec param and the unit.
        /// </summary>
        public string MatchParamsByString(Catalog cl,string typeS)
        {
            // These seven folder codes use the spec code alone, whatever typeS is.
            if (cl.FirstFolderCode == "0203" || cl.FirstFolderCode == "0305" || cl.FirstFolderCode == "0201" || cl.FirstFolderCode == "0303" || cl.FirstFolderCode == "0202" || cl.FirstFolderCode == "0301" || cl.FirstFolderCode == "0302")
            {
                return cl.CatalogSpecCode;
            }
            else if(cl.FirstFolderCode == "02")
            {
                // Under "02", a type code containing "4-" keys by folder name and type, whatever
                // typeS is.
                if(cl.CatalogTypeCode.Contains("4-"))
                {
                    return cl.FirstFolderName + cl.CatalogTypeCode + "(" + cl.CatalogTypeName + ")";
                }
                else if (typeS == "xl" || typeS == "zsb" || typeS == "ysgj" || typeS == "wgpy")
                {
                    // For xl, zsb, ysgj and wgpy the spec name is appended, and each "$" in the
                    // joined key becomes "&".
                    string typeStr = cl.FirstFolderName + cl.CatalogTypeCode + "(" + cl.CatalogTypeName + ")" + cl.CatalogSpecName;
                    if (typeStr.Contains("$"))
                    {
                        return typeStr.Replace("$", "&");
                    }
                    else
                    {
                        return typeStr;
                    }
                }
                else
                {
                    // Any other typeS under "02" keys by catalog code and name, type and unit,
                    // with no spec name.
                    return cl.CatalogCode + cl.CatalogName + cl.CatalogTypeCode + "(" + cl.CatalogTypeName + ")" + cl.Unit;
                }
                
            }
            else if(cl.FirstFolderCode == "03" || cl.FirstFolderCode == "04")
            {
                // Codes "03" and "04" ignore typeS and key by catalog code, name and type.
                return cl.CatalogCode + cl.CatalogName + cl.CatalogTypeCode + "(" + cl.CatalogTypeName + ")";
            }
            else if(cl.FirstFolderCode == "0103")
            {
                // Under "0103", a type code containing "购价" starts from the folder name. sagg and
                // sare stop at the type, and zsb and wgpy add the spec name, with "$" turned into
                // "&".
                if(cl.CatalogTypeCode.Contains("购价"))
                {
                    if(typeS=="sagg"||typeS=="sare")
                    {
                        return cl.FirstFolderName + cl.CatalogTypeCode + "(" + cl.CatalogTypeName + ")";
                    }
                    else if (typeS=="zsb"||typeS=="wgpy")
                    {
                        string typeStr = cl.FirstFolderName + cl.CatalogTypeCode + "(" + cl.CatalogTypeName + ")" + cl.CatalogSpecName;
                        if (typeStr.Contains("$"))
                        {
                            return typeStr.Replace("$", "&");
                        }
                        else
                        {
                            return typeStr;
                        }
                    }
                    else if (typeS == "xl")
                    {
                        // xl adds the spec name and the spec param, and any other typeS also adds
                        // the unit.
                        return cl.FirstFolderName + cl.CatalogTypeCode + "(" + cl.CatalogTypeName + ")" + cl.CatalogSpecName + cl.CatalogSpecParam;
                    }
                    else
                    {
                        return cl.FirstFolderName + cl.CatalogTypeCode + "(" + cl.CatalogTypeName + ")" + cl.CatalogSpecName + cl.CatalogSpecParam + cl.Unit;
                    }
                }
                else
                {
                    // Without "购价" the key starts from the catalog code and name. sagg stops at
                    // the type, while sare, zsb and wgpy add the spec name. For example, code
                    // "C1", name "N", type "T" with type name "t", spec "S" and typeS "sare" give
                    // "C1NT(t)S".
                    if (typeS == "sagg" )
                    {
                        return cl.CatalogCode + cl.CatalogName + cl.CatalogTypeCode + "(" + cl.CatalogTypeName + ")";
                    }
                    else if (typeS == "sare" || typeS == "zsb" || typeS == "wgpy")
                    {
                        return cl.CatalogCode + cl.CatalogName + cl.CatalogTypeCode + "(" + cl.CatalogTypeName + ")" + cl.CatalogSpecName;
                    }
                    else if (typeS == "xl")
                    {
                        return cl.CatalogCode + cl.CatalogName + cl.CatalogTypeCode + "(" + cl.CatalogTypeName + ")" + cl.CatalogSpecName + cl.CatalogSpecParam;
                    }
                    else
                    {
                        return cl.CatalogCode + cl.CatalogName + cl.CatalogTypeCode + "(" + cl.CatalogTypeName + ")" + cl.CatalogSpecName + cl.CatalogSpecParam + cl.Unit;
                    }
                }
             
            }
            else if(cl.FirstFolderCode == "06"|| cl.FirstFolderCode=="0104")
            {
                // Codes "06" and "0104" key by catalog code and name, type and spec name.
                return cl.CatalogCode + cl.CatalogName + cl.CatalogTypeCode + "(" + cl.CatalogTypeName + ")" + cl.CatalogSpecName;
            }
            else if(cl.FirstFolderCode =="05" || cl.FirstFolderCode == "0101" || cl.FirstFolderCode == "0102")
            {
                // Codes "05", "0101" and "0102" key by catalog code and name only.
                return cl.CatalogCode + cl.CatalogName;
            }
            else
            {
                // Any other folder code gives the empty key.
                return "";
            }
        }

        /// <summary>
        /// Collects only the "0105" and "05" catalogs, and the first catalog with a key wins.
        /// "0105" keys by catalog code plus name, while "05" keys by spec code plus spec name. Both
        /// kinds share one dictionary, so an equal key from either kind keeps whichever catalog
        /// came first.
        /// </summary>
        public Dictionary<string, Catalog> GetFirstQtxmfDic(List<Catalog> allCatalogs)
        {
            Dictionary<string, Catalog> dic = new Dictionary<string, Catalog>();
            foreach (Catalog cl in allCatalogs)
            {
                if(cl.FirstFolderCode=="0105")
                {                  
                    if (!dic.ContainsKey(cl.CatalogCode+cl.CatalogName))
                    {
                        dic.Add(cl.CatalogCode+cl.CatalogName, cl);
                    }                   
                }
                else if (cl.FirstFolderCode == "05")
                {
                    if (!dic.ContainsKey(cl.CatalogSpecCode + cl.CatalogSpecName))
                    {
                        dic.Add(cl.CatalogSpecCode +cl.CatalogSpecName, cl);
                    }
                }
            }
            return dic;
        }
    }
}
