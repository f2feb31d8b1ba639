using System;
using System.Runtime.InteropServices;
using RendaLio.DAL;

namespace RendaLio.Tests
{
    /// <summary>
    /// The only grant of the embedded OCR engine's licence (the stand-in stubs/FREmbed): a test calls it
    /// for itself. The grant lasts for the rest of the test process, so the engine's refusal is taken
    /// once, just before the first grant, whatever order the tests run in.
    /// </summary>
    public static class TestLicence
    {
        // The test assembly has no .config of its own: the path resolves from the output folder.
        [DllImport("Data/Bin/libFREmbed.so", CallingConvention = CallingConvention.Cdecl)]
        private static extern void FineStandInGrantLicense();

        private static readonly object gate = new object();
        private static bool granted;
        private static string refusal;

        public static void GrantEmbeddedEngine()
        {
            lock (gate)
            {
                if (!granted)
                {
                    refusal = ConstructorError();
                    FineStandInGrantLicense();
                    granted = true;
                }
            }
        }

        /// <summary>The error FREmbedHelper's constructor gives without the grant (null if it gave none).</summary>
        public static string RefusalWithoutGrant
        {
            get
            {
                lock (gate)
                {
                    return granted ? refusal : ConstructorError();
                }
            }
        }

        private static string ConstructorError()
        {
            try
            {
                new FREmbedHelper();
                return null;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
