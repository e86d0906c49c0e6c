/*
 * Stands for the fixed "unfiled" attachment target that documents with no real owner are attached
 * to. Its key always has type SpecialUnfiled and foreign key 101, and its names and validity are
 * constants.
 */
using Rallato.Common.Documents;

namespace Rallato.POAssist.Documents
{
    public class UnfiledDocumentEntity : IDocumentAttachmentEntity
    {
        internal const int FORIEGNKEY = 101;
        private DocumentAttachmentKey _key;

        internal UnfiledDocumentEntity()
        {
            _key = UnfiledAttachmentKey;
        }

        #region IDocumentAttachmentEntity Members

        /// <summary>
        /// Returns a new key object on each read. The constructor stores one of these, and that
        /// stored key is what AttachmentKey gives back.
        /// </summary>
        public static DocumentAttachmentKey UnfiledAttachmentKey
        {
            get {
                return new DocumentAttachmentKey()
                           {
                               Type = EAttachmentEntityType.SpecialUnfiled,
                               ForiegnKey = FORIEGNKEY
                           };
            }
        }

        public DocumentAttachmentKey AttachmentKey {
            get { return _key; }
        }

        public bool IsValid
        {
            get { return true; }
        }

        public string Name_AttachmentNode
        {
            get { return "Unfiled Entity"; }
        }

        public string Name_TitleBar
        {
            get { return "Unfiled Entity"; }
        }

        /// <summary>
        /// There is no address for this entity, so it is always the empty string.
        /// </summary>
        public string Email_Address
        {
            get { return string.Empty; }
        }

        #endregion
    }
}
