/*
 * Checks StringTranslator with the replace.def copied into each test folder. Markup and text
 * convert in both directions, optional quoting wraps values, and a missing definition file leaves
 * the text unchanged.
 */
using Xunit;

namespace Com.Cyvavel.GalleryCreator
{
    public class StringTranslatorTests : CurrentFolderTest
    {
        private const string Smile = "<img class='smile' src='./_images/gallery/icon_biggrin.gif' alt='Vysmátý smajlík' />";

        [Fact]
        public void ReplaceDefTurnsMarkupIntoTextAndBack()
        {
            StringTranslator translator = new StringTranslator("replace.def");
            string markup = "Řádek<br />druhý " + Smile;
            string text = translator.TranslateReading(markup);
            // <br /> becomes CRLF and the smiley image becomes ;-), and writing gives back the
            // exact markup.
            Assert.Equal("Řádek\r\ndruhý ;-)", text);
            Assert.Equal(markup, translator.TranslateWriting(text));
        }

        [Fact]
        public void QuotationWrapsValueAndDoublesInnerQuotes()
        {
            // With quoting on, writing wraps the value in quotes and doubles the inner quotes, and
            // reading undoes both.
            StringTranslator translator = new StringTranslator("replace.def", true);
            string written = translator.TranslateWriting("řekl \"ahoj\"");
            Assert.Equal("\"řekl \"\"ahoj\"\"\"", written);
            Assert.Equal("řekl \"ahoj\"", translator.TranslateReading(written));
        }

        [Fact]
        public void MissingTranslatorFileLeavesTextAsItIs()
        {
            StringTranslator translator = new StringTranslator("chybi.def");
            Assert.Equal("a<br />b", translator.TranslateReading("a<br />b"));
            Assert.Equal("a\r\nb", translator.TranslateWriting("a\r\nb"));
        }
    }
}
