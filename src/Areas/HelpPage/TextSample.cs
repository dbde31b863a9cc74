/*
 * Wraps a sample text so that ToString returns the text unchanged.
 */
namespace Tarjetas.Areas.HelpPage
{
    public class TextSample
    {
        public TextSample(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
