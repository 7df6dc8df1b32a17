/*
 * Renders a barcode for the given code into a bitmap of the caller's chosen size. All the work
 * happens in the constructor, and Obraz only hands back the finished image.
 */
using System;
using BarcodeLib;
using System.Drawing;
using TYPE = BarcodeLib.TYPE;

namespace metki {
    class Etykietka {
        Barcode KodKreskowy;
        String kod;
        int wysokosc;
        int szerokosc;
        Bitmap Barcode;
        Font czcionka_label;
        public Etykietka(int Szerokosc, int Wysokosc, string kod, bool PLUjakoEan) {
            this.wysokosc = Wysokosc;
            this.szerokosc = Szerokosc;
            this.kod = kod;
            czcionka_label = new Font("Arial", 64);
            // The encoder draws a labelled black-on-white barcode at 1000x300, whatever size the
            // bitmap has.
            KodKreskowy = new Barcode {
                IncludeLabel = true,
                LabelFont = czcionka_label,
                Alignment = AlignmentPositions.CENTER,
                Width = 1000,
                Height = 300,
                RotateFlipType = RotateFlipType.RotateNoneFlipNone,
                BackColor = Color.White,
                ForeColor = Color.Black
            };
            Barcode = new Bitmap(this.szerokosc, this.wysokosc);
            Rectangle rect = new Rectangle(0, 0, this.szerokosc, this.wysokosc);
            Graphics.FromImage(Barcode).FillRectangle(new SolidBrush(Color.White), rect);
            // A true flag selects CODE128 and false selects EAN13. The encoded image is stretched
            // over the whole bitmap, so 500x150 halves both axes.
            Graphics.FromImage(Barcode).DrawImage(KodKreskowy.Encode(PLUjakoEan ? TYPE.CODE128 : TYPE.EAN13, kod), 0, 0, this.szerokosc, this.wysokosc);
        }
        /// <summary>
        /// Returns the same Bitmap instance on every call, so anything the caller draws on it shows
        /// up in later calls.
        /// </summary>
        public Bitmap Obraz() {
            return Barcode;
        }
    }
}
