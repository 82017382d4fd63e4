using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

// How to get Digital Signature Information for a file
// http://msdn.microsoft.com/en-us/library/aa382384(VS.85).aspx

static class Authenticode
{
    // The Win32 call WinVerifyTrust has a boolean (enabled/disabled)
    // parameter to allow you to specify whether you want to display UI
    // If you specify WTD_UI_NONE, you should check the return value.
    // Zero means the signature was valid.
    private const int WTD_UI_NONE = 2;

    // Specify if you want to check the entire certificate chain (WTD_REVOKE_WHOLECHAIN)
    // WTD_REVOKE_NONE will do no additonal checking
    private const int WTD_REVOKE_WHOLECHAIN = 1;

    // You can verify either the certificate in a file or the cert embedded in a catalog
    // Possible values for dwUnionChoice
    private const int WTD_CHOICE_FILE = 1;

    //The WinTrust.dll has two major "actions"
    // 1) You can verify the signature
    // 2) You can close out the call by passing this value in the WinTrust_Data->dwStateAction member
    private const int WTD_STATEACTION_VERIFY = 1;
    /// <summary>
    /// Passed in dwStateAction on the second call so WinVerifyTrust releases the hWVTStateData that
    /// the verify call allocated.
    /// </summary>
    private const int WTD_STATEACTION_CLOSE = 2;

    /// <summary>
    /// Only this chain flag is set in dwProvFlags; the exclude-root and hash-only flags are
    /// declared but never used.
    /// </summary>
    private const int WTD_REVOCATION_CHECK_CHAIN = 0x00000040;
    private const int WTD_REVOCATION_CHECK_CHAIN_EXCLUDE_ROOT = 0x00000080;
    private const int WTD_HASH_ONLY_FLAG = 0x200;

    // There are two ways to "call" WinVerifyTrust (WVT)
    // 1) You can call and allow the WVT to open/close, read from a file
    //    you simply pass in the file name
    //
    // 2) You can do the work yourself and pass WVT the structure...
    //    This is for people who already have the file open (ie email programs with attachments)
    //    You need to peel off the DigitalSignature yourself.
    private const int WTD_UICONTEXT_INSTALL = 1;

    /// <summary>
    /// The return value is the trust result itself, not a Win32 error code, so SetLastError is off
    /// and zero is the only value treated as trusted.
    /// </summary>
    [DllImport("Wintrust.dll", PreserveSig = true, SetLastError = false)]
    private static extern UInt32 WinVerifyTrust(IntPtr hWnd, IntPtr pgActionID, IntPtr pWinTrustData);

    private enum UIContext : int
    {
        Execute = 0,
        Install = 1
    };

    // The following two structures form the input to the call to the
    // WinVerifyTrust call.
    [StructLayout(LayoutKind.Sequential)]
    private struct WINTRUST_FILE_INFO
    {
        internal Int32 cbStruct;

        // Name of the document to inspect
        [MarshalAs(UnmanagedType.LPTStr)]
        internal string pcwszFilePath;

        // Unused
        internal IntPtr hFile;

        // Unused
        internal IntPtr pgKnownSubject;
    }

    /// <summary>
    /// Field order and widths must match the native layout exactly, because cbStruct is taken from
    /// Marshal.SizeOf and the native side reads by offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct WINTRUST_DATA
    {
        internal Int32 cbStruct;
        internal IntPtr pPolicyCallbackData;
        internal IntPtr pSIPClientData;

        // One of the WTD_UI defines
        internal Int32 dwUIChoice;

        internal Int32 fdwRevocationChecks;

        // The CHOICE_* defines..  Choice_File means that you will point WVT at a file/document
        // CHOICE_CATALOG means  you will be pointing WVT at a catalog/file pair (used on things like drivers which
        //                       probably wont be signed)
        //
        internal Int32 dwUnionChoice;

        // Holds a pointer to the WinTrust_File_Info structure
        internal IntPtr pFile;

        // This member specifies the action to take (very handy when used in conjunction with the hWVTStateData) member
        internal Int32 dwStateAction;
        internal IntPtr hWVTStateData;
        internal IntPtr pwszURLReference;
        internal Int32 dwProvFlags;
        internal Int32 dwUIContext;
        internal IntPtr pSignatureSettings;
    }

