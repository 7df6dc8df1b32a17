/*
 * Keeps small values in named shared memory regions of Len bytes, each opened through SharedMem
 * under VarName. BaseSharedMem opens the region and records in IsNull whether no handle was
 * obtained. Int32Shared stores a 4-byte integer at the start of the region, and StringShared
 * stores text one byte per character, padded with zeros. Reads and writes swallow every exception,
 * so a missing region reads as 0 or null and a write does nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace API_Private
{
    /// <summary>
    /// Liczba całkowita w pamięci współdzielonej
    /// </summary>
    public class Int32Shared : BaseSharedMem
    {
        public Int32Shared(string VarName)
            : base(VarName, 4)
        {
            CreateVar(true);
        }

        public Int32Shared(string VarName, bool CanCreate)
            : base(VarName, 4)
        {
            CreateVar(false);
        }

        public int ReadVar()
        {
            try
            {
                // Returns 0 when the read throws, and callers cannot tell that apart from a stored
                // zero.
                return Marshal.ReadInt32(sm.Root);
            }
            catch
            {
                return 0;
            }
        }

        public void WriteVar(int n)
        {
            try
            {
                Marshal.WriteInt32(sm.Root, n);
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Tekst w pamięci współdzielonej
    /// </summary>
    public class StringShared : BaseSharedMem
    {
        public StringShared(string VarName, uint Len)
            : base(VarName, Len)
        {
            CreateVar(true);
        }

        public StringShared(string VarName, uint Len, bool CanCreate)
            : base(VarName, Len)
        {
            CreateVar(false);
        }

        public string ReadVar()
        {
            string wynik = null;
            try
            {
                // Copies bytes until the first zero or until Len bytes, so a region filled to the
                // end with no zero gives all Len characters. Any exception gives null.
                char[] znaki = new char[Len];
                int i = 0;
                for (; i < Len; i++)
                {
                    char z = (char)Marshal.ReadByte(sm.Root, i);
                    if (z == 0) break;
                    znaki[i] = z;
                }
                StringBuilder sb = new StringBuilder();
                sb.Append(znaki, 0, i);
                wynik = sb.ToString();
            }
            catch
            {
            }
            return wynik;
        }

        public void WriteVar(string v)
        {
            try
            {
                // All Len bytes are written. Characters past Len are dropped and the rest is
                // zero-filled, so Len 8 with "AB" stores A, B and six zeros, and a later read
                // gives "AB". A null string throws on the first byte and writes nothing.
                for (int i = 0; i < Len; i++)
                {
                    // The cast to byte keeps only the low 8 bits of each char.
                    Marshal.WriteByte(sm.Root, i, (byte)(i < v.Length ? v[i] : 0));
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Zmienna w pamięci współdzielonej
    /// </summary>
    public class BaseSharedMem
    {
        protected SharedMem sm;
        protected uint Len;
        protected string VarName;
        public bool IsNull;

        public BaseSharedMem(string VarName, uint Len)
        {
            this.Len = Len;
            this.VarName = VarName;
        }

        public bool ReOpen()
        {
            sm = new SharedMem(VarName, true, Len);
            if (sm.fileHandle == IntPtr.Zero)
            {
                IsNull = true;
                return false;
            }
            IsNull = false;
            return true;
        }

        public void DisposeVar()
        {
            // Zeroes the region before disposing sm. An error at any step skips the rest silently.
            try
            {
                for (int i = 0; i < Len; i++)
                {
                    Marshal.WriteByte(sm.Root, i, 0);
                }
                sm.Dispose();
            }
            catch
            {
            }
        }

        protected bool CreateVar(bool CanCreate)
        {
            // Tries the form opened with true and returns on success. Only if that gives no handle
            // is the form opened with false used, and that region is zeroed. Without CanCreate
            // only the true form is tried.
            if (CanCreate)
            {
                sm = new SharedMem(VarName, true, Len);
                if (sm.fileHandle != IntPtr.Zero) return true;
                sm = new SharedMem(VarName, false, Len);
                if (sm.fileHandle == IntPtr.Zero)
                {
                    IsNull = true;
                    return false;
                }
                for (int i = 0; i < Len; i++)
                {
                    Marshal.WriteByte(sm.Root, i, 0);
                }
                return true;
            }
            sm = new SharedMem(VarName, true, Len);
            if (sm.fileHandle == IntPtr.Zero)
            {
                IsNull = true;
                return false;
            }
            IsNull = false;
            return true;
        }
    }
}
