/*
 * Checks a file's signature through the Windows WinVerifyTrust call and reports the outcome as a
 * single boolean. IsCertificateRevoked calls the private overload. That overload builds a
 * WinTrustFileInfo for the path and wraps it in a WinTrustData that asks for no UI and no
 * revocation checks. It then copies that struct and the action GUID into unmanaged memory and
 * passes those pointers to the native function. The enums and structs mirror the WinTrust.h
 * layouts, so their field order and values must stay as declared.
 */
using System;
using System.Runtime.InteropServices;

namespace CertValidator
{
	internal static class BrivinoCertAuthenticator
	{
		// GUID of the action to perform
		const string WINTRUST_ACTION_GENERIC_VERIFY_V2_GUID_STRING = "{00AAC56B-CD44-11d0-8CC2-00C04FC295EE}";

		[DllImport("Wintrust.dll", PreserveSig = true, SetLastError = false)]
		static extern uint WinVerifyTrust(
			IntPtr hWnd,
			IntPtr pgActionID,
			IntPtr pWinTrustData);

		/// <summary>
		/// Returns false only when WinVerifyTrust reports status zero; every nonzero status,
		/// whatever its cause, yields true.
		/// </summary>
		public static bool IsCertificateRevoked(string fileName)
		{
			bool    isRevoked = true;
			uint    status = WinVerifyTrust(fileName);

			if (status == 0)
			{
				isRevoked = false;
			}

			return isRevoked;
		}

		private static uint WinVerifyTrust(string fileName)
		{
			uint        result;
			Guid        wintrust_action_generic_verify_v2 = new Guid(WINTRUST_ACTION_GENERIC_VERIFY_V2_GUID_STRING);
			WinTrustFileInfo    fileInfo = new WinTrustFileInfo(fileName);

			// The nested usings release in reverse order: the unmanaged trust-data and GUID blocks
			// go first, then trustData frees its file-info copy, all after the native call has
			// returned.
			using (WinTrustData trustData = new WinTrustData(fileInfo))
			{
				using (var pGuid = new UnmanagedPointer(Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Guid))), typeof(Guid)))
				{
					using (var pTrustData = new UnmanagedPointer(Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinTrustData))), typeof(WinTrustData)))
					{
						var memId = (IntPtr)pGuid;
						var memTrustData = (IntPtr)pTrustData;
						Marshal.StructureToPtr(wintrust_action_generic_verify_v2, memId, true);
						// The copied trustData still holds pInfoStruct, so the native side reads
						// the file info through that pointer.
						Marshal.StructureToPtr(trustData, memTrustData, true);

						result = WinVerifyTrust(
							IntPtr.Zero,
							memId,
							memTrustData);
					}
				}
			}

			return result;
		}

		// Codes from WinTrust.h
		//
		// Warning: If you change these enum definitions, make sure it matches object attribute's size as declared in .H file as
		// these enums are passed around as part of structure passed into Windows Trust with Subject DLLs themselves.
		internal enum UiChoice : int
		{
			All = 1,
			NoUI,
			NoBad,
			NoGood
		}

		internal enum RevocationCheckStates : int
		{
			None = 0,
			WholeChain
		}

		internal enum UnionChoice : int
		{
			File = 1,
			Catalog,
			Blob,
			Signer,
			Cert
		}

		internal enum StateAction : int
		{
			Ignore = 0,
			Verify,
			Close,
			AutoCache,
			AutoCacheFlush
		}

		/// <summary>
		/// Each value is a distinct power of two, so several can be OR-ed together into
		/// dwProvFlags.
		/// </summary>
		internal enum TrustProviderStates : int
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

		internal enum UIContext : int
		{
			Execute = 0,
			Install
		}

		internal struct WinTrustFileInfo
		{
			public uint    cbStruct;
			[MarshalAs(UnmanagedType.LPTStr)]
			public string  pcwszFilePath;
			public IntPtr  hFile;
			public IntPtr  pgKnownSubject;

			public WinTrustFileInfo(string fileName)
			{
				// cbStruct carries the marshalled size, which the native API reads to identify the
				// structure layout.
				cbStruct = (uint)Marshal.SizeOf(typeof(WinTrustFileInfo));
				pcwszFilePath = fileName;
				pgKnownSubject = IntPtr.Zero;
				hFile =  IntPtr.Zero;
			}
		}

		internal struct WinTrustData : IDisposable
		{
			public uint  cbStruct;
			public IntPtr  pPolicyCallbackData;
			public IntPtr  pSIPCallbackData;
			public UiChoice dwUIChoice;
			public RevocationCheckStates fdwRevocationChecks;
			public UnionChoice dwUnionChoice;
			public IntPtr  pInfoStruct;
			public StateAction dwStateAction;
			public IntPtr  hWVTStateData;
			public TrustProviderStates dwProvFlags;
			public UIContext dwUIContext;

			public WinTrustData(WinTrustFileInfo fileInfo)
			{
				cbStruct = (uint)Marshal.SizeOf(typeof(WinTrustData));
				// This struct owns the unmanaged file-info copy, and Dispose frees it.
				pInfoStruct = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinTrustFileInfo)));
				Marshal.StructureToPtr(fileInfo, pInfoStruct, false);
				dwUnionChoice = UnionChoice.File;

				pPolicyCallbackData = IntPtr.Zero;
				pSIPCallbackData = IntPtr.Zero;
				dwUIChoice = UiChoice.NoUI;
				fdwRevocationChecks = RevocationCheckStates.None;
				dwStateAction = StateAction.Ignore;
				hWVTStateData = IntPtr.Zero;
				dwProvFlags = TrustProviderStates.Safer;
				dwUIContext = UIContext.Execute;
			}

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}

			private void Dispose(bool disposing)
			{
				// Frees only a file-info block, the one kind this constructor allocates; zeroing
				// the pointer makes a second Dispose do nothing.
				if (pInfoStruct != IntPtr.Zero && dwUnionChoice == UnionChoice.File)
				{
					Marshal.DestroyStructure(pInfoStruct, typeof(WinTrustFileInfo));
					Marshal.FreeHGlobal(pInfoStruct);
					pInfoStruct = IntPtr.Zero;
				}
			}
		}
	}
}
