/*
 * Supplies the window title, one shared icon and a set of named bitmaps for the program's forms.
 * The icon is built on first use from an in-memory .ico image produced by PustaIkona and kept in a
 * static field. Every bitmap property returns a new blank Bitmap of a fixed size on each read.
 */
using System.Drawing;
using System.IO;

namespace MiniMag.Properties
{
    /// <summary>
    /// Zasoby programu: tytuł okien oraz ikona i obrazki. Pliki graficzne nie należą do repozytorium,
    /// więc ikona i obrazki są pustymi zastępnikami tworzonymi w kodzie.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Cache for the icon; it stays null until the valnolia getter first runs.
        /// </summary>
        private static Icon valnoliaIcon;

        internal static string Title
        {
            get { return "miniMAG"; }
        }

        internal static Icon valnolia
        {
            get
            {
                // The icon is built on first access and reused afterwards, so every form that
                // reads valnolia gets the same Icon instance.
                if (valnoliaIcon == null)
                    valnoliaIcon = new Icon(new MemoryStream(PustaIkona()));
                return valnoliaIcon;
            }
        }

        /// <summary>
        /// Each read creates a new Bitmap, so callers that store the result keep their own object,
        /// and nothing here disposes it.
        /// </summary>
        internal static Bitmap First { get { return PustyObraz(16, 16); } }
        internal static Bitmap Back { get { return PustyObraz(16, 16); } }
        internal static Bitmap Forward { get { return PustyObraz(16, 16); } }
        internal static Bitmap Last { get { return PustyObraz(16, 16); } }
        internal static Bitmap question_mark_icon { get { return PustyObraz(32, 32); } }
        internal static Bitmap alfa1 { get { return PustyObraz(100, 100); } }
        internal static Bitmap alfa_max { get { return PustyObraz(100, 100); } }
        internal static Bitmap delta_max { get { return PustyObraz(100, 100); } }
        internal static Bitmap deltalux_d { get { return PustyObraz(100, 100); } }
        internal static Bitmap mini { get { return PustyObraz(100, 100); } }
        internal static Bitmap miniE { get { return PustyObraz(100, 100); } }
        internal static Bitmap eco { get { return PustyObraz(100, 100); } }
        internal static Bitmap jota { get { return PustyObraz(100, 100); } }
        internal static Bitmap jota_e_m { get { return PustyObraz(100, 100); } }
        internal static Bitmap eta { get { return PustyObraz(100, 100); } }
        internal static Bitmap sprawdzarka { get { return PustyObraz(100, 100); } }

        /// <summary>
        /// Returns a blank bitmap of w by h pixels; the Bitmap constructor throws for a width or
        /// height of zero or less.
        /// </summary>
        private static Bitmap PustyObraz(int w, int h)
        {
            return new Bitmap(w, h);
        }

        /// <summary>
        /// Przezroczysta ikona 16x16, 32 bity (plik .ico w pamięci)
        /// </summary>
        internal static byte[] PustaIkona()
        {
            // Writes a complete one-image .ico file into memory: a directory, one entry, a bitmap
            // header, the colour pixels and the mask.
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            // ICONDIR
            bw.Write((short)0); bw.Write((short)1); bw.Write((short)1);
            // ICONDIRENTRY
            bw.Write((byte)16); bw.Write((byte)16); bw.Write((byte)0); bw.Write((byte)0);
            bw.Write((short)1); bw.Write((short)32);
            // Image data size and offset: 40 header bytes + 16*16*4 = 1024 colour bytes + 64 mask
            // bytes = 1128. The data starts at byte 22, right after the 6-byte directory and the
            // single 16-byte entry.
            bw.Write(40 + 16 * 16 * 4 + 16 * 4); bw.Write(22);
            // BITMAPINFOHEADER (wysokość podwójna: obraz + maska)
            bw.Write(40); bw.Write(16); bw.Write(32); bw.Write((short)1); bw.Write((short)32);
            // After the compression field comes the 1024-byte colour size; the remaining zero
            // fields leave resolution and palette counts unset.
            bw.Write(0); bw.Write(16 * 16 * 4); bw.Write(0); bw.Write(0); bw.Write(0); bw.Write(0);
            bw.Write(new byte[16 * 16 * 4]);
            // The mask has 16 rows of 4 bytes. Each row holds 16 one-bit pixels (2 bytes), padded
            // to a 4-byte boundary.
            bw.Write(new byte[16 * 4]);
            // Flush pushes the writer's buffered bytes into the stream before ToArray copies them
            // out.
            bw.Flush();
            return ms.ToArray();
        }
    }
}
