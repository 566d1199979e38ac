/*
 * Reads revision strings from native decoder and scan-interface libraries and reduces each to its
 * bare version text. GetDecodeVersion picks one of four native exports by DecodeLayer and lets it
 * fill a 128-char buffer. It then turns the buffer into a string and hands it to
 * ParseVersionNumber, which keeps the text between the last ':' and the last '$'. The class holds
 * no state, so calls can come in any order.
 */
using System;
using System.Runtime.InteropServices;

namespace MiveRix.Embedded.Decoding
{
    public class DecodeVersionInfo : IDisposable
    {
        #region External functions
        /// <summary>
        /// Each import takes a caller-supplied char buffer that the native routine writes its
        /// revision text into; CharSet.Unicode marshals it as 2-byte characters.
        /// </summary>
        [DllImport("decoder.dll", EntryPoint = "decGetAPIRevision", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern void DecodeEngineVersion(char[] pszRev);

        [DllImport("decoder.dll", EntryPoint = "decGetDecoderRevision", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern void DecodeLibraryVersion(char[] pszRev);

        [DllImport("hhpscaninterface.dll", EntryPoint = "HHPSI_GetDllRevision", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool ScanInterfaceVersion(char[] pszRev);

        [DllImport("decoder.dll", EntryPoint = "decGetScanDriverRevision", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool ScanDriverVersion(char[] pszRev);
        #endregion

        #region Enum
        /// <summary>
        /// Selects which native export GetDecodeVersion queries; ICMedia has no native call and
        /// yields an empty string.
        /// </summary>
        public enum DecodeLayer
        {
            DecodeEngine,
            DecodeLibrary,
            ScanInterface,
            ScanDriver,
            ICMedia
        }
        #endregion

        #region Constructor
        public DecodeVersionInfo()
        {
        }
        #endregion

        #region Dispose
        /// <summary>
        /// The class owns no native handles, so Dispose only suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            try
            {
                GC.SuppressFinalize(this);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Public functions
        public string GetDecodeVersion(DecodeLayer l_DecodeLayer)
        {
            char[] DLL_VERSION;
            string MKS_VersionNumber;
            string Actual_VersionNumber;

            try
            {
                // The new buffer is zero-filled, so chars the native call leaves unwritten become
                // NUL characters in the string built below, which keeps all 128 chars.
                DLL_VERSION = new char[128];

                switch (l_DecodeLayer)
                {
                    case DecodeLayer.DecodeEngine:
                        DecodeEngineVersion(DLL_VERSION);
                        break;
                    case DecodeLayer.DecodeLibrary:
                        DecodeLibraryVersion(DLL_VERSION);
                        break;
                    case DecodeLayer.ScanInterface:
                        ScanInterfaceVersion(DLL_VERSION);
                        break;
                    case DecodeLayer.ScanDriver:
                        ScanDriverVersion(DLL_VERSION);
                        break;
                    case DecodeLayer.ICMedia:
                        // An empty array gives an empty string, which ParseVersionNumber maps
                        // straight to "" without searching.
                        DLL_VERSION = new char[0];
                        break;
                }

                MKS_VersionNumber = new string(DLL_VERSION);
                Actual_VersionNumber = ParseVersionNumber(MKS_VersionNumber);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Actual_VersionNumber;
        }
        #endregion

        #region Private functions
        /// <summary>
        /// Returns the trimmed text after the last ':' and before the last '$'; for "A: 2.1 $" the
        /// indices are 1 and 7, so Substring(2, 5) gives " 2.1 " and Trim gives "2.1".
        /// </summary>
        private string ParseVersionNumber(string l_MKSVersionString)
        {
            try
            {
                if (l_MKSVersionString.Length != 0)
                {
                    int iStartIndex = l_MKSVersionString.LastIndexOf(":");
                    int iEndIndex = l_MKSVersionString.LastIndexOf("$");

                    // If '$' is missing or comes before the last ':', the computed length is
                    // negative and Substring throws ArgumentOutOfRangeException, which the catch
                    // rethrows.
                    string sParsedString = l_MKSVersionString.Substring(iStartIndex + 1, iEndIndex - iStartIndex - 1);
                    sParsedString = sParsedString.Trim();
                    return sParsedString;
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
