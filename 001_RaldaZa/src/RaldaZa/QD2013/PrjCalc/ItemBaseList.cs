/*
 * Lists of info items that can be looked up by name, where the item list can also dispose its
 * items.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.PrjCalc
{
    public class ItemBaseList<T> : List<T> where T:IInfoBase
    {

        /// <summary>
        /// Returns the first item whose name matches exactly, or the default value when none does.
        /// </summary>
        public T Find(string name)
        {
           return this.Find(p => p.Name == name);
        }  
    }

    public class InfoItemList : ItemBaseList<InfoItem>
    {
        /// <summary>
        /// Disposes the items the list holds (InfoGroup.Dispose).
        /// </summary>
        public void Dispose()
        {
            ForEach(item => item.Dispose());
        }
    }

    public class InfoGroupList : ItemBaseList<InfoGroup>
    {

    }
}
