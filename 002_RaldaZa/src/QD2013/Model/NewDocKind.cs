/*
 * None is 0; Template, FileTemplate and Transition follow as 1, 2 and 3.
 */
namespace RaldaZa.QD2013.Model
{
    public enum NewDocKind { 
        None = 0, Template, FileTemplate, Transition
    }
}
