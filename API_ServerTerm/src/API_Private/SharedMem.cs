using System;
using System.IO;
using System.IO.MemoryMappedFiles;

namespace API_Private
{
    /// <summary>
    /// Nazwany blok pamięci współdzielonej, otwierany po nazwie przez ten proces i przez serwer terminali.
    /// Blok to plik odwzorowany w pamięć w katalogu znanym obu procesom.
    /// </summary>
    public class SharedMem : IDisposable
    {
        /// <summary>
        /// Katalog bloków; ten sam dla wszystkich procesów użytkownika
        /// </summary>
        public static string Katalog = Path.Combine(Path.GetTempPath(), "API_ServerTerm");

        public IntPtr fileHandle = IntPtr.Zero;
        public IntPtr Root = IntPtr.Zero;

        private MemoryMappedFile mmf;
        private MemoryMappedViewAccessor widok;

        /// <summary>
        /// Otwiera istniejący blok (openExisting) albo tworzy go wyzerowany
        /// </summary>
        public SharedMem(string name, bool openExisting, uint len)
        {
            string plik = Path.Combine(Katalog, name);
            try
            {
                if (openExisting && !File.Exists(plik)) return;
                Directory.CreateDirectory(Katalog);
                FileStream fs = new FileStream(plik, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);
                if (fs.Length < len) fs.SetLength(len);
                mmf = MemoryMappedFile.CreateFromFile(fs, null, len, MemoryMappedFileAccess.ReadWrite, HandleInheritability.None, false);
                widok = mmf.CreateViewAccessor(0, len);
                unsafe
                {
                    byte* p = null;
                    widok.SafeMemoryMappedViewHandle.AcquirePointer(ref p);
                    Root = (IntPtr)(p + widok.PointerOffset);
                }
                fileHandle = mmf.SafeMemoryMappedFileHandle.DangerousGetHandle();
            }
            catch
            {
                Dispose();
            }
        }

        public void Dispose()
        {
            if (widok != null)
            {
                widok.SafeMemoryMappedViewHandle.ReleasePointer();
                widok.Dispose();
                widok = null;
            }
            if (mmf != null) mmf.Dispose();
            mmf = null;
            fileHandle = IntPtr.Zero;
            Root = IntPtr.Zero;
        }
    }
}
