/*
 * Holds the description of one radio button: the text is used as both Name and Text, the group is
 * stored, and each new button starts hidden and unchecked.
 */
namespace RaldaZa.QD2013.QDCommon
{
    public class GcTzRadioButton
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string Group { get; set; }
        public bool Visible { get; set; }
        public bool Checked { get; set; }

        public GcTzRadioButton(string text, string group)
        {
            Name = text;
            Text = text;
            Group = group;

            Visible = false;
            Checked = false;
        }
    }
}
