/*
 * Maps a row of Address_dat: an AddressId key marked AutoNumber, two street lines, city, state,
 * zip, country, a phone with extension, and a PtrCount column exposed as Count. Every setter
 * compares with the stored value and sets Dirty only on a change, and AddressId also sets
 * KeyValueChanged. The constructors either leave the record empty, load it by id through the base
 * Load, or load it by id on a connection the caller supplies.
 */
using Rallato.Persist.Core;
using Rallato.Persist;

namespace Rallato.PORep.FamilyFile
{
    [TableMapping("Address_dat")]
    public class AddressRecord : Persistent
    {
        #region AddressRecord Constructors

        public AddressRecord() { }

        public AddressRecord(int addressId)
        {
            Load(addressId);
        }

        /// <summary>
        /// Unlike the one-argument constructor, this reads through the connection passed in, so a
        /// caller can load the address with a connection it already holds.
        /// </summary>
        public AddressRecord(int addressId, Rallato.Persist.Common.IConnection con)
        {
            Load<AddressRecord>(addressId, con);
        }

        /// <summary>How many patients share the address (the PtrCount column).</summary>
        [ColumnMapping("PtrCount")]
        public int Count
        {
            get { return m_count; }
            // Written on one line, but it follows the same compare-then-Dirty rule as the other
            // setters.
            set { if (m_count != value) { Dirty = true; m_count = value; } }
        }
        /// <summary>
        /// Declared beside its property rather than with the other fields below, and it is still a
        /// plain backing field for a column.
        /// </summary>
        private int m_count;
        #endregion AddressRecord Constructors

        #region Local Member Data

        private int m_addressId;
        private string m_street;
        private string m_city;
        private string m_country;
        private string m_extension;
        private string m_state;
        private string m_zip;
        private string m_phone;
        private string m_street2;

        #endregion Member Data

        #region Local Properties

        [ColumnMapping("AddressId"), AutoNumber()]
        public int AddressId
        {
            get { return m_addressId; }
            set
            {
                if (m_addressId != value)
                {
                    // Only the key setter sets KeyValueChanged, while the other columns set Dirty
                    // alone.
                    KeyValueChanged = true;
                    Dirty = true;
                    m_addressId = value;
                }
            }
        }

        [ColumnMapping("Street")]
        public string Street
        {
            get { return m_street; }
            set
            {
                // String != compares by value, so assigning an equal string from another source
                // leaves Dirty unset. Going from null to an empty string counts as a change.
                if (m_street != value)
                {
                    Dirty = true;
                    m_street = value;
                }
            }
        }

        [ColumnMapping("City")]
        public string City
        {
            get { return m_city; }
            set
            {
                if (m_city != value)
                {
                    Dirty = true;
                    m_city = value;
                }
            }
        }
        [ColumnMapping("Country")]
        public string Country
        {
            get { return m_country; }
            set
            {
                if (m_country != value)
                {
                    Dirty = true;
                    m_country = value;
                }
            }
        }

        /// <summary>
        /// The column is named Ext, while the property is named Extension.
        /// </summary>
        [ColumnMapping("Ext")]
        public string Extension
        {
            get { return m_extension; }
            set
            {
                if (m_extension != value)
                {
                    Dirty = true;
                    m_extension = value;
                }
            }
        }

        [ColumnMapping("State")]
        public string State
        {
            get { return m_state; }
            set
            {
                if (m_state != value)
                {
                    Dirty = true;
                    m_state = value;
                }
            }
        }

        [ColumnMapping("Zip")]
        public string Zip
        {
            get { return m_zip; }
            set
            {
                if (m_zip != value)
                {
                    Dirty = true;
                    m_zip = value;
                }
            }
        }

        [ColumnMapping("Phone")]
        public string Phone
        {
            get { return m_phone; }
            set
            {
                if (m_phone != value)
                {
                    Dirty = true;
                    m_phone = value;
                }
            }
        }
        [ColumnMapping("Street2")]
        public string Street2
        {
            get { return m_street2; }
            set
            {
                if (m_street2 != value)
                {
                    Dirty = true;
                    // Street2 is a separate column, and nothing here joins it with Street.
                    m_street2 = value;
                }
            }
        }
        #endregion Local Properties
    }
}
