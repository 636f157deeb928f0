/*
 * Defines the AS2 variant of S/MIME encryption, reusing all encrypt, decrypt and header logic from
 * TElASSMIMEEncryption. Its property overrides read and write the backing fields directly, so the
 * algorithm and key-length checks in the base setters are skipped and only ValidateSettings
 * catches bad values. The nested MetaClass singleton lets code that creates encryptors through a
 * metaclass build instances of this type.
 */
using System;
using SBAS2;
namespace SBAS2
{
    public class TElAS2Encryption  : SBASCommon.TElASSMIMEEncryption
    {
        
        /// <summary>
        /// Returns this class's own singleton rather than the base one, so metaclass-based creation
        /// yields TElAS2Encryption.
        /// </summary>
        public override SBASCommon.TElASEncryption.MetaClass GetMetaClass()
        {
            return TElAS2Encryption.MetaClass.instance;
        }
        
        public TElAS2Encryption(SBUtils.TSBControlBase AOwner) : base(AOwner)
        {
        }
        
        /// <summary>
        /// Assigns FAlgorithm directly, bypassing the range check in SetAlgorithm; an out-of-range
        /// value is rejected only later by ValidateSettings.
        /// </summary>
        protected internal override int Algorithm { get => FAlgorithm; set => FAlgorithm = value; }

        /// <summary>
        /// Like Algorithm, writes FBitsInKey without the 32 to 256, multiple-of-8 check in
        /// SetBitsInKey.
        /// </summary>
        protected internal override int BitsInKey { get => FBitsInKey; set => FBitsInKey = value; }

        protected internal override SBCustomCertStorage.TElCustomCertStorage CertStorage { get => FCertStorage; set => FCertStorage = value; }

        protected internal override bool Enabled { get => FEnabled; set => FEnabled = value; }

        protected internal override SBASCommon.TSBASEncryptionTransferEncoding Encoding { get => FEncoding; set => FEncoding = value; }

        public class MetaClass : SBASCommon.TElASSMIMEEncryption.MetaClass
        {
            
            protected internal MetaClass() : base()
            {
            }
            
            public static MetaClass Instance
            {
                get
                {
                    return instance;
                }
            }
            
            /// <summary>
            /// The 'new' modifier hides the base class's instance field, so each metaclass level
            /// keeps its own singleton.
            /// </summary>
            internal new static MetaClass instance = new MetaClass();
            
            public override Type ActualType
            {
                get
                {
                    return typeof(TElAS2Encryption);
                }
            }
            
            public override object @new(SBUtils.TSBControlBase AOwner)
            {
                return new TElAS2Encryption(AOwner);
            }
        }
    }
}
