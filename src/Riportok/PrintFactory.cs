using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Ber
{
    /// <summary>
    /// Nyers nyomtatás a párhuzamos portra (az átutalási megbízás direkt nyomtatása mátrixnyomtatóra).
    /// A bájtok változatlanul a port elérési útjára ("LPT1" … "LPT5") mennek; ahol a port mögött nincs eszköz
    /// (Linuxon nincs ilyen nevű eszköz), az ilyen nevű fájl kapja meg őket a munkakönyvtárban.
    /// </summary>
    public static class PrintFactory
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(PrintFactory));

        private const uint GENERIC_WRITE = 0x40000000;
        private const uint OPEN_EXISTING = 3;

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern SafeFileHandle CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode,
            IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        /// <summary>A bájtokat a portra küldi; sikertelen megnyitás vagy írás esetén false.</summary>
        public static bool sendTextToLPT(string port, byte[] adat)
        {
            try
            {
                using (FileStream kimenet = Megnyit(port))
                {
                    kimenet.Write(adat, 0, adat.Length);
                    kimenet.Flush();
                }
                return true;
            }
            catch (Exception e)
            {
                log.Error("Nyomtatási hiba a(z) " + port + " porton", e);
                return false;
            }
        }

        // Windowson az LPTn DOS-eszköz, amelyet a FileStream nem nyit meg név szerint
        private static FileStream Megnyit(string port)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SafeFileHandle kezelo = CreateFile(port, GENERIC_WRITE, 0, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
                if (kezelo.IsInvalid)
                {
                    throw new IOException("A port nem nyitható meg: " + port, Marshal.GetHRForLastWin32Error());
                }
                return new FileStream(kezelo, FileAccess.Write);
            }
            return new FileStream(port, FileMode.Create, FileAccess.Write);
        }
    }
}
