/*
 * Checks each DataTypeValidator rule on single values, then through XmlDataValidator.IsCorrectType
 * on small XML files written to the temp folder. The first theory calls each one-argument rule by
 * its name through reflection. The example rule needs a word and a required flag, so it has its
 * own theory. The two facts fix the position OrderOfElement reports when the check fails, counted
 * from zero.
 */
using Xunit;

namespace MyIXRATROXmlDataValidator.Tests
{
    public class DataTypeValidatorTests
    {
        /// <summary>
        /// Empty strings fail the character rules because IsNotEmptyAndEvery rejects them before
        /// looking at any character. "1.5e2" fails IsDoubleW because NumberStyles.Number has no
        /// exponent flag, while IsDouble's Float style accepts "e2". The rows that use "," between
        /// groups and "." before decimals need a current culture that writes numbers that way.
        /// </summary>
        [Theory]
        [InlineData("IsText", "a line\twith a tab\n", true)]
        [InlineData("IsText", "bell\u0007", false)]
        [InlineData("IsAlpha", "abc", true)]
        [InlineData("IsAlpha", "ab1", false)]
        [InlineData("IsAlpha", "", false)]
        [InlineData("IsAlphaNumeric", "abc123", true)]
        [InlineData("IsAlphaNumeric", "abc 123", false)]
        [InlineData("IsAlphaNumeric", "", false)]
        [InlineData("IsNumeric", "0123", true)]
        [InlineData("IsNumeric", "12.3", false)]
        [InlineData("IsNumeric", "", false)]
        [InlineData("IsInt", "-42", true)]
        [InlineData("IsInt", "4.2", false)]
        [InlineData("IsByte", "255", true)]
        [InlineData("IsByte", "256", false)]
        [InlineData("IsDouble", "-1,234.5e2", true)]
        [InlineData("IsDouble", "12abc", false)]
        [InlineData("IsDoubleW", "1,250.50", true)]
        [InlineData("IsDoubleW", "1.5e2", false)]
        [InlineData("IsDateTime", "2024-05-01 13:45", true)]
        [InlineData("IsDateTime", "yesterday", false)]
        [InlineData("IsBinary", "0101", true)]
        [InlineData("IsBinary", "0102", false)]
        [InlineData("IsBinary", "", false)]
        [InlineData("IsInHex", "1aF0", true)]
        [InlineData("IsInHex", "1g", false)]
        [InlineData("IsInHex", "", false)]
        [InlineData("IsBoolean", "TRUE", true)]
        [InlineData("IsBoolean", "yes", false)]
        [InlineData("IsImageFile", "photo.JPG", true)]
        [InlineData("IsImageFile", ".png", false)]
        [InlineData("IsImageFile", "notes.txt", false)]
        [InlineData("IsIXRATROGrammar", " Noun ", true)]
        [InlineData("IsIXRATROGrammar", "article", false)]
        [InlineData("IsMyWGPCData", "a <b>bold</b> word", true)]
        [InlineData("IsMyWGPCData", "a <b>bold word", false)]
        [InlineData("IsPhoneNumbers", "(555) 123-4567; +1 555.765.4321", true)]
        [InlineData("IsPhoneNumbers", "555-1234, 12", false)]
        [InlineData("IsPhoneNumbers", "555-1234 ext", false)]
        public void TypeRules(string member, string value, bool expected)
        {
            // Each member string must match a public method that takes one string, or GetMethod
            // returns null and Invoke throws. Invoke hands the bool back boxed, and Assert.Equal
            // compares it with the expected value by value.
            object result = typeof(DataTypeValidator).GetMethod(member).Invoke(new DataTypeValidator(), new object[] { value });
            Assert.Equal(expected, result);
        }

        /// <summary>
        /// With the word "run", an empty example passes only when not required. "Run fast." passes
        /// because the search ignores case. "Walk slowly." fails even when not required, because
        /// that exemption covers only empty text.
        /// </summary>
        [Theory]
        [InlineData("", false, true)]
        [InlineData("", true, false)]
        [InlineData("Run fast.", true, true)]
        [InlineData("Walk slowly.", false, false)]
        public void ExampleMustUseItsWord(string value, bool isRequired, bool expected)
        {
            Assert.Equal(expected, new DataTypeValidator().IsIXRATROExample(value, "run", isRequired));
        }

        [Fact]
        public void TypeCheckFailsOnTheFirstWrongValue()
        {
            // The values are 1, 2, x and y, so the first non-integer is x in the third e.
            // Expecting 2 rather than 3 shows the check stops at x and does not go on to y.
            XmlDataValidator xdd = new XmlDataValidator(TestXml.Write(
                "<r><e><v>1</v></e><e><v>2</v></e><e><v>x</v></e><e><v>y</v></e></r>"));

            Assert.False(xdd.IsCorrectType(1, "e", "v", "Int", false));
            Assert.Equal(2, xdd.OrderOfElement);
        }

        [Fact]
        public void ExamplePairsWithTheNameAtTheSamePosition()
        {
            // The third example contains "run", which is the first e's name, but it still fails at
            // position 2. That shows each example is checked only against the name in its own e.
            XmlDataValidator xdd = new XmlDataValidator(TestXml.Write(
                "<r><e><name>run</name><example>I run.</example></e>" +
                "<e><name>walk</name><example>I walk.</example></e>" +
                "<e><name>go</name><example>I run.</example></e></r>"));

            Assert.False(xdd.IsCorrectType(1, "e", "example", "MyIXRATROExample", true));
            Assert.Equal(2, xdd.OrderOfElement);
        }
    }
}
