/*
 * Defines the deserialized certificate database: a creation date kept as text and a list of
 * entries, each tagging a user's certificate strings with a user type.
 */
using System;
using System.Collections.Generic;

namespace CertValidator
{
    static partial class CertificateChecker
    {
        public enum EUserType
        {
            RALLATO = 1,
            Internal = 2,
            DDP = 3
        }

        public class CertEntry
        {
            public string UserName { get; set; }
            public EUserType UserType { get; set; }
            public List<string> Certificates { get; set; }
        }

        public class CertDb
        {
            public string CreatedDate { get; set; }

            private DateTime? createdDate;
            public DateTime CreatedDateTime
            {
                get
                {
                    // Parsed once and cached; text that fails DateTime.TryParse is cached as
                    // DateTime.MinValue, so the final fallback is not reached after this block.
                    if (!createdDate.HasValue)
                    {
                        // This out variable shadows the field, hence this.createdDate below.
                        if (!DateTime.TryParse(CreatedDate, out DateTime createdDate))
                        {
                            createdDate = DateTime.MinValue;
                        }
                        this.createdDate = createdDate;
                    }
                    
                    return createdDate ?? DateTime.MinValue;
                }
            }
            public List<CertEntry> Certificates { get; set; }
        }
    }
}
