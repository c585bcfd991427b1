
/*
 * Declares the JNodeManage type, which has no members or behavior.
 */
namespace RaldaZa.QD2013.Model
{
    public class JNodeManage
    {
    }
}
