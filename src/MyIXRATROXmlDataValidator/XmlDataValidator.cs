/*
 * Loads an XML document and runs three per-field checks against it: data type, size limits and
 * required content. Each public check selects elements by name, parent name and tree level, and
 * walks all elements with that name in document order. A check returns false after its first
 * failing match and records that element's position in orderOfElement. When no element matches,
 * each check returns true. OrderOfElement exposes the position from the last failing call.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Globalization;
using System.Collections;

namespace MyIXRATROXmlDataValidator
{
    public class XmlDataValidator
    {
        private XElement doc;
        /// <summary>
        /// Follows the size type mapping of SizeEntry, adding File for image file names and None
        /// for types with no size rule.
        /// </summary>
        private enum SizeDataType { Text, Int, Byte, Double, Currency, File, None};
        /// <summary>
        /// Shared by all three public checks and never reset on success, so it only means something
        /// right after a check returns false.
        /// </summary>
        private int orderOfElement;

        
        public XmlDataValidator(string FileName)
        {
            // Unlike MyIXRATROXmlElements, a load failure here throws to the caller.
            doc = XElement.Load(FileName);
        }//end of XmlDataValidator()



        /// <summary>
        /// Returns true when no element matches, or when elementType is not one of the names in the
        /// switch. DataTypeValidator performs the actual test for each type name.
        /// </summary>
        public bool IsCorrectType(int treeLevel, string parentName, string elementName, string elementType, bool isRquired)
        {
            bool isCorrectType = true;
            string value = string.Empty;
            int order = 0;

            IEnumerable<XElement> items = doc.Descendants(elementName);

            foreach (var item in items)
            {
                // treeLevel + 1 undoes the -1 used in MyIXRATROXmlElements. For example, a level-0
                // element has exactly one ancestor, the root.
                if (item.Parent.Name == parentName && item.Name == elementName && Enumerable.Count(item.Ancestors()) == (treeLevel + 1))
                {
                    value = item.Value;
                    DataTypeValidator dtv = new DataTypeValidator();
                    // Once one value has failed, later matches are skipped, so orderOfElement
                    // keeps the first failing position.
                    if (isCorrectType)
                    {
                        switch (elementType)
                        {
                            case "Alpha": { if (!dtv.IsAlpha(value)) { isCorrectType = false; orderOfElement = order; } } break;
                            case "Alphanumeric": { if (!dtv.IsAlphaNumeric(value)) { isCorrectType = false; orderOfElement = order; } } break;
                            case "Text": { if (!dtv.IsText(value)) { isCorrectType = false; orderOfElement = order; } } break;
                            case "Numeric": { if (!dtv.IsNumeric(value)) { isCorrectType = false; orderOfElement = order; } } break;
                            case "Int": { if (!dtv.IsInt(value)) { isCorrectType = false; orderOfElement = order; } } break;
                            case "Byte": { if (!dtv.IsByte(value)) { isCorrectType = false; orderOfElement = order; } } break;
                            case "Double": { if (!dtv.IsDouble(value)) { isCorrectType = false; orderOfElement = order; } } break;
                            case "Currency(w/o$)": { if (!dtv.IsDoubleW(value)) { isCorrectType = false; orderOfElement = order; } } break;
                            case "Datetime": { if (!dtv.IsDateTime(value)) { isCorrectType = false; orderOfElement = order; } } break;
                            case "Binary": { if (!dtv.IsBinary(value)) { isCorrectType = false; orderOfElement = order; } } break;
                            case "Hex": { if (!dtv.IsInHex(value)) { isCorrectType = false; orderOfElement = order; } } break;
                            case "Bool": { if (!dtv.IsBoolean(value)) { isCorrectType = false; orderOfElement = order; } } break;
                            case "Image Files": { if (!dtv.IsImageFile(value)) { isCorrectType = false; orderOfElement = order; } } break;
                            case "MyIXRATROGrammar": { if( !dtv.IsIXRATROGrammar(value) ) { isCorrectType = false; orderOfElement = order; } } break;
                            // Example values are checked together with the text of the <name>
                            // element whose position among all <name> elements equals this
                            // element's position among same-named elements.
                            case "MyIXRATROExample": { if (!dtv.IsIXRATROExample(value, currentWord(order), isRquired)) { isCorrectType = false; orderOfElement = order; } } break;
                            case "MyIXRATRO-CDATA": { if (!dtv.IsMyWGPCData(value)) { isCorrectType = false; orderOfElement = order; } } break;
                            case "Phone#": { if (!dtv.IsPhoneNumbers(value)) { isCorrectType = false; orderOfElement = order; } } break;
                            default: break;
                        }
                    }
                }//end of if
                // order advances for every same-named element, matched or not. For example, with
                // three <price> elements where only the third has the requested parent, a failure
                // there records 2.
                order++;
            }//end of foreach (var item in items)
            return isCorrectType;
        }//end of IsCorrectType()



        /// <summary>
        /// Returns the value of the &lt;name&gt; element at index turnNum in document order,
        /// counting from 0; turnNum 2 gives the third one. Returns an empty string when there are
        /// not that many.
        /// </summary>
        private string currentWord(int turnNum)
        {
            string str = string.Empty;
            int code = 0;

            IEnumerable<XElement> pointNames = doc.Descendants("name");
            foreach (XElement vName in pointNames)
            {
                if (code == turnNum)
                {
                    str = vName.Value;
                    break;
                }
                code++;
            }
            return str;
        }//end of currentWord()



        /// <summary>
        /// sizeStatus uses the SizeEntry.EntryStatus codes: 1 checks MIN, 2 checks MAX, 3 checks
        /// both. Any other value, 0 included, checks nothing and returns true. The limit strings
        /// are parsed again for every matching element.
        /// </summary>
        public bool IsCorrectSize(byte sizeStatus, int treeLevel, string parentName, string elementName, string elementType, string minSize, string maxSize)
        {
            bool isCorrectSize = true;
            string value = string.Empty;
            int order = 0;

            SizeDataType sizeType = SizeDataType.Text;
            // Unlike SizeEntry, Image Files gets its own File rule, and any type not listed maps
            // to None, which skips the scan and returns true.
            if (elementType == "Text" || elementType == "Alpha" || elementType == "Alphanumeric" ||
                   elementType == "Numeric" || elementType == "CDATA" || elementType == "MyIXRATRO-CDATA" || elementType == "Binary"
                || elementType == "Hex" || elementType == "MyIXRATROExample")
            { sizeType = SizeDataType.Text; }
            else if (elementType == "Int")
            { sizeType = SizeDataType.Int; }
            else if (elementType == "Byte")
            { sizeType = SizeDataType.Byte; }
            else if (elementType == "Double")
            { sizeType = SizeDataType.Double; }
            else if (elementType == "Currency(w/o$)")
            { sizeType = SizeDataType.Double;}
            else if (elementType == "Image Files")
            { sizeType = SizeDataType.File; }
            else 
            { sizeType = SizeDataType.None; }
            

            if (sizeType != SizeDataType.None)
            {
                IEnumerable<XElement> items = doc.Descendants(elementName);

                foreach (var item in items)
                {
                    if (item.Parent.Name == parentName && item.Name == elementName && Enumerable.Count(item.Ancestors()) == (treeLevel + 1))
                    {
                        value = item.Value;
                        if (isCorrectSize)
                        {
                            switch (sizeStatus)
                            {
                                case 1: if (!(IsFound_Min(value, sizeType, minSize))) { orderOfElement = order; isCorrectSize = false; } break;
                                case 2: if (!(IsFound_Max(value, sizeType, maxSize))) { orderOfElement = order; isCorrectSize = false; } break;
                                case 3: if (!(IsFound_MinMax(value, sizeType, minSize, maxSize))) { orderOfElement = order; isCorrectSize = false; } break;
                                default: break;
                            }
                        }
                    }
                    order++;
                }//end of foreach (var item in items)
            }
            return isCorrectSize;
        }//end of IsCorrectSize()



        /// <summary>
        /// For text, the limit is a character count. For Int, Byte and Double, it is a bound on the
        /// parsed value. For File, it is the length of the name before the last dot. Any parse or
        /// substring exception is written to the console and leaves the result true.
        /// </summary>
        private bool IsFound_Min(string strValue, SizeDataType strType, string minSize)
        {
            bool isAtLeastMin = true;
            NumberStyles styleNum1 = NumberStyles.Number;
            NumberStyles styleNum2 = NumberStyles.Number | NumberStyles.AllowCurrencySymbol;
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                int iMin;
                if( strType == SizeDataType.Text) {
                    iMin = int.Parse(minSize);
                    if (strValue.Length < iMin) isAtLeastMin = false;
                }
                else if( strType == SizeDataType.Int)
                {
                    // The limit may contain the current culture's group separators, while the
                    // value is parsed with the default integer style.
                    iMin = int.Parse(minSize, NumberStyles.Integer | NumberStyles.AllowThousands, culture);
                    int intValue = int.Parse(strValue);
                    if (intValue < iMin) isAtLeastMin = false;
                }
                else if (strType == SizeDataType.Byte)
                {
                    byte byteMin = byte.Parse(minSize);
                    byte byteValue = byte.Parse(strValue);
                    if (byteValue < byteMin) isAtLeastMin = false;
                }
                else if (strType == SizeDataType.Double)
                {
                    double doubleMin = double.Parse(minSize,styleNum1, culture);
                    // The value may carry the current culture's currency symbol, and the limit may
                    // not. Under en-US, for example, "$12.50" gives 12.5.
                    double doubleValue = double.Parse(strValue, styleNum2, culture);
                    if (doubleValue < doubleMin) isAtLeastMin = false;
                }
                else if (strType == SizeDataType.File)
                {
                    // For "photo.jpg" the last dot is at index 5, so the measured size is 5, and a
                    // MIN of 6 fails. A name with no dot makes LastIndexOf return -1 and Substring
                    // throw, and the catch below then leaves the result true.
                    char cDot = '.';
                    int iMinSize = int.Parse(minSize);
                    int last = strValue.LastIndexOf(cDot);
                    int size = strValue.Substring(0,last).Length;
                    if (size < iMinSize) { isAtLeastMin = false; }
                }
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
            return isAtLeastMin;
        }//end of IsFound_Min



        /// <summary>
        /// Upper-bound counterpart of IsFound_Min, with the same parsing per type and the same
        /// result of true when an exception is caught.
        /// </summary>
        private bool IsFound_Max(string strValue, SizeDataType strType, string maxSize)
        {
            bool isAtMostMax = true;
            NumberStyles styleNum1 = NumberStyles.Number;
            NumberStyles styleNum2 = NumberStyles.Number | NumberStyles.AllowCurrencySymbol;
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                int iMax;
                if (strType == SizeDataType.Text)
                {
                    iMax = int.Parse(maxSize);
                    if (strValue.Length > iMax) isAtMostMax = false;
                }
                else if (strType == SizeDataType.Int)
                {
                    iMax = int.Parse(maxSize, NumberStyles.Integer | NumberStyles.AllowThousands, culture);
                    int intValue = int.Parse(strValue);
                    if (intValue > iMax) isAtMostMax = false;
                }
                else if (strType == SizeDataType.Byte)
                {
                    byte byteMax = byte.Parse(maxSize);
                    byte byteValue = byte.Parse(strValue);
                    if (byteValue > byteMax) isAtMostMax = false;
                }
                else if (strType == SizeDataType.Double)
                {
                    double doubleMax = double.Parse(maxSize, styleNum1, culture);
                    double doubleValue = double.Parse(strValue, styleNum2, culture);
                    if (doubleValue > doubleMax) isAtMostMax = false;
                }
                else if (strType == SizeDataType.File)
                {
                    char cDot = '.';
                    int iMaxSize = int.Parse(maxSize);
                    int last = strValue.LastIndexOf(cDot);
                    int size = strValue.Substring(0, last).Length;
                    if (size > iMaxSize) { isAtMostMax = false; }
                }
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
            return isAtMostMax;
        }//end of IsFound_Max()



        /// <summary>
        /// Both bounds are inclusive, so a text value of length 3 passes MIN 3 and MAX 3. Both
        /// limits and the value are parsed before comparing, so one unparsable string sends the
        /// whole test to the catch and it returns true.
        /// </summary>
        private bool IsFound_MinMax(string strValue, SizeDataType strType, string minSize, string maxSize)
        {
            bool isInRange = true;
            NumberStyles styleNum1 = NumberStyles.Number;
            NumberStyles styleNum2 = NumberStyles.Number | NumberStyles.AllowCurrencySymbol;
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                int iMin, iMax;
                if (strType == SizeDataType.Text)
                {
                    iMin = int.Parse(minSize);
                    iMax = int.Parse(maxSize);
                    if (strValue.Length > iMax || strValue.Length < iMin) isInRange = false;
                }
                else if (strType == SizeDataType.Int)
                {
                    iMin = int.Parse(minSize, NumberStyles.Integer | NumberStyles.AllowThousands, culture);
                    iMax = int.Parse(maxSize, NumberStyles.Integer | NumberStyles.AllowThousands, culture);
                    int intValue = int.Parse(strValue);
                    if (intValue > iMax || intValue < iMin) isInRange = false;
                }
                else if (strType == SizeDataType.Byte)
                {
                    byte byteMin = byte.Parse(minSize);
                    byte byteMax = byte.Parse(maxSize);
                    byte byteValue = byte.Parse(strValue);
                    if (byteValue > byteMax || byteValue < byteMin) isInRange = false;
                }
                else if (strType == SizeDataType.Double)
                {
                    double doubleMin = double.Parse(minSize, styleNum1, culture);
                    double doubleMax = double.Parse(maxSize, styleNum1, culture);
                    double doubleValue = double.Parse(strValue, styleNum2, culture);
                    if (doubleValue > doubleMax || doubleValue < doubleMin) isInRange = false;
                }
                else if (strType == SizeDataType.File)
                {
                    char cDot = '.';
                    int iMinSize = int.Parse(minSize);
                    int iMaxSize = int.Parse(maxSize);
                    int last = strValue.LastIndexOf(cDot);
                    int size = strValue.Substring(0, last).Length;
                    if (size < iMinSize || size > iMaxSize) { isInRange = false; }
                }

            }
            catch (Exception e) { Console.WriteLine(e.Message); }
            return isInRange;
        }//end of IsFound_MinMax()



        /// <summary>
        /// Runs only when isRequired is true; otherwise it returns true without looking at the
        /// document. Value joins all descendant text, so an element whose children hold text is not
        /// empty. Elements such as &lt;a/&gt; or &lt;a&gt;&lt;/a&gt; are empty, while a value of
        /// only spaces has non-zero length and passes.
        /// </summary>
        public bool IsRequiredFullfilled(int treeLevel, string parentName, string elementName, bool isRequired)
        {
            bool isRequiredFullfilled = true;
            string value = string.Empty;
            int order = 0;                        
            
            IEnumerable<XElement> items = doc.Descendants(elementName);

            if (isRequired)
            {
                foreach (var item in items)
                {
                    if (item.Parent.Name == parentName && item.Name == elementName && Enumerable.Count(item.Ancestors()) == (treeLevel + 1))
                    {
                        value = item.Value;
                        if (value.Length == 0 && isRequiredFullfilled)
                        {
                            isRequiredFullfilled = false;
                            orderOfElement = order;
                            // Stops at the first empty match, so orderOfElement points to that
                            // one.
                            break;
                        }
                    }
                    order++;
                }//end of foreach (var item in items)
            }
            return isRequiredFullfilled;                        
        }//end of IsRequiredFullfilled()

        /// <summary>
        /// Position, among same-named elements, of the element that last failed any check.
        /// </summary>
        public int OrderOfElement { get { return this.orderOfElement; } }
    }//end of XmlDataValidator
}
