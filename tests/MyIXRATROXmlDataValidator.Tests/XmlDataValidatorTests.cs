/*
 * Runs XmlDataValidator's required, type and size checks against a shop of three items, where the
 * second item holds most of the bad values. OrderOfElement is read for the position of the first
 * failure, counting from zero, and it is 0 when nothing fails. The last theory runs a row the way
 * the page does: SizeEntry first, then its EntryStatus passed to IsCorrectSize.
 */
using Xunit;

namespace MyIXRATROXmlDataValidator.Tests
{
    public class XmlDataValidatorTests
    {
        private const string Shop =
            "<shop><item><name>pen</name><price>1.50</price><qty>3</qty><label>short</label><image>pen.jpg</image><cost>4.5</cost></item>" +
            "<item><name></name><price>abc</price><qty>30</qty><label>much too long</label><image>fountainpen.png</image><cost>2.5</cost></item>" +
            "<item><name>ink</name><price>2</price><qty>5</qty><label>ink</label><image>ink.gif</image><cost>9.5</cost></item></shop>";

        /// <summary>
        /// Only the second name is empty, so the required check fails at position 1. Not required
        /// passes with 0. All labels have text, so a required label passes.
        /// </summary>
        [Theory]
        [InlineData("name", true, false, 1)]
        [InlineData("name", false, true, 0)]
        [InlineData("label", true, true, 0)]
        public void RequiredFailsOnTheFirstEmptyElement(string element, bool isRequired, bool expected, int order)
        {
            XmlDataValidator xdd = new XmlDataValidator(TestXml.Write(Shop));

            Assert.Equal(expected, xdd.IsRequiredFullfilled(1, "item", element, isRequired));
            Assert.Equal(order, xdd.OrderOfElement);
        }

        [Fact]
        public void CurrencyIsTypeChecked()
        {
            XmlDataValidator xdd = new XmlDataValidator(TestXml.Write(Shop));

            // "abc" in the second item is the first price that fails the currency type.
            Assert.False(xdd.IsCorrectType(1, "item", "price", "Currency(w/o$)", false));
            Assert.Equal(1, xdd.OrderOfElement);
        }

        /// <summary>
        /// The status follows SizeEntry's codes. A label with MAX 5 fails on "much too long", which
        /// has 13 characters. A label with MIN 4 fails on "ink", which has 3. MIN "1,000" fails at
        /// once on qty 3. A cost with MAX 9 fails on 9.5 at position 2. The images pass with 3 to 5
        /// until "fountainpen.png", so the length counted is the name without its extension.
        /// </summary>
        [Theory]
        [InlineData("label", "Text", 2, "", "5", 1)]
        [InlineData("label", "Text", 1, "4", "", 2)]
        [InlineData("qty", "Int", 3, "1", "10", 1)]
        [InlineData("qty", "Int", 1, "1,000", "", 0)]
        [InlineData("cost", "Double", 1, "3", "", 1)]
        [InlineData("cost", "Currency(w/o$)", 2, "", "9", 2)]
        [InlineData("image", "Image Files", 3, "3", "5", 1)]
        public void SizeFailsOnTheFirstValueOutOfRange(string element, string type, byte status, string min, string max, int order)
        {
            XmlDataValidator xdd = new XmlDataValidator(TestXml.Write(Shop));

            Assert.False(xdd.IsCorrectSize(status, 1, "item", element, type, min, max));
            Assert.Equal(order, xdd.OrderOfElement);
        }

        /// <summary>
        /// A row's SUBMIT as the page runs it: SizeEntry, then required, type and size.
        /// </summary>
        [Theory]
        [InlineData("name", "Text", "1", "10", true)]
        [InlineData("definition", "Text", "10", "", true)]
        [InlineData("grammar", "MyIXRATROGrammar", "", "", false)]
        [InlineData("example", "MyIXRATROExample", "", "40", true)]
        public void BundledSampleRowsAreValidated(string element, string type, string min, string max, bool isRequired)
        {
            // EvaluateEntry must run before IsCorrectSize, because its EntryStatus tells which
            // bounds apply. The grammar row has no bounds and gets status 0.
            SizeEntry entry = new SizeEntry(min, max, isRequired);
            entry.EvaluateEntry(type);
            XmlDataValidator xdd = new XmlDataValidator("XmlData/anyTest.xml");

            Assert.True(entry.IsSizeEntryCorrect);
            Assert.True(xdd.IsRequiredFullfilled(1, "entry", element, isRequired));
            Assert.True(xdd.IsCorrectType(1, "entry", element, type, isRequired));
            Assert.True(xdd.IsCorrectSize(entry.EntryStatus, 1, "entry", element, type, min, max));
        }
    }
}
