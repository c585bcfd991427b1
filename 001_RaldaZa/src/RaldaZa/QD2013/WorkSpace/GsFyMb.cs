/*
 * Holds one fee template read from an XML element: each child element becomes a GsFyXm, in
 * document order, in a list built once in the constructor and exposed through DalrenorGsFyItems.
 */
using RaldaZa.QD2013.Model;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System.Xml;

namespace RaldaZa.QD2013.WorkSpace
{
    public class GsFyMb
    {
        private List<GsFyXm> _DalrenorGsFyItems
        {
            get;
            set;
        }

        public List<GsFyXm> DalrenorGsFyItems
        {
            get
            {
                return _DalrenorGsFyItems;
            }
        }

        public GsFyMb(System.Xml.Linq.XElement element)
        {
            _DalrenorGsFyItems = element.Elements().Select(_ => new GsFyXm(_)).ToList();
        }
    }
}
