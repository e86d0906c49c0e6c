/*
 * Holds a dental provider's identity and contact details as plain read-write properties, with no
 * validation or change notification. Each property reads and writes its own backing field, so
 * values are stored exactly as given, null included.
 */
using Rallato.Perio.Common;
using Rallato.POAssist;
using System;

namespace Rallato.Perio.Business
{
    public class DentalProvider : IDentalProvider
    {
        /// <summary>
        /// Not set by the constructor; it holds its type's default until ProviderId is assigned.
        /// </summary>
        private ProviderID providerId;

        private ProviderType type;

        private string shortName;

        private string webAddress;

        private string eMail;

        /// <summary>
        /// Starts as a new Address created by the constructor, so Address is non-null on a fresh
        /// instance until a caller assigns null.
        /// </summary>
        private IAddress address;

        private string phone;

        private string fullName;

        public string FullName
        {
            get
            {
                return fullName;
            }
            set
            {
                fullName = value;
            }
        }

        public string Phone
        {
            get
            {
                return phone;
            }
            set
            {
                phone = value;
            }
        }

        public IAddress Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }

        public string EMail
        {
            get
            {
                return eMail;
            }
            set
            {
                eMail = value;
            }
        }

        public string WebAddress
        {
            get
            {
                return webAddress;
            }
            set
            {
                webAddress = value;
            }
        }

        public string ShortName
        {
            get
            {
                return shortName;
            }
            set
            {
                shortName = value;
            }
        }

        public ProviderType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public ProviderID ProviderId
        {
            get
            {
                return providerId;
            }
            set
            {
                providerId = value;
            }
        }

        /// <summary>
        /// Creates the address object up front so callers can fill its fields without assigning one
        /// first. Every other field keeps its default.
        /// </summary>
        public DentalProvider()
        {
            address = new Address();
        }
    }
}
