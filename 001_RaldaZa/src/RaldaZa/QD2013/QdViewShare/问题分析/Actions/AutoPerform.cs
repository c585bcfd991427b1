/*
 * Options for a lock run: an automatic flag and a type label that DoLock fills from a row name
 * when it is null or empty.
 */
namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
   public  class AutoPerform
    {
       bool _IsAutoPerform = false;
       public bool IsAutoPerform { get { return _IsAutoPerform; } set { _IsAutoPerform = value; } }

        string _TypeStr = null;
       public string TypeStr { get { return _TypeStr; } set { _TypeStr = value; } }
    }
}