    // Some routines to make the call to WinVerifyTrust easier for us in C#/.NET
    public static X509Certificate2 IsTrusted(string filename) {
        IntPtr pgActionID = IntPtr.Zero;
        IntPtr pWVTFileInfo = IntPtr.Zero;
        IntPtr pWVTData = IntPtr.Zero;

        try
        {
            // Allocate the global
            Guid WINTRUST_ACTION_GENERIC_VERIFY_V2 = new Guid("{00AAC56B-CD44-11d0-8CC2-00C04FC295EE}");

            byte[] buf = WINTRUST_ACTION_GENERIC_VERIFY_V2.ToByteArray();

            // The action GUID is passed by pointer, so its 16 bytes are copied into unmanaged
            // memory that has to outlive both WinVerifyTrust calls.
            pgActionID = Marshal.AllocHGlobal(buf.Length);
            Marshal.Copy(buf, 0, pgActionID, buf.Length);


            // Allocate the File Information Structure
            WINTRUST_FILE_INFO fileInfo = new WINTRUST_FILE_INFO();

            // cbStruct tells the native side which version of the structure it was given, so it
            // must be the marshalled size and not a hand-written constant.
            fileInfo.cbStruct = Marshal.SizeOf(typeof(WINTRUST_FILE_INFO));
            fileInfo.pcwszFilePath = filename;
            fileInfo.hFile = IntPtr.Zero;
            fileInfo.pgKnownSubject = IntPtr.Zero;


            // The file path string is marshalled into this block, and the block stays valid until
            // the outer finally frees it, after the close call.
            pWVTFileInfo = Marshal.AllocHGlobal(fileInfo.cbStruct);
            Marshal.StructureToPtr(fileInfo, pWVTFileInfo, false);

            // Allocate the WinVerifyTrust Structure
            WINTRUST_DATA trustData = new WINTRUST_DATA();

            // As with the file info, the native side uses cbStruct to decide which fields it may
            // read.
            trustData.cbStruct = Marshal.SizeOf(typeof(WINTRUST_DATA));

            trustData.pPolicyCallbackData = IntPtr.Zero;
            trustData.pSIPClientData = IntPtr.Zero;
            trustData.dwUIChoice = WTD_UI_NONE;
            trustData.fdwRevocationChecks = WTD_REVOKE_WHOLECHAIN;
            trustData.dwUnionChoice = WTD_CHOICE_FILE;
            trustData.pFile = pWVTFileInfo;
            trustData.dwStateAction = WTD_STATEACTION_VERIFY;
            trustData.hWVTStateData = IntPtr.Zero;
            trustData.pwszURLReference = IntPtr.Zero;
            // This is the revocation-check flag in dwProvFlags, on top of the whole-chain setting
            // in fdwRevocationChecks.
            trustData.dwProvFlags = WTD_REVOCATION_CHECK_CHAIN;
            trustData.dwUIContext = (int)UIContext.Install;
            trustData.pSignatureSettings = IntPtr.Zero;

            pWVTData = Marshal.AllocHGlobal(trustData.cbStruct);
            Marshal.StructureToPtr(trustData, pWVTData, false);

            //WinVerifyTrust is the actual wrapper function that calls the WinTrust.dll.
            uint result = WinVerifyTrust(IntPtr.Zero, pgActionID, pWVTData);
            
            // The structure is read back from unmanaged memory because WinVerifyTrust writes
            // hWVTStateData there, not into the managed copy, whatever the result.
            trustData = (WINTRUST_DATA)Marshal.PtrToStructure(pWVTData, typeof(WINTRUST_DATA));

            // We should always clean up the state data when verification is done
            try
            {
                if (result == 0)
                {
                    IntPtr pProvData = WTHelperProvDataFromStateData(trustData.hWVTStateData);

                    CRYPT_PROVIDER_DATA cpd = (CRYPT_PROVIDER_DATA)Marshal.PtrToStructure(pProvData, typeof(CRYPT_PROVIDER_DATA));

                    // fill out the cert data.
                    if (cpd.csSigners > 0)
                    {
                        // Signer index 0 and certificate index 0 select the leaf certificate of
                        // the first signer; this is reached only after csSigners has been checked
                        // as above zero.
                        IntPtr ptrCert = WTHelperGetProvCertFromChain(WTHelperGetProvSignerFromChain(pProvData, 0, false, 0), 0);
                        CRYPT_PROVIDER_CERT cert = (CRYPT_PROVIDER_CERT)Marshal.PtrToStructure(ptrCert, typeof(CRYPT_PROVIDER_CERT));

                        if (cert.cbStruct > 0)
                        {
                            // The X509Certificate2 is built from the native context before the
                            // close call in finally frees the state data that owns that context.
                            return new X509Certificate2(cert.pCert);
                        }
                    }
                }
            }
            finally
            {
                // Even if trust fails, the hWVTStateData is still set.
                // The Marshalled data should always be cleaned up
                trustData.dwStateAction = WTD_STATEACTION_CLOSE;

                // The close action has to be written back into unmanaged memory, because the
                // native call reads from pWVTData and not from the managed struct.
                Marshal.StructureToPtr(trustData, pWVTData, false);

                WinVerifyTrust(IntPtr.Zero, pgActionID, pWVTData);
            }
        }
        finally
        {
            if (pgActionID != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pgActionID);
            }

            if (pWVTFileInfo != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pWVTFileInfo);
            }

