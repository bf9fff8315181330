using System;
using System.Xml.Linq;
using System.Globalization;

namespace MyIXRATROXmlDataValidator
{
    /// <summary>
    /// The type rules behind XmlDataValidator.IsCorrectType, one member for each value type the
    /// page offers. Each takes an element's text and holds no state.
    /// </summary>
    public class DataTypeValidator
    {
        private static readonly string[] partsOfSpeech = { "noun", "pronoun", "verb", "adjective", "adverb", "preposition", "conjunction", "interjection" };
        private static readonly string[] imageExtensions = { "jpg", "jpeg", "png", "gif", "bmp" };

        /// <summary>
        /// Any text passes but for control characters other than white space.
        /// </summary>
        public bool IsText(string value)
        {
            foreach (char c in value)
            {
                if (char.IsControl(c) && !char.IsWhiteSpace(c)) return false;
            }
            return true;
        }//end of IsText()

        public bool IsAlpha(string value)
        {
            return IsNotEmptyAndEvery(value, char.IsLetter);
        }//end of IsAlpha()

        public bool IsAlphaNumeric(string value)
        {
            return IsNotEmptyAndEvery(value, char.IsLetterOrDigit);
        }//end of IsAlphaNumeric()

        public bool IsNumeric(string value)
        {
            return IsNotEmptyAndEvery(value, char.IsDigit);
        }//end of IsNumeric()

        public bool IsInt(string value)
        {
            int i;
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.CurrentCulture, out i);
        }//end of IsInt()

        public bool IsByte(string value)
        {
            byte b;
            return byte.TryParse(value, NumberStyles.Integer, CultureInfo.CurrentCulture, out b);
        }//end of IsByte()

        public bool IsDouble(string value)
        {
            double d;
            return double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out d);
        }//end of IsDouble()

        /// <summary>
        /// A currency amount written without its symbol, such as "1,250.50" in an en-US culture.
        /// </summary>
        public bool IsDoubleW(string value)
        {
            double d;
            return double.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out d);
        }//end of IsDoubleW()

        public bool IsDateTime(string value)
        {
            DateTime dt;
            return DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt);
        }//end of IsDateTime()

        public bool IsBinary(string value)
        {
            return IsNotEmptyAndEvery(value, c => c == '0' || c == '1');
        }//end of IsBinary()

        public bool IsInHex(string value)
        {
            return IsNotEmptyAndEvery(value, c => (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F'));
        }//end of IsInHex()

        public bool IsBoolean(string value)
        {
            bool b;
            return bool.TryParse(value, out b);
        }//end of IsBoolean()

        /// <summary>
        /// A name must stand before the last dot. For example, "photo.JPG" passes, ".png" and
        /// "photo.txt" do not.
        /// </summary>
        public bool IsImageFile(string value)
        {
            int last = value.LastIndexOf('.');
            if (last <= 0) return false;
            string extension = value.Substring(last + 1);
            foreach (string ext in imageExtensions)
            {
                if (string.Equals(extension, ext, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }//end of IsImageFile()

        public bool IsIXRATROGrammar(string value)
        {
            string grammar = value.Trim();
            foreach (string part in partsOfSpeech)
            {
                if (string.Equals(grammar, part, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }//end of IsIXRATROGrammar()

        /// <summary>
        /// An example must use the word it illustrates. An empty example passes only when the
        /// element is not required.
        /// </summary>
        public bool IsIXRATROExample(string value, string word, bool isRequired)
        {
            if (value.Length == 0) return !isRequired;
            return value.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0;
        }//end of IsIXRATROExample()

        /// <summary>
        /// The value must be well-formed as the content of one element, so "a &lt;b&gt;bold&lt;/b&gt; word"
        /// passes and "a &lt;b&gt;bold word" does not.
        /// </summary>
        public bool IsMyWGPCData(string value)
        {
            try
            {
                XElement.Parse("<content>" + value + "</content>");
                return true;
            }
            catch (Exception e) { Console.WriteLine(e.Message); return false; }
        }//end of IsMyWGPCData()

        /// <summary>
        /// One or more numbers split by commas or semicolons. Each has 7 to 15 digits and
        /// otherwise only spaces and + - . ( ), so "(555) 123-4567; +1 555 765 4321" passes.
        /// </summary>
        public bool IsPhoneNumbers(string value)
        {
            string[] numbers = value.Split(',', ';');
            foreach (string number in numbers)
            {
                int digits = 0;
                foreach (char c in number)
                {
                    if (char.IsDigit(c)) digits++;
                    else if (" +-.()".IndexOf(c) < 0) return false;
                }
                if (digits < 7 || digits > 15) return false;
            }
            return true;
        }//end of IsPhoneNumbers()

        /// <summary>
        /// The shared form of the character rules: the value is not empty and every character
        /// passes the rule.
        /// </summary>
        private static bool IsNotEmptyAndEvery(string value, Func<char, bool> rule)
        {
            if (value.Length == 0) return false;
            foreach (char c in value)
            {
                if (!rule(c)) return false;
            }
            return true;
        }//end of IsNotEmptyAndEvery()
    }//end of class DataTypeValidator
}//end of namespace MyIXRATROXmlDataValidator
