/*
 * Checks that the MIN and MAX limits entered for one field are well formed for the field's data
 * type, before any XML values are measured against them. EvaluateEntry maps the type name to a
 * text, int, byte or double rule and runs exactly one precondition method. On success that method
 * sets isPassed and entryStatus; on failure it leaves them and puts the reason in errMessage.
 * entryStatus records which limits were given: 0 none, 1 MIN only, 2 MAX only, 3 both, the same
 * codes XmlDataValidator.IsCorrectSize switches on.
 */
using System;
using System.Globalization;

namespace MyIXRATROXmlDataValidator
{
    public class SizeEntry
    {
        private string minLength;
        private string maxLength;
        /// <summary>
        /// Only the text rule reads Required: a required text field may not have a MIN of 0.
        /// </summary>
        private bool Required;
        /// <summary>
        /// When a check fails, isPassed and entryStatus keep these defaults of false and 0.
        /// </summary>
        private bool isPassed = false;
        private byte entryStatus = 0;
        private string errMessage;

        private enum SizeDataType { Text, Int, Byte, Double, Currency };

        /// <summary>
        /// Both limits are empty, so EvaluateEntry passes with entryStatus 0 for every type.
        /// </summary>
        public SizeEntry()
        {
            minLength = String.Empty;
            maxLength = String.Empty;
        }

        /// <summary>
        /// Required stays false with this overload.
        /// </summary>
        public SizeEntry(string min, string max)
        {
            minLength = min;
            maxLength = max;
        }

        public SizeEntry(string min, string max, bool IsRequired)
        {
            minLength = min;
            maxLength = max;
            Required = IsRequired;
        }

        public void EvaluateEntry(string dataType)
        {
            // Any type name not listed below, such as Datetime or Bool, keeps this default and is
            // checked as text.
            SizeDataType sdataType = SizeDataType.Text;

            // Numeric, Hex and Binary are measured as text, so their limits are lengths rather
            // than values. Currency(w/o$) shares the double rule, so its limits must parse as
            // numbers.
            if ( dataType == "Text" || dataType == "Alpha" || dataType == "Alphanumeric" ||
                   dataType == "Numeric" || dataType == "MyIXRATRO-CDATA" || dataType == "Image Files" || dataType == "Binary"
                || dataType == "Hex" || dataType == "MyIXRATROExample" || dataType == "CDATA")
            { sdataType = SizeDataType.Text; }
            else if ( dataType == "Int")
            { sdataType = SizeDataType.Int;}
            else if ( dataType == "Byte")
            { sdataType = SizeDataType.Byte; }
            else if ( dataType == "Double")
            { sdataType = SizeDataType.Double; }
            else if ( dataType == "Currency(w/o$)")
            { sdataType = SizeDataType.Double; }

            switch (sdataType)
            {
                case SizeDataType.Text: EvaluatePreConditionForString(); break;
                case SizeDataType.Int: EvaluatePreConditionForInt(); break;
                case SizeDataType.Byte: EvaluatePreConditionForByte(); break;
                case SizeDataType.Double: EvaluatePreConditionForDouble(); break;
                case SizeDataType.Currency: EvaluatePreConditionForDouble(); break;
            }
        }

