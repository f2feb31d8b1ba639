/*
 * Pairs a display text with a separate value string. ToString returns Text, so wherever the object
 * is shown as a string the text appears and Value stays hidden.
 */
namespace RendaLio.DATA
{
    public class TextValueEntity
    {
        private string text;
        private string value;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
