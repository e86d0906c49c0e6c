/*
 * Wraps an eDexContactRecord for list display, forwarding most properties to that record while
 * keeping phones and address in parsed form. The record stores both as XML text.
 * PopulateContactRec unpacks that text into cached PhoneNumbers and AddressData, and each typed
 * phone setter repacks the whole list into Contact.Phones at once. Street fields and the address
 * cache live only on this object, and PackAddresses returns their XML. PopulateContactRec also
 * builds an upper-cased search string from name, URL, address and phone digits, and persistence
 * goes through the wrapped record via Save, UpdateRecord and Delete.
 */
using Rallato.Common.eDexEntities;
using Rallato.PORep.eDex;
using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Serialization;

namespace Rallato.POAssist.eDexEntities
{
    public class eDexContact : IRoloListDisplayable, IComparable
    {
        /// <summary>
        /// Cached address, built lazily from the street fields and not refreshed when those change.
        /// </summary>
        private AddressData _address;

        /// <summary>
        /// Parsed phone list shared by the four typed phone properties; Contact.Phones holds its
        /// XML form.
        /// </summary>
        private PhoneNumbers _numbers;

        /// <summary>
        /// Held only on this object: the setter copies its id into the record, but the getter never
        /// reads it back, so it stays null until set.
        /// </summary>
        private IContactCategoryDisplayable _ctype;

        public eDexContactRecord Contact { get; set; }

        /// <summary>
        /// Appends the company in parentheses with no space. For example, ContactName "Ann Lee" and
        /// CompanyName "Lab" give "Ann Lee(Lab)", and a blank company gives just "Ann Lee".
        /// </summary>
        public string Name
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(CompanyName))
                {
                    return ContactName + "(" + CompanyName + ")";
                }