        /// <summary>
        /// Text limits are character counts, so each must be a whole number of zero or more. The
        /// branch is chosen by which strings are empty. A limit made only of spaces counts as
        /// non-empty, then trims to nothing and fails to parse.
        /// </summary>
        private void EvaluatePreConditionForString()
        {
            int iMin, iMax;
            iMin = 0;
            iMax = 0;

            if (this.minLength.Length == 0 && this.maxLength.Length == 0) 
            {
                this.isPassed =true;
                this.entryStatus =0;
            }
            else if (this.minLength.Length == 0 && this.maxLength.Length > 0) 
            {
                // TryParse accepts a sign, so "-3" parses and is then rejected by the iMax < 0
                // test. A MAX of 0 is refused here.
                if (!int.TryParse(this.maxLength.Trim(),out iMax) || iMax < 0)
                {
                    this.errMessage = "MAX must be a positive integer value for this type.";
                }
                else
                {
                    if (iMax == 0) { this.errMessage = "MAX can't be 0."; }
                    else
                    {
                        this.isPassed = true;
                        this.entryStatus = 2;
                    }
                }
            }
            else if (this.minLength.Length > 0 && this.maxLength.Length == 0) 
            {
                if (!int.TryParse(this.minLength.Trim(), out iMin) || iMin < 0)
                {
                    this.errMessage = "MIN must be a positive integer value for this type.";
                }
                else if(iMin == 0 && this.Required) 
                {
                    this.errMessage = "Required field can't have 0 size value!";
                }
                else
                {
                    this.isPassed = true;
                    this.entryStatus = 1;
                }
            }
            else if (this.minLength.Length > 0 && this.maxLength.Length > 0) 
            {
                // After parsing, the tests run in this order: sign, both zero, required with MIN
                // 0, then MAX below MIN. For example, MIN "5" and MAX "3" pass the first three
                // tests and fail on MAX less than MIN. MIN "0" with MAX "10" passes with status 3
                // only when the field is not required.
                if( !int.TryParse(this.minLength.Trim(), out iMin) || !int.TryParse(this.maxLength.Trim(), out iMax) )
                {
                    this.errMessage = "Both MIN & MAX size must be a positive integer value for this type.";
                }
                else 
                {
                    if( iMax < 0 || iMin < 0)
                    {
                        this.errMessage = "Both MIN & MAX size must be a positive integer value for this type.";
                    }
                    else if (iMax == 0 && iMin == 0)
                    {
                        this.errMessage = "Both MIN & MAX size can not be 0.";
                    }
                    else if (iMin == 0 && this.Required)
                    {
                        this.errMessage = "Required field can't have 0 MIN value.";
                    }
                    else if (iMax < iMin)
                    {
                        this.errMessage = "MAX can not be less than the MIN value.";
                    }
                    else
                    {
                        this.isPassed = true;
                        this.entryStatus = 3;
                    }
                }
            }//end of else if (this.minLength.Length > 0 && this.maxLength.Length > 0)           
        }//end of EvaluatePreConditionForString()


        /// <summary>
        /// Each byte limit must parse as a byte from 0 to 255. "-1" or "300" fail the parse itself,
        /// so no separate sign test is needed.
        /// </summary>
        private void EvaluatePreConditionForByte()
        {
            byte b1, b2;
            b1 = 0;
            b2 = 0;

            if (this.minLength.Length == 0 && this.maxLength.Length == 0)
            {
                this.isPassed = true;
                this.entryStatus = 0;
            }
            else if (this.minLength.Length > 0 && this.maxLength.Length == 0)
            {
                if (!byte.TryParse(this.minLength.Trim(), out b1))
                {
                    this.errMessage = "Min value must be in byte size!";
                }
                else
                {
                    this.isPassed = true;
                    this.entryStatus = 1;
                }
            }
            else if (this.minLength.Length == 0 && this.maxLength.Length > 0)
            {
                if (!byte.TryParse(this.maxLength.Trim(), out b2))
                {
                    this.errMessage = "Max value must be in byte size!";
                }
                else if (b2 == 0)
                {
                    this.errMessage = "Max value can not be 0!";
                }
                else
                {
                    this.isPassed = true;
                    this.entryStatus = 2;
                }
            }
            else if (this.minLength.Length > 0 && this.maxLength.Length > 0)
            {
                if (!byte.TryParse(this.minLength.Trim(), out b1) || !byte.TryParse(this.maxLength.Trim(),out b2))
                {
                    this.errMessage = "Both Min & Max value must be in byte size!";
                }
                else if (b1 > b2)
                {
                    this.errMessage = "Min value can not be greater than Max value!";
                }
                else
                {
                    this.isPassed = true;
                    this.entryStatus = 3;
                }
            }
        }//end of EvaluatePreConditionForByte()

