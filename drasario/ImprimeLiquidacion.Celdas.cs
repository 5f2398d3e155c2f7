/*
 * Builds iTextSharp table cells and formats text for a PDF. Most methods are stateless static
 * factories: each wraps the text in a Helvetica chunk of a set size, weight and colour, applies
 * row and column spans, sets 0.25-point borders on chosen sides, sets an alignment and returns a
 * new PdfPCell for the caller to place in a table. Every cell helper shows the exact text "0" as a
 * blank cell, but " 0" or "0.00" are shown as written. The string helpers turn a month number into
 * its Spanish name and format numbers with "." for thousands and "," for decimals. IsNumeric is
 * the shared test behind right-alignment and the number formatters.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.html.simpleparser;
using System;
using System.Linq;
using System.Data.OracleClient;
using System.Xml.Serialization;
using System.Net.Mail;
using System.Xml.Schema;
using System.Drawing.Imaging;
using System.Globalization;
using System.Web;
using NumerosaLetras;

namespace drasario
{
    public partial class ImprimeLiquidacion
    {
        /// <summary>
        /// Bold 9-point black cell with only a left and a bottom hairline. BorderWidth is zeroed
        /// first, so the top and right sides stay off even though they are also set to zero below.
        /// </summary>
        public static PdfPCell cell_titulo_no_derecha_SINTOP(string texto, int col, int row)
        {
            // Only the exact string "0" is blanked; a null text passes through to the Chunk
            // unchanged.
            if (texto == "0") { texto = ""; }

            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 9f, Font.BOLD, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;
            cell.BorderWidth = 0f;
            cell.BorderWidthTop = 0f;
            cell.BorderWidthLeft = .25f;
            cell.BorderWidthRight = 0f;
            cell.BorderWidthBottom = .25f;

            cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right   

            cell.VerticalAlignment = 1;

            return cell;
        }


        /// <summary>
        /// Regular 8-point cell with hairlines on the top and bottom only, left-aligned. It suits
        /// rows stacked between other bordered cells.
        /// </summary>
        public static PdfPCell cell_solo_bordes(string texto, int col, int row)
        {
            if (texto == "0") { texto = ""; }

            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 8f, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;
            cell.BorderWidthTop = .25f;
            cell.BorderWidthRight = 0f;
            cell.BorderWidthBottom = .25f;
            cell.BorderWidthLeft = .0f;

            cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right   

            cell.VerticalAlignment = 3;

            return cell;
        }


        /// <summary>
        /// Bold 11-point red text with no borders and no span settings, so it fills a single cell.
        /// </summary>
        public static PdfPCell cellred_bold(string texto)
        {
            if (texto == "0") { texto = ""; }


            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 11f, Font.BOLD, iTextSharp.text.BaseColor.Red))));

            cell.BorderWidth = 0f;

            return cell;
        }



        /// <summary>
        /// Same as cell_solo_bordes but without the top line, so a run of these cells shows only
        /// the line under each row.
        /// </summary>
        public static PdfPCell cell_solo_bordes_SINTOP(string texto, int col, int row)
        {
            if (texto == "0") { texto = ""; }

            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 8f, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;
            cell.BorderWidthTop = 0f;
            cell.BorderWidthRight = 0f;
            cell.BorderWidthBottom = .25f;
            cell.BorderWidthLeft = .0f;

            cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right   

            cell.VerticalAlignment = 3;

            return cell;
        }


     
     

        /// <summary>
        /// Bold 8-point title cell whose four borders are switched by flags. A flag draws its
        /// 0.25-point side only when it equals 1; 0, 2 or any other value leaves that side off.
        /// </summary>
        public static PdfPCell cell_config_titulo(string texto, int col, int row, int iz, int der, int tope, int bot)
        {

            // Trim runs before the "0" test, so " 0 " also comes out blank here; a null text
            // throws NullReferenceException at this call.
            texto = texto.Trim();
            if (texto == "0") { texto = ""; }

            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 8f, Font.BOLD, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;


            // Borders default to 0 and are raised only for flags equal to 1; for example iz=1,
            // der=0, tope=1, bot=0 gives left and top lines only.
            float f_tope = 0f;
            float f_der = 0f;
            float f_bot = 0f;
            float f_iz = 0f;

            if (tope == 1) { f_tope = .25f; }
            if (der == 1) { f_der = .25f; }
            if (iz == 1) { f_iz = .25f; }
            if (bot == 1) { f_bot = .25f; }

            cell.BorderWidthTop = f_tope;
            cell.BorderWidthRight = f_der;
            cell.BorderWidthBottom = f_bot;
            cell.BorderWidthLeft = f_iz;

            // NoWrap keeps the title on one line instead of breaking it across lines inside the
            // cell.
            cell.NoWrap = true;


            cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right   

            cell.VerticalAlignment = 3;

            return cell;
        }

        /// <summary>
        /// Centred bold title cell whose font size comes from tamano, with the same flag-driven
        /// borders as cell_config_titulo. Unlike that method, it does not trim the text and lets it
        /// wrap.
        /// </summary>
        public static PdfPCell cell_titulo(int tamano, string texto, int col, int row, int iz, int der, int tope, int bot)
        {

            if (texto == "0") { texto = ""; }

            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, tamano, Font.BOLD, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;


            float f_tope = 0f;
            float f_der = 0f;
            float f_bot = 0f;
            float f_iz = 0f;

            if (tope == 1) { f_tope = .25f; }
            if (der == 1) { f_der = .25f; }
            if (iz == 1) { f_iz = .25f; }
            if (bot == 1) { f_bot = .25f; }

            cell.BorderWidthTop = f_tope;
            cell.BorderWidthRight = f_der;
            cell.BorderWidthBottom = f_bot;
            cell.BorderWidthLeft = f_iz;

            cell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right   

            cell.VerticalAlignment = 3;

            return cell;
        }

        /// <summary>
        /// Same as cell_titulo but with NoWrap set, so a long centred title stays on one line.
        /// </summary>
        public static PdfPCell cell_titulo_especial(int tamano, string texto, int col, int row, int iz, int der, int tope, int bot)
        {

            if (texto == "0") { texto = ""; }

            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, tamano, Font.BOLD, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;
            cell.NoWrap = true;


            float f_tope = 0f;
            float f_der = 0f;
            float f_bot = 0f;
            float f_iz = 0f;

            if (tope == 1) { f_tope = .25f; }
            if (der == 1) { f_der = .25f; }
            if (iz == 1) { f_iz = .25f; }
            if (bot == 1) { f_bot = .25f; }

            cell.BorderWidthTop = f_tope;
            cell.BorderWidthRight = f_der;
            cell.BorderWidthBottom = f_bot;
            cell.BorderWidthLeft = f_iz;

            cell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right   

            cell.VerticalAlignment = 3;

            return cell;
        }


        /// <summary>
        /// Bold 9-point, left-aligned title with flag-driven borders; the text is not trimmed.
        /// </summary>
        public static PdfPCell cell_config_titulo2(string texto, int col, int row, int iz, int der, int tope, int bot)
        {

            if (texto == "0") { texto = ""; }

            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 9f, Font.BOLD, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;


            float f_tope = 0f;
            float f_der = 0f;
            float f_bot = 0f;
            float f_iz = 0f;

            if (tope == 1) { f_tope = .25f; }
            if (der == 1) { f_der = .25f; }
            if (iz == 1) { f_iz = .25f; }
            if (bot == 1) { f_bot = .25f; }

            cell.BorderWidthTop = f_tope;
            cell.BorderWidthRight = f_der;
            cell.BorderWidthBottom = f_bot;
            cell.BorderWidthLeft = f_iz;




            cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right   

            cell.VerticalAlignment = 3;

            return cell;
        }



        /// <summary>
        /// Same as cell_config_titulo2 but right-aligned, which lines a bold label up with
        /// right-aligned figures beneath it.
        /// </summary>
        public static PdfPCell cell_config_titulo2_2(string texto, int col, int row, int iz, int der, int tope, int bot)
        {

            if (texto == "0") { texto = ""; }

            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 9f, Font.BOLD, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;


            float f_tope = 0f;
            float f_der = 0f;
            float f_bot = 0f;
            float f_iz = 0f;

            if (tope == 1) { f_tope = .25f; }
            if (der == 1) { f_der = .25f; }
            if (iz == 1) { f_iz = .25f; }
            if (bot == 1) { f_bot = .25f; }

            cell.BorderWidthTop = f_tope;
            cell.BorderWidthRight = f_der;
            cell.BorderWidthBottom = f_bot;
            cell.BorderWidthLeft = f_iz;




            cell.HorizontalAlignment = 2; //0=Left, 1=Centre, 2=Right   

            cell.VerticalAlignment = 3;

            return cell;
        }



        /// <summary>
        /// Bold 10-point, left-aligned variant of the flag-bordered title cell.
        /// </summary>
        public static PdfPCell cell_config_titulo3(string texto, int col, int row, int iz, int der, int tope, int bot)
        {

            if (texto == "0") { texto = ""; }

            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 10f, Font.BOLD, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;


            float f_tope = 0f;
            float f_der = 0f;
            float f_bot = 0f;
            float f_iz = 0f;

            if (tope == 1) { f_tope = .25f; }
            if (der == 1) { f_der = .25f; }
            if (iz == 1) { f_iz = .25f; }
            if (bot == 1) { f_bot = .25f; }

            cell.BorderWidthTop = f_tope;
            cell.BorderWidthRight = f_der;
            cell.BorderWidthBottom = f_bot;
            cell.BorderWidthLeft = f_iz;




            cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right   

            cell.VerticalAlignment = 3;

            return cell;
        }


        /// <summary>
        /// Bold 7-point, left-aligned variant of the flag-bordered title cell, for small captions.
        /// </summary>
        public static PdfPCell cell_config_titulo3_1(string texto, int col, int row, int iz, int der, int tope, int bot)
        {

            if (texto == "0") { texto = ""; }

            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 7f, Font.BOLD, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;


            float f_tope = 0f;
            float f_der = 0f;
            float f_bot = 0f;
            float f_iz = 0f;

            if (tope == 1) { f_tope = .25f; }
            if (der == 1) { f_der = .25f; }
            if (iz == 1) { f_iz = .25f; }
            if (bot == 1) { f_bot = .25f; }

            cell.BorderWidthTop = f_tope;
            cell.BorderWidthRight = f_der;
            cell.BorderWidthBottom = f_bot;
            cell.BorderWidthLeft = f_iz;




            cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right   

            cell.VerticalAlignment = 3;

            return cell;
        }

        /// <summary>
        /// Regular (not bold) centred text at a caller-chosen size, with flag-driven borders.
        /// </summary>
        public static PdfPCell cell_config_ultra(int tamano, string texto, int col, int row, int iz, int der, int tope, int bot)
        {

            if (texto == "0") { texto = ""; }

            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, tamano, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;


            float f_tope = 0f;
            float f_der = 0f;
            float f_bot = 0f;
            float f_iz = 0f;

            if (tope == 1) { f_tope = .25f; }
            if (der == 1) { f_der = .25f; }
            if (iz == 1) { f_iz = .25f; }
            if (bot == 1) { f_bot = .25f; }

            cell.BorderWidthTop = f_tope;
            cell.BorderWidthRight = f_der;
            cell.BorderWidthBottom = f_bot;
            cell.BorderWidthLeft = f_iz;


            cell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right   

            cell.VerticalAlignment = 3;

            return cell;
        }


        /// <summary>
        /// Regular 8-point cell with flag-driven borders, which picks its alignment from the
        /// content: figures go right and words go left.
        /// </summary>
        public static PdfPCell cell_config(string texto, int col, int row, int iz, int der, int tope, int bot)
        {
            // Trimming before the "0" test means padded zeros also come out blank; a null text
            // throws NullReferenceException here.
            texto = texto.Trim();
            if (texto == "0") { texto = ""; }

            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 8f, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;


            float f_tope = 0f;
            float f_der = 0f;
            float f_bot = 0f;
            float f_iz = 0f;

            if (tope == 1) { f_tope = .25f; }
            if (der == 1) { f_der = .25f; }
            if (iz == 1) { f_iz = .25f; }
            if (bot == 1) { f_bot = .25f; }

            cell.BorderWidthTop = f_tope;
            cell.BorderWidthRight = f_der;
            cell.BorderWidthBottom = f_bot;
            cell.BorderWidthLeft = f_iz;

            // Dots and commas are removed only for the numeric test; the cell still shows the
            // original text. For example "1.234,56" is tested as "123456", which passes, so the
            // cell is right-aligned.
            string texto02 = texto;
            texto02 = texto02.Replace(".", "").Replace(",", "");

            // IsNumeric uses NumberStyles.Any, so "-5" or "(5)" also count as numeric and go
            // right; an empty string fails and goes left.
            if (IsNumeric(texto02))
            {
                cell.HorizontalAlignment = 2; //0=Left, 1=Centre, 2=Right
            }
            else
            {
                cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right
            }


            cell.VerticalAlignment = 3;

            return cell;
        }



        /// <summary>
        /// Regular 8-point cell with flag-driven borders that is right-aligned whatever the text,
        /// unlike cell_config, which chooses by content.
        /// </summary>
        public static PdfPCell cell_config3(string texto, int col, int row, int iz, int der, int tope, int bot)
        {

            if (texto == "0") { texto = ""; }

            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 8f, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;


            float f_tope = 0f;
            float f_der = 0f;
            float f_bot = 0f;
            float f_iz = 0f;

            if (tope == 1) { f_tope = .25f; }
            if (der == 1) { f_der = .25f; }
            if (iz == 1) { f_iz = .25f; }
            if (bot == 1) { f_bot = .25f; }

            cell.BorderWidthTop = f_tope;
            cell.BorderWidthRight = f_der;
            cell.BorderWidthBottom = f_bot;
            cell.BorderWidthLeft = f_iz;

            cell.HorizontalAlignment = 2; //0=Left, 1=Centre, 2=Right

            cell.VerticalAlignment = 3;

            return cell;
        }


        /// <summary>
        /// Regular 9-point, left-aligned cell with flag-driven borders; the text is not trimmed.
        /// </summary>
        public static PdfPCell cell_config2(string texto, int col, int row, int iz, int der, int tope, int bot)
        {

            if (texto == "0") { texto = ""; }

            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 9f, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;


            float f_tope = 0f;
            float f_der = 0f;
            float f_bot = 0f;
            float f_iz = 0f;

            if (tope == 1) { f_tope = .25f; }
            if (der == 1) { f_der = .25f; }
            if (iz == 1) { f_iz = .25f; }
            if (bot == 1) { f_bot = .25f; }

            cell.BorderWidthTop = f_tope;
            cell.BorderWidthRight = f_der;
            cell.BorderWidthBottom = f_bot;
            cell.BorderWidthLeft = f_iz;


            cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right   

            cell.VerticalAlignment = 3;

            return cell;
        }


        /// <summary>
        /// Regular 8-point cell with top, right and bottom lines and no left line, so it joins the
        /// bordered cell to its left without a double line.
        /// </summary>
        public static PdfPCell cell_izquierda_no(string texto, int col, int row)
        {
            if (texto == "0") { texto = ""; }


            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 8f, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;
            cell.BorderWidthTop = .25f;
            cell.BorderWidthRight = .25f;
            cell.BorderWidthBottom = .25f;
            cell.BorderWidthLeft = 0;

            cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right   

            cell.VerticalAlignment = 3;

            return cell;



        }


        /// <summary>
        /// Like cell_izquierda_no but also without the bottom line, leaving only top and right.
        /// </summary>
        public static PdfPCell cell_izquierda_no2(string texto, int col, int row)
        {
            if (texto == "0") { texto = ""; }


            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 8f, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;
            cell.BorderWidthTop = .25f;
            cell.BorderWidthRight = .25f;
            cell.BorderWidthBottom = 0f;
            cell.BorderWidthLeft = 0;

            cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right   

            cell.VerticalAlignment = 3;

            return cell;



        }



        /// <summary>
        /// Regular 8-point cell with only top and left lines, the mirror of cell_izquierda_no2.
        /// </summary>
        public static PdfPCell cell_derecha_no(string texto, int col, int row)
        {
            if (texto == "0") { texto = ""; }


            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 8f, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;
            cell.BorderWidthTop = .25f;
            cell.BorderWidthRight = 0f;
            cell.BorderWidthBottom = 0f;
            cell.BorderWidthLeft = .25f;

            cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right   

            cell.VerticalAlignment = 3;

            return cell;
        }

        /// <summary>
        /// Regular 8-point cell with only a top line.
        /// </summary>
        public static PdfPCell cell_arriba(string texto, int col, int row)
        {
            if (texto == "0") { texto = ""; }


            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 8f, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;
            cell.BorderWidthTop = .25f;
            cell.BorderWidthRight = 0f;
            cell.BorderWidthBottom = 0f;
            cell.BorderWidthLeft = 0f;

            cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right   

            cell.VerticalAlignment = 3;

            return cell;
        }



        /// <summary>
        /// BorderWidth is zeroed before the sides are set, so only the top gets a hairline; bottom
        /// and left are not set afterwards and stay at zero.
        /// </summary>
        public static PdfPCell cell2_mas4(string texto, int col, int row)
        {
            if (texto == "0") { texto = ""; }


            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 8f, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;

            cell.BorderWidth = 0f;
            cell.BorderWidthTop = .25f;
            cell.BorderWidthRight = 0f;


            cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right   
            cell.VerticalAlignment = 3;

            return cell;
        }

        /// <summary>
        /// Bold 9-point cell with top and left hairlines only; the zeroed BorderWidth keeps right
        /// and bottom off.
        /// </summary>
        public static PdfPCell cell2_mas3(string texto, int col, int row)
        {
            if (texto == "0") { texto = ""; }


            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 9f, Font.BOLD, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;

            cell.BorderWidth = 0f;
            cell.BorderWidthTop = .25f;
            cell.BorderWidthLeft = .25f;


            cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right   
            cell.VerticalAlignment = 3;

            return cell;
        }



        /// <summary>
        /// Regular 8-point cell with all four sides at 0.25; the zero BorderWidth is overridden by
        /// each side set after it.
        /// </summary>
        public static PdfPCell cell2_mas(string texto, int col, int row)
        {
            if (texto == "0") { texto = ""; }


            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 8f, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;

            cell.BorderWidth = 0f;
            cell.BorderWidthTop = .25f;
            cell.BorderWidthRight = .25f;
            cell.BorderWidthBottom = .25f;
            cell.BorderWidthLeft = .25f;

            cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right   
            cell.VerticalAlignment = 3;

            return cell;
        }

        /// <summary>
        /// Spanned regular 8-point cell with no borders and left alignment, used as a spacer or
        /// plain text.
        /// </summary>
        public static PdfPCell cell2_mas2(string texto, int col, int row)
        {
            if (texto == "0") { texto = ""; }


            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 8f, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;

            cell.BorderWidth = 0f;


            cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right   

            return cell;
        }

        /// <summary>
        /// Regular 8-point cell boxed on the right, bottom and left but open at the top, so it
        /// continues the cell above.
        /// </summary>
        public static PdfPCell cell_sin_tope(string texto, int col, int row)
        {
            if (texto == "0") { texto = ""; }

            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 8f, iTextSharp.text.BaseColor.Black))));
            cell.Rowspan = row;
            cell.Colspan = col;
            cell.BorderWidth = 0f;
            cell.BorderWidthTop = 0;
            cell.BorderWidthRight = .25f;
            cell.BorderWidthBottom = .25f;
            cell.BorderWidthLeft = .25f;

            cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right   

            return cell;
        }

        /// <summary>
        /// Single, borderless, left-aligned 8-point cell; there are no span parameters, so it
        /// occupies one column and one row.
        /// </summary>
        public static PdfPCell cell2(string texto)
        {
            if (texto == "0") { texto = ""; }



            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 8f, iTextSharp.text.BaseColor.Black))));


            cell.BorderWidth = 0f;



            cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right   

            return cell;
        }

        /// <summary>
        /// Bold 6-point centred caption with no borders and no spans.
        /// </summary>
        public static PdfPCell cellsubtit4(string texto)
        {
            if (texto == "0") { texto = ""; }


            PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont(FontFactory.HELVETICA, 6f, Font.BOLD, iTextSharp.text.BaseColor.Black))));
            cell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right   
            cell.BorderWidth = 0f;

            return cell;
        }


        /// <summary>
        /// Maps a month number held as text to its Spanish name. For example "3" or "03" both parse
        /// to 3 and give "Marzo".
        /// </summary>
        public static String periodo_mes(string periodo)
        {
            string mes = "";

            // int.Parse throws on null, empty or non-integer text; a valid integer outside 1-12
            // matches no case and returns "".
            switch (int.Parse(periodo))
            {
                case 1:
                    mes = "Enero";
                    break;
                case 2:
                    mes = "Febrero";
                    break;
                case 3:
                    mes = "Marzo";
                    break;
                case 4:
                    mes = "Abril";
                    break;
                case 5:
                    mes = "Mayo";
                    break;
                case 6:
                    mes = "Junio";
                    break;
                case 7:
                    mes = "Julio";
                    break;
                case 8:
                    mes = "Agosto";
                    break;
                case 9:
                    mes = "Septiembre";
                    break;
                case 10:
                    mes = "Octubre";
                    break;
                case 11:
                    mes = "Noviembre";
                    break;
                case 12:
                    mes = "Diciembre";
                    break;
            }
            return mes;
        }

        /// <summary>
        /// Instance method that renders a number with exactly three decimals and a comma as the
        /// decimal mark. For example "3.14159" formats to "3.142" and then becomes "3,142" under a
        /// culture whose decimal mark is ".".
        /// </summary>
        public string format_numero_decimal(string dato)
        {
            string respuesta = "";
            // The numeric test reads the text with invariant rules, but decimal.Parse on the next
            // line uses the current culture; non-numeric text gives "".
            if (IsNumeric(dato))
            {
                decimal i = decimal.Parse(dato);
                // "0.000" pads or rounds to three places; the Replace converts the "." that the
                // format emits into ",".
                respuesta = String.Format("{0:0.000}", i).Replace(".", ",");

            }
            else
            {
                respuesta = "";
            }
            return respuesta;
        }

        /// <summary>
        /// Formats a number with "." thousands groups and a decimal part shown after ",". Commas
        /// are first turned into dots, so "1234,56" is read as 1234.56. Text that is not numeric is
        /// returned with that replacement already applied, for example "a,b" comes back as "a.b";
        /// an exact "0" returns "0".
        /// </summary>
        public static string format_numero(string numero)
        {
            numero = numero.Replace(",", ".");
            string respuesta = "";
            if (!IsNumeric(numero))
            {
                respuesta = numero;
            }
            else
            {
                if ((numero.Length == 0) || (numero == "0"))
                {
                    respuesta = "0";
                }
                else
                {
                    // Traced example: "1234,56" becomes "1234.56"; the fractional part is 0.56 and
                    // the integer part 1234 formats to "1.234", giving "1.234,56".
                    decimal i;
                    i = default(decimal);
                    // Read with "." as the decimal mark, which the Replace above produced.
                    i = decimal.Parse(numero, CultureInfo.InvariantCulture);


                    // Math.Abs keeps the fractional digits positive, so -1234.5 yields 0.5 and the
                    // sign comes only from the integer part, giving "-1.234,5".
                    decimal restadecimal = Math.Abs(i - decimal.Truncate(i));
                    // Because decimal keeps its scale, 1234.50 gives "0.50" and then "50", so
                    // trailing zeros from the input are kept.
                    string decimales = restadecimal.ToString(CultureInfo.InvariantCulture).Replace("0.", "");
                    // A fraction that reduces to "0" or "00" (inputs such as "5" or "5.00") drops
                    // the decimal part; "5.000" leaves "000" and is shown as "5,000".
                    if (decimales != "00" && decimales != "0")
                        decimales = "," + decimales;
                    else
                        decimales = "";


                    // The "#,##0" format of the integer part has no decimals, and the Replace swaps
                    // the current culture's group separator for "." when it is ",".
                    respuesta = String.Format("{0:#,##0}", decimal.Truncate(i)).Replace(",", ".") + decimales;
                }
            }
            // Empty input fails IsNumeric and is returned as the empty string.
            return respuesta;
        }


        /// <summary>
        /// Integer-only variant of format_numero: it does not convert commas, and an exact "0"
        /// gives "" instead of "0".
        /// </summary>
        public static string format_numero2(string numero)
        {
            string respuesta = "";
            if (!IsNumeric(numero))
            {
                respuesta = numero;
            }
            else
            {
                if ((numero.Length == 0) || (numero == "0"))
                {
                    respuesta = "";
                }
                else
                {
                    decimal i;
                    i = default(decimal);
                    // This parse uses the current culture, while the IsNumeric test above uses
                    // invariant rules.
                    i = decimal.Parse(numero);
                    // "#,##0" rounds away the fraction, so 1234.6 shows as "1235" with grouping;
                    // the Replace turns a "," group separator into ".", giving "1.235" when the
                    // culture groups with ",".
                    respuesta = String.Format("{0:#,##0}", i).Replace(",", ".");
                }
            }
            return respuesta;
        }


        /// <summary>
        /// Reports whether the value's text parses as a double under invariant rules with
        /// NumberStyles.Any. Signs, parentheses, exponents, surrounding spaces and "," grouping are
        /// all accepted, so "1,234", "(5)" and "1e3" are true. A null object converts to "" and
        /// gives false.
        /// </summary>
        public static bool IsNumeric(Object Expression)
        {
            bool isNum;
            double retNum;

            isNum = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out retNum);
            return isNum;
        }

        /// <summary>
        /// Instance method that reformats numeric text with the current culture's "N2" pattern:
        /// group separators and exactly two decimals. Empty input is returned as is; null throws at
        /// the Length check, and text Double.Parse cannot read throws FormatException.
        /// </summary>
        public String convertir_decimal2(string numero)
        {
            double numerodouble = 0;
            if (numero.Length > 0)
            {
                numerodouble = Double.Parse(numero);
                numero = numerodouble.ToString("N2");
            }
            return numero;
        }

    }
}
