/*
 * Gives SizeEntry the MIN and MAX strings and the required flag for each family of types: text
 * lengths, Int, Byte and Double or currency. It checks three results: whether the entry is
 * correct, its status and the exact error text. In every row the status is 0 for no bounds, 1 for
 * MIN only, 2 for MAX only and 3 for both, and it is 0 whenever an error is set. The error strings
 * are compared word for word, so any change in wording breaks these rows.
 */
using Xunit;

namespace MyIXRATROXmlDataValidator.Tests
{
    public class SizeEntryTests
    {
        /// <summary>
        /// For text lengths, MAX must be above 0. MIN may be 0 only when the element is not
        /// required, and MAX may not be less than MIN.
        /// </summary>
        [Theory]
        // Text lengths
        [InlineData("Text", "", "", false, 0, null)]
        [InlineData("Alpha", "2", "", false, 1, null)]
        [InlineData("Text", "", "5", false, 2, null)]
        [InlineData("Text", "2", "5", true, 3, null)]
        [InlineData("Text", "", "0", false, 0, "MAX can't be 0.")]
        [InlineData("Text", "", "-3", false, 0, "MAX must be a positive integer value for this type.")]
        [InlineData("Text", "-1", "", false, 0, "MIN must be a positive integer value for this type.")]
        [InlineData("Text", "0", "", true, 0, "Required field can't have 0 size value!")]
        [InlineData("Text", "a", "5", false, 0, "Both MIN & MAX size must be a positive integer value for this type.")]
        [InlineData("Text", "-1", "5", false, 0, "Both MIN & MAX size must be a positive integer value for this type.")]
        [InlineData("Text", "0", "0", false, 0, "Both MIN & MAX size can not be 0.")]
        [InlineData("Text", "0", "5", true, 0, "Required field can't have 0 MIN value.")]
        [InlineData("Text", "5", "3", false, 0, "MAX can not be less than the MIN value.")]
        // Int values
        [InlineData("Int", "", "", false, 0, null)]
        [InlineData("Int", "-5", "", false, 1, null)]
        [InlineData("Int", "", "1,000", false, 2, null)]
        [InlineData("Int", "-5", "5", false, 3, null)]
        [InlineData("Int", "x", "", false, 0, "Min must have an integer value!")]
        [InlineData("Int", "", "x", false, 0, "Max must have an integer value!")]
        [InlineData("Int", "a", "5", false, 0, "Both Min & Max value must be in integer value!")]
        [InlineData("Int", "5", "-5", false, 0, "Max value must be greater than or equal to Min!")]
        // Byte values
        [InlineData("Byte", "", "", false, 0, null)]
        [InlineData("Byte", "0", "", true, 1, null)]
        [InlineData("Byte", "", "9", false, 2, null)]
        [InlineData("Byte", "7", "7", false, 3, null)]
        [InlineData("Byte", "256", "", false, 0, "Min value must be in byte size!")]
        [InlineData("Byte", "", "-1", false, 0, "Max value must be in byte size!")]
        [InlineData("Byte", "", "0", false, 0, "Max value can not be 0!")]
        [InlineData("Byte", "1", "300", false, 0, "Both Min & Max value must be in byte size!")]
        [InlineData("Byte", "8", "7", false, 0, "Min value can not be greater than Max value!")]
        // Double values
        [InlineData("Double", "", "", false, 0, null)]
        [InlineData("Double", "1.5", "", false, 1, null)]
        [InlineData("Double", "", "2.5", false, 2, null)]
        [InlineData("Currency(w/o$)", "-1.5", "2.5", false, 3, null)]
        [InlineData("Double", "x", "", false, 0, "Min must have a double value!")]
        [InlineData("Double", "", "x", false, 0, "Max must have a double value!")]
        [InlineData("Double", "a", "2", false, 0, "Both Min & Max value must be in double!")]
        [InlineData("Currency(w/o$)", "3", "2", false, 0, "Max value must be greater than or equal to Min!")]
        public void EntryRulesForEachFamilyOfTypes(string type, string min, string max, bool required, byte status, string error)
        {
            // For numbers, Int takes negative bounds and "1,000" with a group separator. Byte
            // takes a MIN of 0 even when required, but not a MAX of 0, and it rejects values
            // outside 0 to 255. Equal bounds pass, as 7 and 7 show. "Currency(w/o$)" follows the
            // Double rules.
            SizeEntry entry = new SizeEntry(min, max, required);
            entry.EvaluateEntry(type);

            // Every error row expects IsSizeEntryCorrect to be false, and every row without an
            // error expects it to be true.
            Assert.Equal(error == null, entry.IsSizeEntryCorrect);
            Assert.Equal(status, entry.EntryStatus);
            Assert.Equal(error, entry.errorMessage);
        }
    }
}
