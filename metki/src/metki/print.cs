/*
 * Prints price labels on A4 sheets, one label per copy of each row in the form's towaryDoDruku
 * table. Renderuj handles each print-page event. It lays out a grid in millimetres and draws, for
 * each label, an optional barcode, price, name, PLU and a shared slot for VAT, price per unit or
 * purchase price, as the form's check boxes select. Static fields keep the label size and the
 * resume point between page events, so a row whose copies overflow one page continues on the next.
 * Zmierz and Napis measure and draw text in device pixels, while FindFont scales a font to fit a
 * box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Drawing.Printing;
using BarcodeLib;
using System.Drawing.Drawing2D;
namespace metki
{
    public class print
    {
        /// <summary>
        /// Label width and height in millimetres. They are static, so every instance and page
        /// render shares them.
        /// </summary>
        public static float szer_metki, wys_metki;
        /// <summary>
        /// lastINDEX is the row to resume from, and ileJuzWydrukowano counts the copies of that row
        /// already printed on earlier pages. Both return to 0 when the job ends.
        /// </summary>
        public static int page_num, page_max, per_page, lastINDEX, ileJuzWydrukowano;
        private Form1 f;
        public print(Form1 f)
        {
            this.f = f;
        }

        /// <summary>
        /// Measures the text at the preferred font and scales the size by the smaller of the height
        /// and width ratios, so the text fits both ways. Example: a 40×10 mm box and text measuring
        /// 80×5 mm give ratios 0.5 and 2, so a 12 pt font becomes 6 pt. The new font keeps only the
        /// family and size, so it is regular style.
        /// </summary>
        private Font FindFont(Graphics g, string longString, SizeF Room, Font PreferedFont)
        {
            SizeF RealSize = Zmierz(g, longString, PreferedFont);
            float HeightScaleRatio = Room.Height / RealSize.Height;
            float WidthScaleRatio = Room.Width / RealSize.Width;
            float ScaleRatio;
            if (HeightScaleRatio < WidthScaleRatio)
                ScaleRatio = HeightScaleRatio;
            else
                ScaleRatio = WidthScaleRatio;
            float ScaleFontSize = PreferedFont.Size * ScaleRatio;
            return new Font(PreferedFont.FontFamily, ScaleFontSize);
        }

        /// <summary>
        /// Tekst mierzony i pisany w pikselach urządzenia, a wymiary w milimetrach strony: libgdiplus (Mono) pomija
        /// jednostkę strony przy tekście. Czcionka w punktach ma ten sam rozmiar w obu jednostkach.
        /// </summary>
        private static SizeF Zmierz(Graphics g, string tekst, Font font)
        {
            g.PageUnit = GraphicsUnit.Pixel;
            SizeF px = g.MeasureString(tekst, font);
            g.PageUnit = GraphicsUnit.Millimeter;
            // Pixels to millimetres as px × 25.4 / dpi; for example, 300 px at 300 dpi is 25.4 mm.
            // The unit goes back to millimetres because callers draw lines and images in
            // millimetres.
            return new SizeF(px.Width * 25.4f / g.DpiX, px.Height * 25.4f / g.DpiY);
        }

        private static void Napis(Graphics g, string tekst, Font font, Brush pedzel, RectangleF mm, StringFormat format)
        {
            // Converts the millimetre box to pixels with the inverse formula; for example, 10 mm
            // at 300 dpi is about 118.1 px.
            g.PageUnit = GraphicsUnit.Pixel;
            g.DrawString(tekst, font, pedzel, new RectangleF(mm.X * g.DpiX / 25.4f, mm.Y * g.DpiY / 25.4f, mm.Width * g.DpiX / 25.4f, mm.Height * g.DpiY / 25.4f), format);
            g.PageUnit = GraphicsUnit.Millimeter;
        }

        /// <summary>
        /// Each call fills at most one page. It starts at row lastINDEX and skips the copies of
        /// that row already printed. It sets HasMorePages and the static resume fields so the next
        /// call continues where this one stopped.
        /// </summary>
        public void Renderuj(object sender, PrintPageEventArgs e)
        {
            StringFormat format = new StringFormat();
            format.FormatFlags = StringFormatFlags.NoWrap;
            format.Alignment = StringAlignment.Center;
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            float curx = 0; float cury = 0;
            // Columns across 210 mm, allowing a 2.4 mm gap per label. With szer_metki 38: 210 /
            // 40.4 = 5.19, so 5 columns. Rows per page come from per_page.
            int xx = (int)(210 / (szer_metki + 2.4f));
            int yy = per_page / xx;
            // Hard margins are in hundredths of an inch, so × 0.254 gives mm. With 5 columns of 38
            // mm and no hard margin: (210 − 190 − 4 × 2.4) / 2 = 5.2 mm left margin.
            float marginaly = (297 - (yy * wys_metki) - e.PageSettings.HardMarginY * 0.254f / 2) / 2;
            float marginalx = (210 - (xx * szer_metki) - e.PageSettings.HardMarginX * 0.254f / 2 - (xx - 1) * 2.4f) / 2;
            curx = marginalx; cury = marginaly;
            // For the Avery layout, columns start at a fixed 4.029 mm, and the top start moves
            // down 0.1 mm.
            if (f.rbAvery.Checked)
            {
                curx = 2.159f;
                curx += 1.87f;
                marginalx = curx; marginaly = cury = marginaly + 0.1f;
            }
            if (f.towaryDoDruku != null)
            {
                for (int i = lastINDEX; i < f.towaryDoDruku.Rows.Count; i++)
                {
                    int ile = 1;
                    // A missing or non-integer "ile" leaves 1 copy. Copies already printed on
                    // earlier pages are subtracted.
                    try { ile = (int)f.towaryDoDruku.Rows[i]["ile"]; }catch { }
                    ile -= ileJuzWydrukowano;
                    for (int j = 0; j < ile; j++)
                    {
                        // lastINDEX advances together with i, so this row is row i.
                        DataRow r = f.towaryDoDruku.Rows[lastINDEX];
                        // Regions as fractions of the label: the price takes the top 40%, the name
                        // sits at 45%, PLU and the shared slot at 33%, and the barcode fills the
                        // lower area, inset 10% on each side.
                        RectangleF rect = new RectangleF(curx, cury + wys_metki * 0, szer_metki, wys_metki * 0.4f);
                        RectangleF rectnazw = new RectangleF(curx + szer_metki * 0, cury + wys_metki * 0.45f, szer_metki * 1.0f, wys_metki * 0.25f);
                        RectangleF rectean = new RectangleF(curx + szer_metki * 0.1f, cury + wys_metki * 0.6f, szer_metki * 0.8f, wys_metki * 0.35f);
                        RectangleF rectplu = new RectangleF(curx + szer_metki * 0.0f, cury + wys_metki * 0.33f, szer_metki * 0.4f, wys_metki * 0.11f);
                        RectangleF rectvat = new RectangleF(curx + szer_metki * 0.35f, cury + wys_metki * 0.33f, szer_metki * 0.8f, wys_metki * 0.11f);
                        // Any barcode error is swallowed and the label prints without a barcode.
                        // The one EAN country-code error shows a message and breaks out of this
                        // row's copies.
                        try
                        {
                            if (f.cbKodKreskowy.Checked)
                            {
                                // The bitmap is sized to the label at printer resolution, using
                                // the X resolution for both sides. Column 1 holds the code.
                                Etykietka et = new Etykietka((int)(szer_metki / 25.4 * e.PageSettings.PrinterResolution.X), (int)(wys_metki / 25.4 * e.PageSettings.PrinterResolution.X), r[1].ToString(),f.cbEanPlu.Checked);
                                e.Graphics.DrawImage(et.Obraz(), rectean);
                            }
                        }
                        catch (Exception _e) { if (_e.Message.Equals("EEAN13-3: Country assigning manufacturer code not found.")) { MessageBox.Show("Kod kraju zawarty w kodzie EAN jest niepoprawny.", "Błąd"); break; } }
                        // Limits used as point sizes. A 21 mm label gives a 5.25 mm name box, so
                        // name fonts are held between 5.25 and 9.55.
                        float rectnazwmin = rectnazw.Size.Height / 1.0f, rectnazwmax = rectnazw.Size.Height / 0.55f;
                        if (f.cbCena.Checked)
                        {
                            // Column 2 is the price, printed with two decimals.
                            Font font1 = FindFont(e.Graphics, Convert.ToDouble(r[2].ToString()).ToString("F2") + "zł", rect.Size, new Font("Arial", 12, FontStyle.Bold));
                            if (r[0].ToString().Length != 0)
                            {
                                Font fontnazwa = FindFont(e.Graphics, r[0].ToString(), rectnazw.Size, new Font("Arial", 12, FontStyle.Bold));
                                if (fontnazwa.Size < rectnazwmin)
                                    fontnazwa = new Font(fontnazwa.FontFamily, rectnazwmin, fontnazwa.Style);
                                else if (fontnazwa.Size > rectnazwmax)
                                    fontnazwa = new Font(fontnazwa.FontFamily, rectnazwmax, fontnazwa.Style);
                                Napis(e.Graphics, r[0].ToString(), fontnazwa, new SolidBrush(Color.Black), rectnazw, format);
                            }
                            Napis(e.Graphics, Convert.ToDouble(r[2].ToString()).ToString("F2") + "zł", font1, new SolidBrush(Color.Black), rect, format);
                        }
                        else if (r[0].ToString().Length != 0)
                        {
                            Font fontnazwa = FindFont(e.Graphics, r[0].ToString(), rectnazw.Size, new Font("Arial", 12, FontStyle.Bold));
                            if (fontnazwa.Size < rectnazwmin)
                                fontnazwa = new Font(fontnazwa.FontFamily, rectnazwmin, fontnazwa.Style);
                            else if (fontnazwa.Size > rectnazwmax)
                                fontnazwa = new Font(fontnazwa.FontFamily, rectnazwmax, fontnazwa.Style);
                            Napis(e.Graphics, r[0].ToString(), fontnazwa, new SolidBrush(Color.Black), rectnazw, format);
                        }
                        if (f.cbPLU.Checked)
                        {
                            // Column 3 is the PLU, printed without decimals. It is drawn only when
                            // the name is non-empty and is clamped to the name limits.
                            Font fontplu = FindFont(e.Graphics, "PLU: " + Convert.ToDouble(r[3].ToString()).ToString("F0"), rectplu.Size, new Font("Arial", 12, FontStyle.Bold));
                            if (r[0].ToString().Length != 0)
                            {
                                Font fontnazwa = FindFont(e.Graphics, r[0].ToString(), rectnazw.Size, new Font("Arial", 12, FontStyle.Bold));
                                if (fontplu.Size < rectnazwmin)
                                    fontplu = new Font(fontplu.FontFamily, rectnazwmin, fontplu.Style);
                                else if (fontplu.Size > rectnazwmax)
                                    fontplu = new Font(fontplu.FontFamily, rectnazwmax, fontplu.Style);
                                Napis(e.Graphics, "PLU: " + Convert.ToDouble(r[3].ToString()).ToString("F0"), fontplu, new SolidBrush(Color.Black), rectplu, format);

                            }
                        }
                        // VAT, price per unit and purchase price all draw into rectvat with one
                        // font. That font is taken from the last of them checked, in that order.
                        if (f.cbVat.Checked || f.cbCenaKg.Checked || f.cbCenaZak.Checked)
                        {
                            Font fontvat = FindFont(e.Graphics, "VAT: " + Convert.ToDouble(r[4].ToString()).ToString("F0"), rectvat.Size, new Font("Arial", 12, FontStyle.Bold));

                            decimal cenakg = 0;
                            decimal cenazak = 0;
                            if (f.cbCenaKg.Checked)
                            {
                                decimal ilosc_jedn = 1;
                                try
                                {
                                    ilosc_jedn = Convert.ToDecimal(r["ilosc_jedn"]);
                                }
                                catch { }
                                // An unreadable or zero unit quantity becomes 1, which avoids
                                // dividing by zero. Example: 5.99 / 0.5 gives 11.98.
                                if (ilosc_jedn == 0)
                                    ilosc_jedn = 1;
                                cenakg = Math.Round(Convert.ToDecimal(r["cena"]) / ilosc_jedn,2, MidpointRounding.AwayFromZero);
                                fontvat = FindFont(e.Graphics, cenakg.ToString("F2") + " zł l/kg", rectvat.Size, new Font("Arial", 12, FontStyle.Bold));
                            }
                            if (f.cbCenaZak.Checked)
                            {
                                try
                                {
                                    // The purchase price is × 100 and rounded away from zero; for
                                    // example, 3.455 becomes 346. If it is unreadable, the value
                                    // stays 0.
                                    cenazak = Math.Round(Convert.ToDecimal(r["cena_zak"]) * 100, 0, MidpointRounding.AwayFromZero);
                                }
                                catch { }
                                fontvat = FindFont(e.Graphics, cenazak.ToString("F0"), rectvat.Size, new Font("Arial", 12, FontStyle.Bold));
                            }
                            
                            if (r[0].ToString().Length != 0)
                            {
                                Font fontnazwa = FindFont(e.Graphics, r[0].ToString(), rectnazw.Size, new Font("Arial", 12, FontStyle.Bold));
                                if (fontvat.Size < rectnazwmin)
                                    fontvat = new Font(fontvat.FontFamily, rectnazwmin, fontvat.Style);
                                else if (fontvat.Size > rectnazwmax)
                                    fontvat = new Font(fontvat.FontFamily, rectnazwmax, fontvat.Style);

                                if (f.cbVat.Checked)
                                {
                                    Napis(e.Graphics, "VAT: " + Convert.ToDouble(r[4].ToString()).ToString("F0") + '%', fontvat, new SolidBrush(Color.Black), rectvat, format);
                                }
                                if (f.cbCenaKg.Checked)
                                {
                                    Napis(e.Graphics, cenakg.ToString("F2") + " zł l/kg", fontvat, new SolidBrush(Color.Black), rectvat, format);
                                }
                                if (f.cbCenaZak.Checked)
                                {
                                    Napis(e.Graphics, cenazak.ToString("F0"), fontvat, new SolidBrush(Color.Black), rectvat, format);
                                }
                            }
                        }
                        // Corner marks: two 0.1 mm strokes per corner, each one tenth of the label
                        // width long, the vertical strokes included.
                        if (f.rbZwykly.Checked)
                        {
                            Pen pen = new Pen(Color.Black, 0.1f);
                            e.Graphics.DrawLine(pen, curx, cury, curx + szer_metki / 10, cury);
                            e.Graphics.DrawLine(pen, curx, cury, curx, cury + szer_metki / 10);

                            e.Graphics.DrawLine(pen, curx + szer_metki - szer_metki / 10, cury, curx + szer_metki, cury);
                            e.Graphics.DrawLine(pen, curx + szer_metki, cury, curx + szer_metki, cury + szer_metki / 10);

                            e.Graphics.DrawLine(pen, curx + szer_metki / 10, cury + wys_metki, curx, cury + wys_metki);
                            e.Graphics.DrawLine(pen, curx, cury + wys_metki, curx, cury + wys_metki - szer_metki / 10);

                            e.Graphics.DrawLine(pen, curx + szer_metki - szer_metki / 10, cury + wys_metki, curx + szer_metki, cury + wys_metki);
                            e.Graphics.DrawLine(pen, curx + szer_metki, cury + wys_metki, curx + szer_metki, cury + wys_metki - szer_metki / 10);

                        }
                        // Horizontal gap: 0.11 mm for Avery, 2.4 mm otherwise.
                        if (f.rbAvery.Checked)
                        {
                            curx += szer_metki + 0.11f;
                        }
                        else curx += szer_metki + 2.4f;
                        // If another label fits in the row, stay on it. If another row fits above
                        // 287 mm minus the truncated top margin, wrap to the next row. Otherwise
                        // the page is full.
                        if (curx + szer_metki <= 210 - (int)marginalx)
                        {
                            e.HasMorePages = false;
                        }
                        else if (cury + wys_metki < 287-(int)marginaly)
                        {
                            cury += wys_metki;
                            curx = marginalx;
                            e.HasMorePages = false;
                        }
                        else
                        {
                            // The page filled before the row's copies ran out. Example: ile 10,
                            // full at j 3, so 4 copies are recorded and the next page prints the
                            // other 6.
                            if (ile > 1 && j < ile - 1)
                            {
                                page_num++; 
                                ileJuzWydrukowano += j + 1;
                                e.HasMorePages = true;
                                return;
                            }
                            // The row's last copy filled the page. More pages follow only if rows
                            // remain; otherwise the resume index resets for the next job.
                            ileJuzWydrukowano = 0;
                            lastINDEX++;    page_num++;
                            e.HasMorePages = lastINDEX <= f.towaryDoDruku.Rows.Count - 1;
                            if (!e.HasMorePages)
                                lastINDEX = 0;
                            return;
                        }
                    }
                    // The row finished without filling the page.
                    lastINDEX++;
                    ileJuzWydrukowano = 0;
                }
                // Every row has printed, so the resume point resets for the next print job.
                e.HasMorePages = false;
                lastINDEX = 0;
            }
        }

    }
}
