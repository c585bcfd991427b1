/*
 * Matching modes, as the descriptions state: character matching with text matching as a fallback,
 * both in turn, or either one alone. It also lists the run states of smart composition.
 */
namespace RaldaZa.QD2013.QDBusiness.组价
{
    public enum MatchMode
    {
        [System.ComponentModel.Description("先做字符匹配，如果无匹配项，再做文本匹配")]
        CharacterZeroThenText,
        [System.ComponentModel.Description("先做字符匹配，然后做文本匹配")]
        CharacterThenText,
        [System.ComponentModel.Description("只做字符匹配")]
        Character,
        [System.ComponentModel.Description("只做文本匹配")]
        Text,
    }

    /// <summary>
    /// IDEL is 0, so an unset status reads as idle.
    /// </summary>
    public enum SmartCompositionStatus
    {
        IDEL,
        WORKING,
        Stopping,
        FINISHED,
    }
}