            if (pWVTData != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pWVTData);
            }
        }

        return null;
    }

    [DllImport("wintrust.dll", PreserveSig = true, SetLastError = false)]
    private static extern IntPtr WTHelperProvDataFromStateData(IntPtr hStateData);

    [DllImport("wintrust.dll", PreserveSig = true, SetLastError = false)]
    private static extern IntPtr WTHelperGetProvCertFromChain(IntPtr pSgnr, Int32 idxCert);

    [DllImport("wintrust.dll", PreserveSig = true, SetLastError = false)]
    private static extern IntPtr WTHelperGetProvSignerFromChain(IntPtr pProvData, Int32 idxSigner, bool fCounterSigner, Int32 idxCounterSigner);

    /// <summary>
    /// Mirrors the native provider certificate layout so that cbStruct and pCert sit at the right
    /// offsets; the fields after them are only declared so the layout lines up.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct CRYPT_PROVIDER_CERT
    {
        internal Int32 cbStruct;
        internal IntPtr pCert;
        internal bool fCommercial;
        internal bool fTrustedRoot;
        internal bool fSelfSigned;
        internal bool fTestCert;
        internal Int32 dwRevokedReason;
        internal Int32 dwConfidence;
        internal Int32 dwError;
        internal IntPtr pTrustListContext;
        internal bool fTrustListSignerCert;
        internal IntPtr pCtlContext;
        internal Int32 dwCtlError;
        internal bool fIsCyclic;
        internal IntPtr pChainElement;
    }

    /// <summary>
    /// Only csSigners is read here, so everything before it has to match the native layout for its
    /// offset to come out right.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct CRYPT_PROVIDER_DATA {
        internal Int32 cbStruct;
        internal IntPtr pWintrustData;
        internal bool fOpenedFile;
        internal IntPtr hWndParent;
        internal IntPtr pgActionID;
        internal IntPtr hProv;
        internal Int32 dwError;
        internal Int32 dwRegSecuritySettings;
        internal Int32 dwRegPolicySettings;
        internal IntPtr psPfns;
        internal Int32 cdwTrustStepErrors;
        internal IntPtr padwTrustStepErrors;
        internal Int32 chStores;
        internal IntPtr pahStores;
        internal Int32 dwEncoding;
        internal IntPtr hMsg;
        internal Int32 csSigners;
        internal IntPtr pasSigners;
        internal Int32 csProvPrivData;
        internal IntPtr pasProvPrivData;
        internal Int32 dwSubjectChoice;
        internal IntPtr pPDSip;
        internal IntPtr pszUsageOID;
        internal bool fRecallWithState;
        internal System.Runtime.InteropServices.ComTypes.FILETIME sftSystemTime;
        internal IntPtr pszCTLSignerUsageOID;
        internal Int32 dwProvFlags;
        internal Int32 dwFinalError;
        internal IntPtr pRequestUsage;
        internal Int32 dwTrustPubSettings;
        internal Int32 dwUIStateFlags;
    };
}
