/*
 * Asks Windows, through the WinTrust API, whether a file's embedded signature verifies, and
 * reduces the answer to a yes or no. A managed file-info struct is copied into unmanaged memory,
 * and a WinTrustData struct points at that copy. The action GUID and the trust data are then
 * marshaled into their own unmanaged blocks and passed to the native WinVerifyTrust. The nested
 * using blocks free that memory in reverse order once the native call returns.
 * IsCertificateRevoked is the only public entry point, and any non-zero result from the native
 * call counts as revoked.
 */
using System;
using System.Runtime.InteropServices;

namespace CertValidator
{
    internal static class BrivinoCertAuthenticator
    {
        /// <summary>
        /// Parsed into a Guid on every call to the string overload of WinVerifyTrust, then
        /// marshaled so the native call receives a pointer to it.
        /// </summary>
        private const string WINTRUST_ACTION_GENERIC_VERIFY_V2_GUID_STRING = "{00AAC56B-CD44-11d0-8CC2-00C04FC295EE}";

        /// <summary>
        /// Native export; a return of 0 means the file verified, and any other value is an error or
        /// trust-failure code.
        /// </summary>
        [DllImport("Wintrust.dll", EntryPoint = "WinVerifyTrust")]
        private static extern uint WinVerifyTrust(
            IntPtr hWnd,
            IntPtr pgActionID,
            IntPtr pWinTrustData);

        /// <summary>
        /// Laid out sequentially for marshaling, so the field order must stay cbStruct, path, file
        /// handle, subject pointer.
        /// </summary>
        internal struct WinTrustFileInfo
        {
            public WinTrustFileInfo(string fileName)
            {
                // The native side reads this size, so it must be the marshaled size of the struct
                // rather than a constant.
                cbStruct = (uint)Marshal.SizeOf(typeof(WinTrustFileInfo));
                pcwszFilePath = fileName;
                pgKnownSubject = IntPtr.Zero;
                hFile = IntPtr.Zero;
            }

            public uint cbStruct;

            /// <summary>
            /// StructureToPtr puts an unmanaged copy of the string into the block, and
            /// DestroyStructure frees that copy again.
            /// </summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pcwszFilePath;

            public IntPtr hFile;

            public IntPtr pgKnownSubject;
        }

        internal enum StateAction
        {
            Ignore = 0x00000000,
            Verify = 0x00000001,
            Close = 0x00000002,
            AutoCache = 0x00000003,
            AutoCacheFlush = 0x00000004
        }

        internal enum UiChoice
        {
            All = 1,
            NoUI = 2,
            NoBad = 3,
            NoGood = 4
        }

        /// <summary>
        /// Only these two revocation modes are declared; the constructor picks None.
        /// </summary>
        internal enum RevocationCheckStates
        {
            None = 0,
            WholeChain = 1,
        }

        internal enum UnionChoice
        {
            File = 1,
            Catalog,
            Blob,
            Signer,
            Cert
        }

        internal enum UIContext
        {
            Execute = 0,
            Install = 1
        }

        /// <summary>
        /// Bit flags, each a power of two, so values can be combined with bitwise OR.
        /// </summary>
        internal enum TrustProviderStates
        {
            UseIE4Trust = 1,
            NoIE4Chain = 2,
            NoPolicyUsage = 4,
            RevocationCheckNone = 16,
            RevocationCheckEndCert = 32,
            RevocationCheckChain = 64,
            RecovationCheckChainExcludeRoot = 128,
            Safer = 256,
            HashOnly = 512,
            UseDefaultOSVerCheck = 1024,
            LifetimeSigning = 2048
        }

