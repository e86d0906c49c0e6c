/*
 * Holds a postal address and an optional home phone. Each text field is clamped to a fixed length
 * in its setter, so the constructors, XML deserialization and Populate all store values within
 * those limits. Populate fills the fields from a database reader row, and CityStateZip and
 * MakeSearchString join them into display and search text. SelectString and HomePhone are left out
 * of XML serialization.
 */
using System;
using System.Data.Common;
using System.Xml.Serialization;
using Rallato.Common.eDexEntities;
using System.Linq;

namespace Rallato.POAssist.eDexEntities
{
    [XmlRoot(ElementName = "AddressData")]
    public class AddressData : IAddressDisplayable
    {
        private string _street1;
        private string _street2;
        private string _city;
        private string _state;
        private string _zip;

        [XmlIgnore]
        public virtual string SelectString { get { return _selectString; } }
        private string _selectString = "select * from Address";

        public AddressData() { }

        /// <summary>
        /// Starts every text field as an empty string rather than null. HomePhone stays null.
        /// </summary>
        public AddressData(int address_id)
        {
            Street1 = string.Empty;
            Street2 = string.Empty;
            State = string.Empty;
            City = string.Empty;
            Zip = string.Empty;
        }

        public AddressData(string street1, string street2, string city, string state, string zip)
        {
           Street1 = street1;
           Street2 = street2;
           City = city;
           State = state;
           //adding zip checking before adding dash to avoid INVALIDARGUMENT crash
           if( !string.IsNullOrWhiteSpace(zip) && zip.Length > 5 && !zip.Contains('-'))
           {
               // A nine-character zip such as 123456789 becomes 12345-6789. Values of five or
               // fewer characters, or ones that already contain a dash, pass through unchanged
               // before the Zip setter caps them at 15.
               zip = zip.Insert(5, "-");
           }           
           Zip = zip;
        }
      
        [XmlElement]
        public string Street1
        {
            get { return _street1; }
            set
            {
                var newStreet1 = value;
                // Longer input is cut to its first 49 characters rather than rejected, and null is
                // stored as null. Street2 and City below follow the same rule.
                if (newStreet1 != null && newStreet1.Length > 49)
                {
                    newStreet1 = newStreet1.Substring(0, 49);
                }
                _street1 = newStreet1;
            }
        }

        [XmlElement]
        public string Street2
        {
            get { return _street2; }
            set
            {
                var newStreet2 = value;
                if (newStreet2 != null && newStreet2.Length > 49)
                {
                    newStreet2 = newStreet2.Substring(0, 49);
                }
                _street2 = newStreet2;
            }
        }

        [XmlElement]
        public string City
        {
            get { return _city; }
            set
            {
                var newCity = value;
                if (newCity != null && newCity.Length >49)
                {
                    newCity = newCity.Substring(0, 49);
                }
                _city = newCity;
            }
        }

        [XmlElement]
        public string State
        {
            get { return _state; }
            set
            {
                var newState = value;
                // Only the first two characters are kept, so "Texas" would be stored as "Te".
                if (newState != null && newState.Length > 2)
                {
                    newState = newState.Substring(0, 2);
                }
                _state = newState;
            }
        }

        [XmlElement]
        public string Zip
        {
            get { return _zip; }
            set
            {
                var newZip = value;
                // The 15-character cap applies after the constructor has inserted the dash.
                if (newZip != null && newZip.Length > 15)
                {
                    newZip = newZip.Substring(0, 15);
                }
                _zip = newZip;
            }
        }

        [XmlIgnore]
        public PhoneData HomePhone { get; set; }

        public string CityStateZip()
        {
            // For example "Austin", "TX", "78701" gives "Austin, TX 78701". Null parts concatenate
            // as empty, so the comma and space separators remain.
            return City + ", " + State + " " + Zip;
        }

        public bool Populate(DbDataReader reader)
        {
            bool success = true;
            try
            {
                // A DBNull column leaves the matching property at its current value instead of
                // clearing it.
                if (reader["Address_Line1"] != DBNull.Value)
                {
                    Street1 = reader["Address_Line1"].ToString();
                }
                if (reader["Address_Line2"] != DBNull.Value)
                {
                    Street2 = reader["Address_Line2"].ToString();
                }
                if (reader["city"] != DBNull.Value)
                {
                    City = reader["city"].ToString();
                }
                if (reader["state"] != DBNull.Value)
                {
                    State = reader["state"].ToString();
                }
                if (reader["Zip_Code"] != DBNull.Value)
                {
                    Zip = reader["Zip_Code"].ToString();
                }

                if (reader["phone"] != DBNull.Value)
                {
                    var homePhone = reader["phone"].ToString().TrimEnd();
                    HomePhone = new PhoneData(PhoneType.Unspecified, homePhone);
                    // PhoneExt is read only when phone is present. A non-blank extension is
                    // appended in parentheses, so phone "5551234" with extension "12" becomes
                    // "5551234(12)".
                    if (reader["PhoneExt"].ToString().TrimEnd() != string.Empty)
                        HomePhone.Number += "(" + reader["PhoneExt"].ToString().TrimEnd() +")";
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a column name missing from the reader, is logged and
                // yields false. Fields assigned before the failure keep their new values.
                Console.WriteLine("Error populating address from data reader: " + ex.Message);
                success = false;
            }
            return success;
        }

        public string MakeSearchString()
        {
            // String.Join treats a null Street2 as empty, which leaves two spaces between Street1
            // and the city part.
            return String.Join(" ", Street1, Street2, CityStateZip());
        }
    }
}
