/*
 * Defines the XML shape of a contact's phone list. PhoneNumbers holds the entries under a List
 * element, and each PhoneData pairs a PhoneType with a number string that its setter formats when
 * given ten bare characters.
 */
using Rallato.Common.eDexEntities;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Rallato.POAssist.eDexEntities
{
    [Serializable]
    [XmlRoot("Numbers")]
    public class PhoneNumbers
    {
        [XmlArray("List")]
        public List<PhoneData> Numbers { get; set; }
    }

    [XmlRoot("PhoneData")]
    public class PhoneData : IPhoneDisplayable
    {
        /// <summary>
        /// Holds the number either as given or as formatted by the Number setter.
        /// </summary>
        private string _num;

        [XmlElement]
        public PhoneType PhoneType { get; set; }

        [XmlElement]
        public string Number
        {
            get
            {
                return _num;
            }
            set
            {
                // A bare 10-character value is formatted, e.g. "5551234567" becomes
                // "(555)123-4567". Anything else is stored as given, and a null value throws.
                if (value.IndexOf("(") == -1 && value.Length == 10)
                {
                    // The length check counts any characters, so "555-123456" is also split,
                    // giving "(555)-12-3456".
                    string areaCode = value.Substring(0, 3);
                    string exchange = value.Substring(3, 3);
                    string lineNumber = value.Substring(6, 4);
                    _num = "(" + areaCode + ")" + exchange + "-" + lineNumber;
                }
                else
                {
                    _num = value;
                }
            }
        }

        [Obsolete("this constructor extended for XML serialization only")]
        public PhoneData()
        {
        }

        /// <summary>
        /// Number is assigned through its setter, so a ten-character value is formatted here too.
        /// </summary>
        public PhoneData(PhoneType eptype, string number)
        {
            PhoneType = eptype;
            Number = number;
        }

        /// <summary>
        /// Keeps only the digit characters; for example, "(555)123-4567" gives "5551234567".
        /// </summary>
        public string digits()
        {
            // Throws if Number was never set, because _num is still null.
            return System.Text.RegularExpressions.Regex.Replace(_num, "[^\\d]", "");
        }
    }
}
