/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
using QB.Model;

namespace QB.Core.Common
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class AttributeSorting
    {
        public AttributeSorting() 
        {
        }   
    }
}
