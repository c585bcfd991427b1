/*
 * Node level change mode enum; by default numbering cnlmInc is 0 and cnlmDec is 1.
 */
namespace RaldaZa.UIControl
{
    public enum ChangeNodeLevelMode
    {
         cnlmInc,   //提升模式
         cnlmDec //降低模式
    }
}