                return ContactName;
            }
        }

        /// <summary>
        /// Set by PopulateContactRec and not rebuilt when name, address or phones change later.
        /// </summary>
        public string SearchNameString { get; set; }

        public List<IPhoneDisplayable> PhoneNumbers
        {
            get
            {
                // Returns a fresh list on each call, skipping null entries, so adding to the
                // result does not change the contact.
                List<IPhoneDisplayable> list = new List<IPhoneDisplayable>();
                foreach (PhoneData number in Numbers.Numbers)
                {
                    if (number != null)
                    {
                        list.Add(number);
                    }
                }

                return list;
            }
        }

        private IAddressDisplayable Address
        {
            get
            {
                if (_address == null)
                {
                    _address = new AddressData(Street1, Street2, City, State, Zip);
                }

                return _address;
            }
            // The value must be an AddressData, since it is cast. Its parts are copied into the
            // street fields so the cache and the fields agree.
            set
            {
                _address = (AddressData)value;
                Street1 = _address.Street1;
                Street2 = _address.Street2;
                City = _address.City;
                State = _address.State;
                Zip = _address.Zip;
            }
        }

        /// <summary>
        /// Needed after editing the street fields, because the Address getter otherwise keeps
        /// returning the earlier cached object.
        /// </summary>
        public void UpdateAddress()
        {
            _address = new AddressData(Street1, Street2, City, State, Zip);
        }

        public IContactCategoryDisplayable CType
        {
            get
            {
                return _ctype;
            }
            // Precondition: value must be a non-null ContactCategory, whose id is then written
            // into the record.
            set
            {
                _ctype = value;
                ContactCategoryID = ((ContactCategory)_ctype).ContactCategoryId;
            }
        }

        /// <summary>
        /// Exposes ContactID boxed as object; the setter unboxes with an int cast, so it accepts
        /// only a boxed int.
        /// </summary>
        public object DBID
        {
            get
            {
                return ContactID;
            }
            set
            {
                ContactID = (int)value;
            }
        }

        public int ContactID
        {
            get
            {
                EnsureRecordLoaded();
                return Contact.ContactID;
            }
            set
            {
                EnsureRecordLoaded();
                Contact.ContactID = value;
            }
        }

        public int ContactCategoryID
        {
            get
            {
                EnsureRecordLoaded();
                return Contact.ContactCategoryID;
            }
            set
            {
                EnsureRecordLoaded();
                Contact.ContactCategoryID = value;
            }
        }

        /// <summary>
        /// Read-only; the value comes from the record's AutoModifiedTime.
        /// </summary>
        public DateTime ModifyTime
        {
            get
            {
                EnsureRecordLoaded();
                return Contact.AutoModifiedTime;
            }
        }

        public string ContactName
        {
            get
            {
                EnsureRecordLoaded();
                return Contact.ContactName;
            }
            set
            {
                EnsureRecordLoaded();
                Contact.ContactName = value;
            }
        }

        public string CompanyName
        {
            get
            {
                EnsureRecordLoaded();
                return Contact.CompanyName;
            }
            set
            {
                EnsureRecordLoaded();
                Contact.CompanyName = value;
            }
        }

        public string CompanyUrl
        {
            get
            {
                EnsureRecordLoaded();
                return Contact.Url;
            }
            set
            {
                EnsureRecordLoaded();
                Contact.Url = value;
            }
        }

        public PhoneData PrefNum
        {
            // Returns the first non-null Preferred entry, or null when the list or such an entry
            // is absent.
            get
            {
                EnsureRecordLoaded();
                if (Numbers?.Numbers != null)
                {
                    foreach (PhoneData number in Numbers.Numbers)
                    {
                        if (number != null && number.PhoneType == PhoneType.Preferred)
                        {
                            return number;
                        }
                    }
                }

                return null;
            }
            set
            {
                // Null removes the first Preferred entry and a value replaces it in place. With no
                // such entry, a non-null value is appended and null changes nothing. Every change
                // repacks the whole list into Contact.Phones.
                bool found = false;
                EnsureRecordLoaded();
                if (Numbers?.Numbers != null)
                {
                    int index = Numbers.Numbers.FindIndex((PhoneData t) => t.PhoneType == PhoneType.Preferred);
                    if (index != -1)
                    {
                        if (value == null)
                        {
                            Numbers.Numbers.RemoveAt(index);
                        }
                        else
                        {
                            Numbers.Numbers[index] = value;
                        }

                        found = true;
                        Contact.Phones = PackNumbers();
                    }
                }

                // Append path example: with list [Work, Fax], setting a preferred number gives
                // [Work, Fax, Preferred].
                if (!found && value != null)
                {
                    Numbers.Numbers.Add(value);
                    Contact.Phones = PackNumbers();
                }
            }
        }

        /// <summary>
        /// Same lookup and set rules as PrefNum, keyed on PhoneType.Work.
        /// </summary>
        public PhoneData WorkNum
        {
            get
            {
                EnsureRecordLoaded();
                if (Numbers?.Numbers != null)
                {
                    foreach (PhoneData number in Numbers.Numbers)
                    {
                        if (number != null && number.PhoneType == PhoneType.Work)
                        {
                            return number;
                        }
                    }
                }

                return null;
            }
            set
            {
                bool found = false;
                EnsureRecordLoaded();
                if (Numbers?.Numbers != null)
                {
                    int index = Numbers.Numbers.FindIndex((PhoneData t) => t.PhoneType == PhoneType.Work);
                    if (index != -1)
                    {
                        if (value == null)
                        {
                            Numbers.Numbers.RemoveAt(index);
                        }
                        else
                        {
                            Numbers.Numbers[index] = value;
                        }

                        found = true;
                        Contact.Phones = PackNumbers();
                    }
                }

                if (!found && value != null)
                {
                    Numbers.Numbers.Add(value);
                    Contact.Phones = PackNumbers();
                }
            }
        }

        /// <summary>
        /// Same lookup and set rules as PrefNum, keyed on PhoneType.Fax, which stored "WorkFax"
        /// text is mapped to by UnpackNumbers.
        /// </summary>
        public PhoneData FaxNum
        {
            get
            {
                EnsureRecordLoaded();
                if (Numbers?.Numbers != null)
                {
                    foreach (PhoneData number in Numbers.Numbers)
                    {
                        if (number != null && number.PhoneType == PhoneType.Fax)
                        {
                            return number;
                        }
                    }
                }

                return null;
            }
            set
            {
                bool found = false;
                EnsureRecordLoaded();
                if (Numbers?.Numbers != null)
                {
                    int index = Numbers.Numbers.FindIndex((PhoneData t) => t.PhoneType == PhoneType.Fax);
                    if (index != -1)
                    {
                        if (value == null)
                        {
                            Numbers.Numbers.RemoveAt(index);
                        }
                        else
                        {
                            Numbers.Numbers[index] = value;
                        }

                        found = true;
                        Contact.Phones = PackNumbers();
                    }
                }

                if (!found && value != null)
                {
                    Numbers.Numbers.Add(value);
                    Contact.Phones = PackNumbers();
                }
            }
        }

        /// <summary>
        /// Same lookup and set rules as PrefNum, keyed on PhoneType.Mobile, which stored "Cell"
        /// text is mapped to by UnpackNumbers.
        /// </summary>
        public PhoneData CellNum
        {
            get
            {
                EnsureRecordLoaded();
                if (Numbers?.Numbers != null)
                {
                    foreach (PhoneData number in Numbers.Numbers)
                    {
                        if (number != null && number.PhoneType == PhoneType.Mobile)
                        {
                            return number;
                        }
                    }
                }

                return null;
            }
            set
            {
                bool found = false;
                EnsureRecordLoaded();
                if (Numbers?.Numbers != null)
                {
                    int index = Numbers.Numbers.FindIndex((PhoneData t) => t.PhoneType == PhoneType.Mobile);
                    if (index != -1)
                    {
                        if (value == null)
                        {
                            Numbers.Numbers.RemoveAt(index);
                        }
                        else
                        {
                            Numbers.Numbers[index] = value;
                        }

                        found = true;
                        Contact.Phones = PackNumbers();
                    }
                }

                if (!found && value != null)
                {
                    Numbers.Numbers.Add(value);
                    Contact.Phones = PackNumbers();
                }
            }
        }

        public string Email
        {
            get
            {
                EnsureRecordLoaded();
                return Contact.Email;
            }
            set
            {
                EnsureRecordLoaded();
                Contact.Email = value;
            }
        }

        /// <summary>
        /// The address parts are plain auto-properties that this class does not write into Contact;
        /// PackAddresses gives their XML form.
        /// </summary>
        public string Street1 { get; set; }

        public string Street2 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string Zip { get; set; }

        public int MedicalSpecialtyID
        {
            get
            {
                EnsureRecordLoaded();
                return Contact.MedicalSpecialtyId;
            }
            set
            {
                EnsureRecordLoaded();
                Contact.MedicalSpecialtyId = value;
            }
        }

        public string MedicalSpecialtyStr
        {
            get
            {
                EnsureRecordLoaded();
                return Contact.MedicalSpecialtyStr;
            }
            set
            {
                EnsureRecordLoaded();
                Contact.MedicalSpecialtyStr = value;
            }
        }

        public string LocationNote
        {
            get
            {
                EnsureRecordLoaded();
                return Contact.LocationNote;
            }
            set
            {
                EnsureRecordLoaded();
                Contact.LocationNote = value;
            }
        }

        /// <summary>
        /// When nothing has been unpacked, a new PhoneNumbers is built here. _numbers is assigned
        /// before the typed getters run, so their calls back into Numbers see this instance rather
        /// than building another.
        /// </summary>
        private PhoneNumbers Numbers
        {
            get
            {
                if (_numbers == null)
                {
                    _numbers = new PhoneNumbers();
                    List<PhoneData> list = new List<PhoneData>();
                    if (PrefNum != null)
                    {
                        list.Add(PrefNum);
                    }

                    if (WorkNum != null)
                    {
                        list.Add(WorkNum);
                    }

                    if (FaxNum != null)
                    {
                        list.Add(FaxNum);
                    }

                    if (CellNum != null)
                    {
                        list.Add(CellNum);
                    }

                    _numbers.Numbers = list;
                }

                return _numbers;
            }
            // Used by UnpackNumbers to replace the cached list with the deserialized one.
            set
            {
                _numbers = value;
            }
        }

        /// <summary>
        /// Explicit interface implementation that lets list views reach the private Address
        /// property.
        /// </summary>
        IAddressDisplayable IRoloListDisplayable.Address
        {
            get
            {
                return Address;
            }
        }

        public eDexContact()
        {
            PopulateContactRec(new eDexContactRecord());
        }

        /// <summary>
        /// rec must be an eDexContactRecord, because PopulateContactRec casts it.
        /// </summary>
        public eDexContact(IRallatoContact rec)
        {
            PopulateContactRec(rec);
        }

        public eDexContact(int contactId)
        {
            PopulateContactRec(new eDexContactRecord(contactId));
        }

        /// <summary>
        /// Contact is assigned first, so the property assignments that follow read from and write
        /// to that same record. The effective work is unpacking Addresses and Phones and building
        /// SearchNameString.
        /// </summary>
        internal void PopulateContactRec(IRallatoContact rec)
        {
            Contact = (eDexContactRecord)rec;
            ContactID = Contact.ContactID;
            ContactName = Contact.ContactName;
            CompanyName = Contact.CompanyName;
            CompanyUrl = Contact.Url;
            ContactCategoryID = Contact.ContactCategoryID;
            UnpackAddresses(Contact.Addresses);
            UnpackNumbers(Contact.Phones);
            Email = Contact.Email;
            MedicalSpecialtyStr = Contact.MedicalSpecialtyStr;
            MedicalSpecialtyID = Contact.MedicalSpecialtyId;
            // Parts are joined with single spaces in this order: name, URL, address search text,
            // then each phone's digits. An empty URL still keeps its separator, so "Ann(Lab)", ""
            // and "X" give "Ann(Lab)  X".
            SearchNameString = string.Join(" ", Name, CompanyUrl, Address.MakeSearchString());
            foreach (IPhoneDisplayable phoneNumber in PhoneNumbers)
            {
                if (phoneNumber != null)
                {
                    SearchNameString = string.Join(" ", SearchNameString, ((PhoneData)phoneNumber).digits());
                }
            }

            // Stored upper-cased when non-blank, so "Ann(Lab)" becomes "ANN(LAB)".
            if (!string.IsNullOrWhiteSpace(SearchNameString))
            {
                SearchNameString = SearchNameString.ToUpper();
            }

            LocationNote = Contact.LocationNote;
        }

        public void UnpackNumbers(string value)
        {
            // Empty or null input leaves the current list untouched.
            if (!string.IsNullOrEmpty(value))
            {
                // Replacement runs over the whole XML text, not only the type values. For example,
                // <PhoneType>WorkFax</PhoneType> becomes <PhoneType>Fax</PhoneType>, and "Cell"
                // anywhere else is rewritten too.
                value = value.Replace("Cell", "Mobile");
                value = value.Replace("WorkFax", "Fax");
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(PhoneNumbers));
                MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(value));
                // Errors from Deserialize are not caught here, so they propagate to the caller,
                // including PopulateContactRec.
                Numbers = (PhoneNumbers)xmlSerializer.Deserialize(stream);
            }
        }

        public string PackNumbers()
        {
            string result = string.Empty;
            try
            {
                // List.Remove drops only the first null entry.
                Numbers.Numbers.Remove(null);
                MemoryStream memoryStream = new MemoryStream();
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(PhoneNumbers));
                xmlSerializer.Serialize(memoryStream, Numbers);
                // Only the bytes written are decoded, as UTF-8. On failure the result is an empty
                // string and the error only goes to the console.
                result = Convert.ToString(Encoding.UTF8.GetString(memoryStream.ToArray()));
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error packing XML Phone Data" + ex.Message);
            }

            return result;
        }

        public void UnpackAddresses(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(AddressData));
                MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(value));
                // Goes through the Address setter, which also fills the street fields; empty input
                // keeps the current address.
                Address = (AddressData)xmlSerializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Packs the same way as PackNumbers.
        /// </summary>
        public string PackAddresses()
        {
            // Serializing Address builds it from the street fields only when no cache exists, so
            // after editing those fields call UpdateAddress first.
            string result = string.Empty;
            try
            {
                MemoryStream memoryStream = new MemoryStream();
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(AddressData));
                xmlSerializer.Serialize(memoryStream, Address);
                result = Convert.ToString(Encoding.UTF8.GetString(memoryStream.ToArray()));
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error packing XML Address Data" + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Wraps every record the category query returns, each through PopulateContactRec; the
        /// query's second argument is passed as null.
        /// </summary>
        public static EntityCollection<eDexContact> LoadAllByCategoryID(int contactCategoryID)
        {
            EntityCollection<eDexContact> entityCollection = EntityCollection<eDexContact>.EmptyCollection();
            foreach (eDexContactRecord contactsByCategoryID in eDexContactRecord.GetContactsByCategoryID(contactCategoryID, null))
            {
                entityCollection.Add(new eDexContact(contactsByCategoryID));
            }

            return entityCollection;
        }

        /// <summary>
        /// Delete, Save and UpdateRecord do nothing when Contact is null. Save always calls Insert,
        /// and UpdateRecord calls Update with no connection argument.
        /// </summary>
        public void Delete(IConnection con = null)
        {
            if (Contact != null)
            {
                Contact.Delete(con);
            }
        }

        public void Save(IConnection con = null)
        {
            if (Contact != null)
            {
                Contact.Insert(con);
            }
        }

        public void UpdateRecord()
        {
            if (Contact != null)
            {
                Contact.Update();
            }
        }

        /// <summary>
        /// Every record-backed property calls this first; it returns at once when Contact is
        /// already set, which the constructors do.
        /// </summary>
        private void EnsureRecordLoaded()
        {
            if (Contact != null)
            {
                return;
            }

            if ((int)DBID != 0)
            {
                Contact = new eDexContactRecord((int)DBID);
            }
            else
            {
                Contact = new eDexContactRecord();
            }
        }

        /// <summary>
        /// Two contacts are equal when both ContactID and ContactName match; obj must be an
        /// eDexContact because it is cast directly.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ContactID == ((eDexContact)obj).ContactID && ContactName == ((eDexContact)obj).ContactName;
        }

        /// <summary>
        /// Orders by name, then by id for equal names. For example, ("Ann", 5) against ("Ann", 3)
        /// gives 1, and "Ann" against "Bob" gives a negative value.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (Contact.ContactName.CompareTo(((eDexContact)obj).ContactName) == 0)
            {
                return ContactID.CompareTo(((eDexContact)obj).ContactID);
            }

            return ContactName.CompareTo(((eDexContact)obj).ContactName);
        }
    }
}
