// Zastępnik biblioteki kodów kreskowych BarcodeLib (brak jej w rejestrze pakietów), z tymi składowymi, których
// używa moduł etykiet (metki: Etykietka, print). Kodowanie i rysowanie kodu przekazuje pakietowi ZXing.Net.
// Dla EAN-13 sprawdza najpierw prefiks GS1 (kod kraju) i rzuca wyjątek z komunikatem, który obsługuje print.cs.
using System;
using System.Drawing;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;

namespace BarcodeLib
{
    public enum TYPE { EAN13, CODE128 }

    /// <summary>Położenie kodu na obrazie; ZXing.Net zawsze środkuje kod.</summary>
    public enum AlignmentPositions { CENTER }

    public class Barcode
    {
        /// <summary>Przydzielone prefiksy GS1 (trzy pierwsze cyfry EAN-13), zakresy od-do.</summary>
        static readonly int[] Prefiksy = {
            0, 139, 200, 380, 383, 383, 385, 385, 387, 387, 389, 390, 400, 440, 450, 471, 474, 499, 500, 509, 520, 521,
            528, 531, 535, 535, 539, 549, 560, 560, 569, 579, 590, 590, 594, 594, 599, 601, 603, 604, 608, 609, 611, 611,
            613, 613, 615, 616, 618, 631, 640, 649, 680, 681, 690, 709, 729, 746, 750, 750, 754, 755, 759, 771, 773, 773,
            775, 775, 777, 780, 784, 784, 786, 786, 789, 790, 800, 850, 858, 860, 865, 865, 867, 880, 883, 885, 888, 888,
            890, 890, 893, 893, 896, 896, 899, 919, 930, 951, 955, 955, 958, 958, 960, 969, 977, 984, 990, 999 };

        public bool IncludeLabel { get; set; }
        public Font LabelFont { get; set; }
        public AlignmentPositions Alignment { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public RotateFlipType RotateFlipType { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }

        public Image Encode(TYPE type, string data)
        {
            if (type == TYPE.EAN13 && data.Length >= 3 && !KodKraju(data))
                throw new Exception("EEAN13-3: Country assigning manufacturer code not found.");
            BarcodeWriter writer = new BarcodeWriter
            {
                Format = type == TYPE.EAN13 ? BarcodeFormat.EAN_13 : BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Width = Width, Height = Height, PureBarcode = !IncludeLabel },
                Renderer = new BitmapRenderer { Background = BackColor, Foreground = ForeColor, TextFont = LabelFont }
            };
            Bitmap obraz = writer.Write(data);
            obraz.RotateFlip(RotateFlipType);
            return obraz;
        }

        static bool KodKraju(string data)
        {
            int prefiks;
            if (!int.TryParse(data.Substring(0, 3), out prefiks))
                return true; // cyfry sprawdza ZXing
            for (int i = 0; i < Prefiksy.Length; i += 2)
                if (prefiks >= Prefiksy[i] && prefiks <= Prefiksy[i + 1])
                    return true;
            return false;
        }
    }
}