        /// <summary>
        /// AllowThousands lets "1,000" parse as 1000 when the current culture groups with commas,
        /// and AllowLeadingSign lets a negative limit such as "-5" through.
        /// </summary>
        private void EvaluatePreConditionForInt()
        {
            int iMin, iMax;
            NumberStyles style = NumberStyles.AllowThousands | NumberStyles.AllowLeadingSign;
            CultureInfo culture = CultureInfo.CurrentCulture;
            iMin = 0;
            iMax = 0;

            if (this.minLength.Length == 0 && this.maxLength.Length == 0)
            {
                this.isPassed = true;
                this.entryStatus = 0;
            }
            else if (this.minLength.Length > 0 && this.maxLength.Length == 0)
            {
                // Trim is needed because this style has no AllowLeadingWhite or
                // AllowTrailingWhite, so " 12" would otherwise fail. Negative and zero limits are
                // accepted.
                if (!int.TryParse(this.minLength.Trim(), style, culture, out iMin))
                {
                    this.errMessage = "Min must have an integer value!";
                }
                else
                {
                    this.isPassed = true;
                    this.entryStatus = 1;
                }
            }
            else if (this.minLength.Length == 0 && this.maxLength.Length > 0)
            {
                if (!int.TryParse(this.maxLength.Trim(), style, culture, out iMax))
                {
                    this.errMessage = "Max must have an integer value!";
                }
                else 
                {
                    this.isPassed = true;
                    this.entryStatus = 2;
                }
            }
            else if (this.minLength.Length > 0 && this.maxLength.Length > 0)
            {
                // Only the order of the two limits is checked: "-5" and "10" pass, while "10" and
                // "-5" fail.
                if (!int.TryParse(this.minLength.Trim(), style, culture, out iMin) || !int.TryParse(this.maxLength.Trim(), style, culture, out iMax))
                {
                    this.errMessage = "Both Min & Max value must be in integer value!";
                }
                else if (iMin > iMax)
                {
                    this.errMessage = "Max value must be greater than or equal to Min!";
                }
                else
                {
                    this.isPassed = true;
                    this.entryStatus = 3;
                }
            }
         }//end of EvaluatePreConditionForInt()

        private void EvaluatePreConditionForDouble()
        {
            double doubleMin, doubleMax;
            // NumberStyles.Number allows surrounding white space, a leading or trailing sign, a
            // decimal point and the current culture's group separators. Under en-US, for example,
            // "1,250.75" parses as 1250.75.
            NumberStyles style = NumberStyles.Number;
            CultureInfo culture = CultureInfo.CurrentCulture;
            doubleMin = 0;
            doubleMax = 0;

            if (this.minLength.Length == 0 && this.maxLength.Length == 0)
            {
                this.isPassed = true;
                this.entryStatus = 0;
            }
            else if (this.minLength.Length > 0 && this.maxLength.Length == 0)
            {
                if (!double.TryParse(this.minLength.Trim(), style, culture , out doubleMin))
                {
                    this.errMessage = "Min must have a double value!";
                }
                else
                {
                    this.isPassed = true;
                    this.entryStatus = 1;
                }
            }
            else if (this.minLength.Length == 0 && this.maxLength.Length > 0)
            {
                if (!double.TryParse(this.maxLength.Trim(), style, culture, out doubleMax))
                {
                    this.errMessage = "Max must have a double value!";
                }
                else 
                {
                    this.isPassed = true;
                    this.entryStatus = 2;
                }
            }
            else if (this.minLength.Length > 0 && this.maxLength.Length > 0)
            {
                // As with int, equal limits pass and only their order is compared.
                if (!double.TryParse(this.minLength.Trim(), style, culture, out doubleMin) || !double.TryParse(this.maxLength.Trim(), style, culture, out doubleMax))
                {
                    this.errMessage = "Both Min & Max value must be in double!";
                }
                else if (doubleMin > doubleMax)
                {
                    this.errMessage = "Max value must be greater than or equal to Min!";
                }
                else
                {
                    this.isPassed = true;
                    this.entryStatus = 3;
                }
            }
        }//end of EvaluatePreConditionForDouble()

        /// <summary>
        /// Holds the reason from the last failed check; read it when IsSizeEntryCorrect is false.
        /// </summary>
        public string errorMessage { get { return this.errMessage; } }
        public bool IsSizeEntryCorrect { get { return this.isPassed; } }
        public byte EntryStatus { get { return this.entryStatus; } }
    }
}
