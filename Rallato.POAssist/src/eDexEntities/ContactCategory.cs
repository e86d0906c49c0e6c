using System;
using System.Collections.Generic;
using System.Drawing;
using Rallato.Common.eDexEntities;
using Rallato.Common.Patient;
using Rallato.PORep.eDex;
using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using Rallato.PORep;

namespace Rallato.POAssist.eDexEntities
{
    /// <summary>
    /// Copy of a contact category record. The wrapped record in _cat is what gets saved or deleted.
    /// </summary>
    public class ContactCategory : IContactCategoryDisplayable, IRallatoContactCategory
    {
        #region Fields

        /// <summary>
        /// Set by PopulateCategory or EnsureRecordLoaded; it stays null after the parameterless
        /// constructor until one of them runs.
        /// </summary>
        private IRallatoContactCategory _cat;

        private int _reserveID;

        private string _description = string.Empty;

        #endregion Fields

        #region Properties

        public int ContactCategoryId { get; set; }

        public DateTime ModifiedTime { get; set; }

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                // Description keeps at most 79 characters.
                if (value != null && value.Length > 79)
                {
                    _description = value.Substring(0, 79);
                }
            }
        }

        public int RGBColor { get; set; }

        public int ReserveID
        {
            get { return _reserveID; }
            set { _reserveID = value; }
        }

        public ECategoryReservedType ReserveType
        {
            // ReserveID holds the enum value as an int, so both properties always agree.
            get { return (ECategoryReservedType) ReserveID; }
            set { ReserveID = (int) value; }
        }

        public bool IncludeInSearches { get; set; }

        public int ImageIndex { get; set; }

        public Color Color
        {
            // RGBColor holds a packed ARGB value, so the color round-trips through ToArgb and
            // FromArgb.
            get { return Color.FromArgb(RGBColor); }
            set { RGBColor = value.ToArgb(); }
        }

        int IRallatoContactCategory.ReserveType
        {
            // Reads and writes the wrapped record directly, not ReserveID. It differs from
            // ReserveID until UpdateInternalCategoryObject copies the value across.
            get { return _cat.ReserveType; }
            set { _cat.ReserveType = value; }
        }

        #endregion Properties

        #region Constructors

        public ContactCategory()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ContactCategory class.
        /// </summary>
        /// <param name="cat"></param>
        public ContactCategory(IRallatoContactCategory cat)
        {
            PopulateCategory(cat);
        }

        /// <summary>
        /// Initializes a new instance of the ContactCategory class.
        /// </summary>
        /// <param name="catId"></param>
        public ContactCategory(int catId)
        {
            IRallatoContactCategory cat = new eDexCategoryRecord(catId);
            PopulateCategory(cat);
        }

        /// <summary>
        /// Populates the current eDex category with data from an IContactCategory.
        /// </summary>
        /// <param name="cat">IContactCategory object to retrieve data from.</param>
        private void PopulateCategory(IRallatoContactCategory cat)
        {
            // The wrapped record is kept, and its values are copied into this object's properties.
            _cat = cat;
            ContactCategoryId = _cat.ContactCategoryId;
            ModifiedTime = _cat.ModifiedTime;
            Description = _cat.Description;
            RGBColor = _cat.RGBColor;
            ReserveID = _cat.ReserveType;
            IncludeInSearches = _cat.IncludeInSearches;
            ImageIndex = _cat.ImageIndex;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Converts patient status enumeration to ECategoryReservedType enumeration.
        /// </summary>
        /// <param name="status">Represents patient status.</param>
        /// <returns>CategoryReservedType enumeration equivalent to patient status passed.</returns>
        public static ECategoryReservedType PatientStatusToCategory(EPatientStatus status)
        {
            switch (status)
            {
                case EPatientStatus.NonPatient:
                    return ECategoryReservedType.PatientReservedNonPatient;
                case EPatientStatus.Active:
                    return ECategoryReservedType.PatientReservedPatientOrNonPatient;
                case EPatientStatus.Deceased:
                    return ECategoryReservedType.PatientReservedDeceased;
                default:
                    return ECategoryReservedType.PatientReservedNotYetHappy;
            }
        }

        /// <summary>
        /// Returns the ReserveType matchin an id between 1-16.
        /// </summary>
        /// <param name="id">Id to match.</param>
        /// <returns>ReserveType of match, -1 if none found.</returns>
        public static ECategoryReservedType ToResevedType(long id)
        {
            // Only ids 1 through 16 are cast to the enum. Anything else becomes NotReserved.
            if (id >= 1L && id <= 16L)
                return (ECategoryReservedType)id;
            else
                return ECategoryReservedType.NotReserved;

        }

        /// <summary>
        /// Checks database backend for a matching category name.
        /// </summary>
        /// <returns>True if category name is in use, false if free.</returns>
        public bool IsNameInUse()
        {
            var manager = new Manager();
            var query = "select count(*) from admin.edex_categories where Description = ?";
            object count = manager.CreateConnection().ExecuteSQLScalarQuery(query,new SPParamTuple("@Description", Description.Replace("'", "''")));
            // The scalar count is cast to int, so any non-zero count means the name is in use.
            if ((int)count == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Query database for all categories.
        /// </summary>
        /// <returns>List of found categories.</returns>
        public static List<IRallatoContactCategory> LoadAll()
        {
            var categories = new List<IRallatoContactCategory>();
            // Each loaded record is wrapped in a ContactCategory, so callers get this class behind
            // the interface.
            List<eDexCategoryRecord> dbCategories = EntityCollection<eDexCategoryRecord>.LoadAll();
            foreach (eDexCategoryRecord cat in dbCategories)
            {
                var newCategory = new ContactCategory(cat);
                categories.Add(newCategory);
            }
            return categories;
        }

        /// <summary>
        /// Update record in db.
        /// </summary>
        /// <returns>True if update is successful, false if failure.</returns>
        public bool UpdateRecord()
        {
            // Local values are pushed into the record first. Afterwards the object is repopulated
            // from the record, so values it changes on save, such as the id or modified time, are
            // picked up.
            UpdateInternalCategoryObject();
            bool result = _cat.Update();
            PopulateCategory(_cat);
            return result;
        }

        /// <summary>
        /// Insert new record in db.
        /// </summary>
        /// <returns>True if insert successful, false instead.</returns>
        public bool Insert()
        {
            // An insert takes the same path as an update; the record's own Update decides what
            // happens.
            return UpdateRecord();
        }

        /// <summary>
        /// Update internal IContactCategory object with account of its values.
        /// </summary>
        private void UpdateInternalCategoryObject()
        {
            // Creates the wrapped record if it is missing, so the assignments below always have a
            // target.
            EnsureRecordLoaded();
            _cat.RGBColor = RGBColor;
            _cat.Description = Description;
            _cat.ReserveType = (int)ReserveType;
            _cat.IncludeInSearches = IncludeInSearches;
            _cat.ImageIndex = ImageIndex;
        }



        /// <summary>
        /// Gets how many manually managed contacts are assigned to this category.
        /// </summary>
        /// <returns></returns>
        public int GetManualContactCount()
        {
            var manager = new Manager();
            var query = "select count(*)  from admin.edex_contacts where contactcategoryid = ?";
            // Counts contacts by the wrapped record's id, not by ContactCategoryId.
            return (int)manager.CreateConnection().ExecuteSQLScalarQuery(query,new SPParamTuple("@ContactCategoryId", _cat.ContactCategoryId));
        }

        public static int GeCategoryIDFromReserveType(ECategoryReservedType type)
        {
            var manager = new Manager();
            var query = "select contactcategoryid from admin.edex_categories where reservetype = ?";
            // The first matching row's id is returned as an int.
            return (int)manager.CreateConnection().ExecuteSQLScalarQuery(query,new SPParamTuple("@ReserveType", (int) type));
        }

        public bool DeleteRecord()
        {
            return (_cat.Delete(null));
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Makes sure IContactCategory object has valid row in db in place.
        /// </summary>
        private void EnsureRecordLoaded()
        {
            // An existing wrapped record is never replaced.
            if (_cat != null)
                return;
            // A non-zero id loads the existing row; zero starts a new record.
            if (ContactCategoryId != 0)
                _cat = new eDexCategoryRecord(ContactCategoryId);
            else
                _cat = new eDexCategoryRecord();
        }

        public bool Update()
        {
            UpdateInternalCategoryObject();
            // An id of zero means the row does not exist yet, so it is inserted instead of
            // updated.
            if (ContactCategoryId == 0)
            {
                return (((eDexCategoryRecord)_cat).Insert());
            }
            return (_cat.Update());
        }

        public bool Delete(IConnection con)
        {
            return _cat.Delete(con);
        }

        #endregion Private Methods
    }
}
