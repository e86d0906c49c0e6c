using Rallato.Perio.Common;

namespace Rallato.Perio.Business
{
    /// <summary>
    /// One tooth of a perio exam: six sites (three facial, three lingual) and the tooth-level
    /// mobility, plaque and bone loss. Sites are kept in dentist's-view order (left, center, right;
    /// facial, then lingual); mesial and distal are resolved through the tooth's side of the mouth.
    /// </summary>
    public class PerioTooth : IPerioTooth
    {
        private const int SitesPerTooth = 6;

        private readonly ISite[] _sites = new ISite[SitesPerTooth];
        private byte _toothPosition;
        private byte _mobility;
        private PlaqueEnum _plaque;
        private BoneLossEnum _boneLoss;
        private bool _mobilityBlank = true;
        private bool _plaqueBlank = true;
        private bool _boneLossBlank = true;

        public event ToothChangedHandler ToothChanged;

        /// <summary>
        /// The position (1-32) is set before the sites are built, because each site maps its
        /// location through the tooth's side of the mouth.
        /// </summary>
        public PerioTooth(byte toothPosition)
        {
            _toothPosition = toothPosition;
            for (int i = 0; i < SitesPerTooth; i++)
            {
                Site site = new Site(this, (SiteLocationDentistPOV)i);
                site.SiteChanged += Site_SiteChanged;
                _sites[i] = site;
            }
        }

        private void Site_SiteChanged(int toothPosition, SiteLocationDentistPOV location)
        {
            OnToothChanged();
        }

        private void OnToothChanged()
        {
            if (ToothChanged != null)
            {
                ToothChanged(_toothPosition);
            }
        }

        #region Sites

        public ISite GetSite(SiteLocationDentistPOV site)
        {
            // Illegal and other values outside the six sites have no site.
            int index = (int)site;
            if (index < 0 || index >= SitesPerTooth)
            {
                return null;
            }
            return _sites[index];
        }

        /// <summary>
        /// Left, Center and Right are the sites as the dentist sees them (the grid columns).
        /// </summary>
        public ISite GetSite(ToothSide side, Laterality laterality)
        {
            switch (laterality)
            {
                case Laterality.Left:
                    return GetSite(SiteIndex(side, 0));
                case Laterality.Center:
                    return GetSite(SiteIndex(side, 1));
                case Laterality.Right:
                    return GetSite(SiteIndex(side, 2));
                default:
                    throw new System.ArgumentOutOfRangeException("laterality", laterality, "Not a site of a tooth");
            }
        }

        /// <summary>
        /// On the dentist's left side of the mouth (quadrants 1 and 4) distal is on the left; on
        /// the right side mesial is.
        /// </summary>
        public ISite GetSite(ToothSide side, DentalLaterality laterality)
        {
            bool leftSide = DentistPOVSide == DentistPOV.Left;
            switch (laterality)
            {
                case DentalLaterality.LATERAL_DISTAL:
                    return GetSite(SiteIndex(side, leftSide ? 0 : 2));
                case DentalLaterality.Central:
                case DentalLaterality.LATERAL_CENTER:
                    return GetSite(SiteIndex(side, 1));
                case DentalLaterality.LATERAL_MESIAL:
                    return GetSite(SiteIndex(side, leftSide ? 2 : 0));
                default:
                    throw new System.ArgumentOutOfRangeException("laterality", laterality, "Not a site of a tooth");
            }
        }

        private static SiteLocationDentistPOV SiteIndex(ToothSide side, int column)
        {
            switch (side)
            {
                case ToothSide.Facial:
                    return (SiteLocationDentistPOV)column;
                case ToothSide.Lingual:
                    return (SiteLocationDentistPOV)(column + 3);
                default:
                    throw new System.ArgumentOutOfRangeException("side", side, "Not a side of a tooth");
            }
        }

        #endregion

        #region Position

        public byte ToothPosition
        {
            get { return _toothPosition; }
            set { _toothPosition = value; }
        }

        public ToothNumberingType ToothType { get; set; }

        public DentistPOV DentistPOVSide
        {
            get { return DentalToothInfo.DentistPOVSideFromToothPosition(_toothPosition); }
        }

        public int Quadrant
        {
            get { return DentalToothInfo.QuadrantFromToothPosition(_toothPosition); }
        }

        /// <summary>
        /// Sextants of the universal numbering: 1-5, 6-11, 12-16, 17-21, 22-27 and 28-32.
        /// </summary>
        public int Sextant
        {
            get
            {
                if (_toothPosition <= 5) return 1;
                if (_toothPosition <= 11) return 2;
                if (_toothPosition <= 16) return 3;
                if (_toothPosition <= 21) return 4;
                if (_toothPosition <= 27) return 5;
                return 6;
            }
        }

        #endregion

        #region Tooth level measurements

        /// <summary>
        /// Setting a value marks it measured; setting its Blank flag clears it.
        /// </summary>
        public byte Mobility
        {
            get { return _mobility; }
            set
            {
                _mobility = value;
                _mobilityBlank = false;
                OnToothChanged();
            }
        }

        public PlaqueEnum Plaque
        {
            get { return _plaque; }
            set
            {
                _plaque = value;
                _plaqueBlank = false;
                OnToothChanged();
            }
        }

        public BoneLossEnum BoneLoss
        {
            get { return _boneLoss; }
            set
            {
                _boneLoss = value;
                _boneLossBlank = false;
                OnToothChanged();
            }
        }

        public bool MobilityBlank
        {
            get { return _mobilityBlank; }
            set
            {
                if (value) _mobility = 0;
                _mobilityBlank = value;
                OnToothChanged();
            }
        }

        public bool PlaqueBlank
        {
            get { return _plaqueBlank; }
            set
            {
                if (value) _plaque = PlaqueEnum.None;
                _plaqueBlank = value;
                OnToothChanged();
            }
        }

        public bool BoneLossBlank
        {
            get { return _boneLossBlank; }
            set
            {
                if (value) _boneLoss = BoneLossEnum.None;
                _boneLossBlank = value;
                OnToothChanged();
            }
        }

        #endregion
    }
}