        /// <summary>
        /// Marshaled field by field in this order, so fields must not be reordered; pInfoStruct
        /// owns unmanaged memory released by Dispose.
        /// </summary>
        internal struct WinTrustData : IDisposable
        {
            public WinTrustData(WinTrustFileInfo fileInfo)
            {
                // Uses the marshaled size of the whole struct, which includes the pointer fields.
                cbStruct = (uint)Marshal.SizeOf(typeof(WinTrustData));

                // We dynamically load the data as to minimize any structural changes that may cause.
                pInfoStruct = Marshal.AllocHGlobal(Marshal.SizeOf(
                    typeof(WinTrustFileInfo)));
                
                // Copy the struct into unmanaged memory.
                Marshal.StructureToPtr(
                    fileInfo, pInfoStruct,
                    false);

                // Set the remainder of the struct to defaults.
                dwUnionChoice = UnionChoice.File;
                pPolicyCallbackData = IntPtr.Zero;
                pSIPCallbackData = IntPtr.Zero;
                dwUIChoice = UiChoice.NoUI; // don't show UI
                fdwRevocationChecks = RevocationCheckStates.None; // don't bother checking revocation
                dwStateAction = StateAction.Ignore; // no action required
                hWVTStateData = IntPtr.Zero; // No state information
                dwProvFlags = TrustProviderStates.Safer; // use IE's safety checks
                dwUIContext = UIContext.Execute; // are we installing or running the file?
            }

            public uint cbStruct;

            public IntPtr pPolicyCallbackData;

            public IntPtr pSIPCallbackData;

            public UiChoice dwUIChoice;

            public RevocationCheckStates fdwRevocationChecks;

            public UnionChoice dwUnionChoice;

            /// <summary>
            /// Points at the unmanaged WinTrustFileInfo copy made in the constructor, and is read
            /// by the native call through the trust data block.
            /// </summary>
            public IntPtr pInfoStruct;

            public StateAction dwStateAction;

            public IntPtr hWVTStateData;

            public TrustProviderStates dwProvFlags;

            public UIContext dwUIContext;

            //Cleanup
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            
            /// <summary>
            /// Frees only while dwUnionChoice is File, because it destroys the block using the
            /// WinTrustFileInfo layout; zeroing the pointer makes a second call do nothing.
            /// </summary>
            private void Dispose(bool disposing)
            {
                // Should we clean up any unmanaged memory?
                if (pInfoStruct != IntPtr.Zero && dwUnionChoice == UnionChoice.File)
                {
                    // We need to clean up the struct using the Marshal class.
                    Marshal.DestroyStructure(pInfoStruct, typeof(WinTrustFileInfo));

                    // Once that is done we can free the memory.
                    Marshal.FreeHGlobal(pInfoStruct);
                    pInfoStruct = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Returns the raw native code without interpreting it.
        /// </summary>
        private static uint WinVerifyTrust(string fileName)
        {
            uint result;
            Guid wintrust_action_generic_verify_v2 = new Guid(WINTRUST_ACTION_GENERIC_VERIFY_V2_GUID_STRING);
            
            WinTrustFileInfo fileInfo = new WinTrustFileInfo(fileName);
            // The outermost using, so pInfoStruct is freed only after the inner blocks and after
            // the native call has used it.
            using (WinTrustData trustData = new WinTrustData(fileInfo))
            {
                // Ownership of the allocated block passes to UnmanagedPointer, which frees it on
                // Dispose or in its finalizer.
                using (UnmanagedPointer pGuid = new UnmanagedPointer(Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Guid))), typeof(Guid)))
                {
                    using (UnmanagedPointer pTrustData = new UnmanagedPointer(Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinTrustData))), typeof(WinTrustData)))
                    {
                        IntPtr pGuidRaw = pGuid;
                        IntPtr pTrustDataRaw = pTrustData;

                        // The native API takes pointers, so the GUID and the trust data are copied
                        // into the unmanaged blocks first.
                        Marshal.StructureToPtr(wintrust_action_generic_verify_v2, pGuidRaw, true);
                        Marshal.StructureToPtr(trustData, pTrustDataRaw, true);

                        // A zero window handle is passed; with dwUIChoice set to NoUI, no dialog
                        // is shown.
                        result = WinVerifyTrust(IntPtr.Zero, pGuidRaw, pTrustDataRaw);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Example: a file that verifies returns 0 and gives false, while an unsigned or missing
        /// file returns a non-zero code and gives true.
        /// </summary>
        public static bool IsCertificateRevoked(string fileName)
        {
            bool revoked = true;

            if (WinVerifyTrust(fileName) == 0)
            {
                revoked = false;
            }

            return revoked;
        }
    }
}
