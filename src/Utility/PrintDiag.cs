using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;

using ClassGetText;
using UpAndGo;
using UpAndGo.Properties;

namespace Utility
{
    /// <summary>
    /// Builds the paged diagnostics report. Each PrintPage call replays the whole report from the
    /// first item. It draws only the items not yet printed on an earlier page, so the header
    /// appears on the first page only.
    /// </summary>
    class PrintDiag
    {
        #region Costanti

        private const int MARGIN_LEFT = 40;
        private const int MARGIN_RIGHT = 40;
        private const int MARGIN_TOP = 40;
        private const int MARGIN_BOTTOM = 40;
        private const string FONT_TYPE = "Verdana";
        private const int FONT_SIZE = 10;

        //colonne dei parametri
        private const int COL_PAR1 = 350;
        private const int COL_PAR2 = 150;

        //colonne del garage
        private const int COL_GARAGE1 = 350;
        private const int COL_GARAGE2 = 150;

        //colonne about
        private const int COL_ABOUT1 = 350;
        private const int COL_ABOUT2 = 150;

        //colonne vehicle
        private const int COL_VEHICLE1 = 350;
        private const int COL_VEHICLE2 = 150;

        //colonne info
        private const int COL_INFO1 = 350;
        private const int COL_INFO2 = 150;

        //colonne errori
        private const int COL_ERR1 = 350;
        private const int COL_ERR2 = 150;

        #endregion

        #region Membri

        private PrintDocument _printDoc;
        private PrintPreviewDialog _printPreview;

        private PrintData _printData;

        //variabili di stato del PrintPage
        private PrintPageEventArgs _e;
        private int _pageIndex = 0;
        private int _printedItems = 0; // numero di elemento della stampa in corso
        /// <summary>
        /// Skipped items draw nothing and leave _yPos alone, so NextPage cannot fire while the pass
        /// catches up to _printedItems. For example, if a page broke after 9 items, the next pass
        /// skips items 0-8 and resumes at item 9.
        /// </summary>
        private int _itemIndex = 0; // numero di elemento in corso durante l'impaginazione

        //bordi della pagina
        private int _marginLeft;
        private int _marginRight;
        private int _marginTop;
        private int _marginBottom;

        /// <summary>
        /// This is the height of the last row written, and it is still 0 before the first row. Rows
        /// with no text, gaps and separators do not change it.
        /// </summary>
        private float _rowHeight;

        //coordinate della print area
        private float _xPos;
        private float _yPos;

        private Font _printFont;

        #endregion

        #region Ctor e dtor

        public PrintDiag(PrintData diagData)
        {
            _printDoc = new PrintDocument();
            _printPreview = new PrintPreviewDialog();

            _printDoc.BeginPrint += new PrintEventHandler(_printDoc_BeginPrint);
            _printDoc.PrintPage += new PrintPageEventHandler(_printDoc_PrintPage);

            _printPreview.Document = _printDoc;

            _printData = diagData;

            _printFont = new Font(FONT_TYPE, FONT_SIZE);
        }

        ~PrintDiag()
        {
            _printFont = null;
            _printDoc = null;
            _printPreview = null;
        }

        #endregion

        #region Metodi di stampa

        /// <summary>
        /// Shows the preview modally and maximized. Portrait is forced each time.
        /// </summary>
        public void PrintPreview()
        {
            _printPreview.Document.DefaultPageSettings.Landscape = false;
            _printPreview.WindowState = FormWindowState.Maximized;
            _printPreview.ShowDialog();
        }

        #endregion

        #region metodi privati di stampa

        /// <summary>
        /// Runs before every render, so printing from the preview starts again from page 1. Without
        /// this reset, _printedItems would already be past the last item.
        /// </summary>
        void _printDoc_BeginPrint(object sender, PrintEventArgs e)
        {
            _pageIndex = 0;
            _printedItems = _itemIndex = 0;
        }

        /// <summary>
        /// Items are numbered in the order they are visited. Each one follows the same pattern:
        /// ToPrint, a Write call, then _itemIndex++ and NextPage. Every Write must raise
        /// _printedItems exactly once, or a later page repeats or drops items. The collections must
        /// not change between pages.
        /// </summary>
        void _printDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            _e = e;

            // The margins are a fixed 40 units from the sheet edge, and the document's own margin
            // settings are not used. For example, a sheet of 850x1100 gives a content area from
            // (40,40) to (810,1060).
            Rectangle pageBounds = new Rectangle(e.PageBounds.X + MARGIN_LEFT, e.PageBounds.Y + MARGIN_TOP, e.PageBounds.Width - (MARGIN_LEFT + MARGIN_RIGHT), e.PageBounds.Height - (MARGIN_TOP + MARGIN_BOTTOM));

            _marginRight = pageBounds.Right;
            _marginLeft = pageBounds.Left;
            _marginTop = pageBounds.Top;
            _marginBottom = pageBounds.Bottom;

            _xPos = _marginLeft;
            _yPos = _marginTop;

            // Written on every page before any item is skipped, so it does not count as a report
            // item.
            WritePageNumber();

            //intestazione di pagina
            if (ToPrint())
                WriteHeader();

            //next 1
            _itemIndex++;
            if (NextPage()) return;
            #region info AboutTxt

            if (ToPrint())
                WriteSectionTitle(gt._("About"));

            //next 2
            _itemIndex++;
            if (NextPage()) return;
            if (ToPrint())
                WriteAboutLine(gt._("Version"), _printData.About.SWVersion);

            //next 3
            _itemIndex++;
            if (NextPage()) return;
            if (ToPrint())
                WriteAboutLine(gt._("Serial number"), _printData.About.SerialNumber);

            //next 4
            _itemIndex++;
            if (NextPage()) return;
            if (ToPrint())
                WriteAboutLine(gt._("Hardware"), _printData.About.HWVersion);
            #endregion

            #region info Garage
            //next 5
            _itemIndex++;
            if (NextPage()) return;
            if (ToPrint())
                WriteSectionTitle(gt._("Garage"));

            //next 6
            _itemIndex++;
            if (NextPage()) return;
            if (ToPrint())
                WriteGarageLine(gt._("Name"), _printData.Garage.Ras);

            //next 7
            _itemIndex++;
            if (NextPage()) return;
            if (ToPrint())
                WriteGarageLine(gt._("VAT no."), _printData.Garage.Vat);

            //next 8
            _itemIndex++;
            if (NextPage()) return;
            if (ToPrint())
                WriteGarageLine(gt._("Address"), _printData.Garage.Address);

            //next 9
            _itemIndex++;
            if (NextPage()) return;
            if (ToPrint())
                WriteGarageLine(gt._("City"), _printData.Garage.Postcode + ", " + _printData.Garage.City);

            //next 10
            _itemIndex++;
            if (NextPage()) return;
            if (ToPrint())
                WriteGarageLine(gt._("Phone"), _printData.Garage.Phone);

            //next 11
            _itemIndex++;
            if (NextPage()) return;
            if (ToPrint())
                WriteGarageLine(gt._("Mail"), _printData.Garage.Mail);
            #endregion

            #region info Vehicle
            //next 12
            _itemIndex++;
            if (NextPage()) return;
            if (ToPrint())
                WriteSectionTitle(gt._("Vehicle"));

            //next 13
            _itemIndex++;
            if (NextPage()) return;
            if (ToPrint())
                WriteVehicleLine(gt._("Plate"), _printData.Vehicle.Plate);

            //next 14
            _itemIndex++;
            if (NextPage()) return;
            if (ToPrint())
                WriteVehicleLine(gt._("Maker"), _printData.Vehicle.Maker);

            //next 15
            _itemIndex++;
            if (NextPage()) return;
            if (ToPrint())
                WriteVehicleLine(gt._("Model"), _printData.Vehicle.Model);

            //next 16
            _itemIndex++;
            if (NextPage()) return;
            if (ToPrint())
                WriteVehicleLine(gt._("Version"), _printData.Vehicle.Version);

            //next 17
            _itemIndex++;
            if (NextPage()) return;
            if (ToPrint())
                WriteVehicleLine(gt._("Type"), _printData.Vehicle.Type);

            //next 18
            _itemIndex++;
            if (NextPage()) return;
            if (ToPrint())
                WriteVehicleLine(gt._("System"), _printData.Vehicle.System);

            //next 19
            _itemIndex++;
            if (NextPage()) return;
            if (ToPrint())
                WriteVehicleLine(gt._("ID"), _printData.Vehicle.ID);
            #endregion

            #region info Ecu
            //next 20
            _itemIndex++;
            if (NextPage()) return;
            if (ToPrint())
                WriteSectionTitle(gt._("Ecu info"));

            _itemIndex++;
            if (NextPage()) return;

            //foreach vehicle_data che riguarda l'ecu -> il numero di righe è variabile
            foreach (PrintData.BBEcuInfo info in _printData.EcuInfo)
            {
                if (ToPrint())
                    WriteEcuInfoLine(info.Name, info.Value);
                _itemIndex++;
                if (NextPage()) return;
            }
            #endregion

            #region info Params
            //next 21
            if (ToPrint())
                WriteParametersTitle(gt._("Live data"), gt._("Value"), 
                    gt._("Min"), gt._("Max"));
            _itemIndex++;
            if (NextPage()) return;

            //foreach parameter_data da stampare
            foreach (PrintData.BBParam par in _printData.Parameters)
            {
                if (ToPrint())
                {
                    // Prints the most recent displayed value, or "--" when there is none. Status
                    // parameters have no meaningful range, so min and max show "--".
                    string val = (par.DisplayedValues.Count > 0) ? par.DisplayedValues[par.DisplayedValues.Count - 1].ToString() : "--";

                    if (par.IsStatus)
                        WriteParameterLine(par.Description, val, "--", "--");
                    else
                        WriteParameterLine(par.Description, val, par.MinValue.ToString(), par.MaxValue.ToString());
                }
                _itemIndex++;
                if (NextPage()) return;
            }
            #endregion

            #region info Errors
            //next 22
            if (ToPrint())
                WriteErrorsTitle(gt._("Errors"), gt._("Type"));
            _itemIndex++;

            //foreach errore da stampare
            // The page break is asked for before each error, so none follows the last item and no
            // blank page is added.
            foreach (PrintData.BBError currErr in _printData.Errors)
            {
                if (NextPage()) return;
                if (ToPrint())
                    WriteErrorLine(currErr.Description, currErr.Type);
                _itemIndex++;
            }
            #endregion
        }

        /// <summary>
        /// Utility per gestire la scrittura di più pagine. Va messo ad ogni statement subito prima del print.
        /// </summary>
        /// <returns>True se il contenuto della pagina è da stampare</returns>
        private bool ToPrint()
        {
            return (_printedItems <= _itemIndex);
        }

        /// <summary>
        /// Chiamato ad ogni fine pagina, si occupa di settare dei flag per stabilire se creare la pagina successiva
        /// </summary>
        /// <returns>True se il flusso si accorge che stampa sul prossimo foglio</returns>
        private bool NextPage()
        {
            // Breaks once less than two rows of the last used height remain. With _marginBottom
            // 1060 and a 16-unit row, the break comes as soon as _yPos reaches 1028. Resetting
            // _itemIndex makes the next pass count again from the first item.
            if (_yPos >= _marginBottom - (2 * _rowHeight))
            {
                _e.HasMorePages = true;
                _pageIndex++;
                _itemIndex = 0;
                return true;
            }
            return false;
        }

        private void WritePageNumber()
        {
            string numPage = gt._("Page") + " " + (_pageIndex + 1).ToString();
            float x = _e.Graphics.MeasureString(numPage, _printFont).Width;
            // Drawn at _marginBottom, so the page number sits in the bottom margin below the
            // content area, right-aligned to the right edge.
            _e.Graphics.DrawString(numPage, _printFont, Brushes.Black, _marginRight - x, _marginBottom);
        }

        private void WriteHeader()
        {
            Image logo;

            // Any brand not listed falls back to the default logo.
            if (Global.CurrentCard.Brand == "sellalia")
                logo = Resources.Sellalia;
            else if (Global.CurrentCard.Brand == "mivero")
                logo = Resources.Ate;
            else if (Global.CurrentCard.Brand == "rennevia")
                logo = Resources.Rennevia;
            else
                logo = Resources.Quavetec;

            _e.Graphics.DrawImage(logo, new Point(_marginLeft, (int)_yPos + 5));
            // The logo is drawn 5 units below the top, and the next row starts 50 units below the
            // logo.
            _yPos += logo.Height + 50;
            // Each resource read gives a new image.
            logo.Dispose();

            _printedItems++;
        }

        private void WriteSectionTitle(string title)
        {
            DrawEmptyLine();

            using (Font font = new Font(FONT_TYPE, FONT_SIZE, FontStyle.Bold))
                WriteGridText(new string[] { title }, font);

            DrawSeparator();
            _printedItems++;
        }

        private void WriteParametersTitle(string paramTxt, string valTxt, string minTxt, string maxTxt)
        {
            DrawEmptyLine();

            using (Font font = new Font(FONT_TYPE, FONT_SIZE, FontStyle.Bold))
                WriteCustomGridText(new string[] { paramTxt, valTxt, minTxt, maxTxt }, new int[] { COL_PAR1, COL_PAR2, COL_PAR2, COL_PAR2 }, font);

            DrawSeparator();
            _printedItems++;
        }

        private void WriteErrorsTitle(string errTxt, string typeTxt)
        {
            DrawEmptyLine();

            using (Font font = new Font(FONT_TYPE, FONT_SIZE, FontStyle.Bold))
                WriteCustomGridText(new string[] { errTxt, typeTxt }, new int[] { COL_ERR1, COL_ERR2 }, font);

            DrawSeparator();
            _printedItems++;
        }

        private void WriteGarageLine(string title, string value)
        {
            WriteCustomGridText(new string[] { title, value }, new int[] { COL_GARAGE1, COL_GARAGE2 });
            _printedItems++;
        }

        private void WriteParameterLine(string paramName, string value, string valMin, string valMax)
        {
            WriteCustomGridText(new string[] { paramName, value, valMin, valMax }, new int[] { COL_PAR1, COL_PAR2, COL_PAR2, COL_PAR2 });
            _printedItems++;
        }

        private void WriteAboutLine(string title, string value)
        {
            WriteCustomGridText(new string[] { title, value }, new int[] { COL_ABOUT1, COL_ABOUT2 });
            _printedItems++;
        }

        private void WriteVehicleLine(string title, string value)
        {
            WriteCustomGridText(new string[] { title, value }, new int[] { COL_VEHICLE1, COL_VEHICLE2 });
            _printedItems++;
        }

        private void WriteEcuInfoLine(string title, string value)
        {
            WriteCustomGridText(new string[] { title, value }, new int[] { COL_INFO1, COL_INFO2 });
            _printedItems++;
        }

        private void WriteErrorLine(string errName, string type)
        {
            // Codes "1" to "3" become translated labels. Code "4" prefixes the name with "--" and
            // leaves the type blank. Any other code is printed as it is.
            if (type == "1")
                type = gt._("Present");
            else if (type == "2")
                type = gt._("Stored");
            else if (type == "3")
                type = gt._("Present stored");
            else if (type == "4")
            {
                errName = "--" + errName;
                type = "";
            }

            WriteCustomGridText(new string[] { errName, type }, new int[] { COL_ERR1, COL_ERR2 });
            _printedItems++;
        }

        private void WriteLine(string text)
        {
            WriteGridText(new string[] { text }, _printFont);
        }

        private void WriteGridText(string[] text, Font font)
        {
            int w = _marginRight - _marginLeft;
            // Every column gets an equal share of the width. An empty array would divide by zero.
            int colWidth = w / text.Length;

            for (int i = 0; i < text.Length; i++)
            {
                _e.Graphics.DrawString(text[i], font, Brushes.Black, MARGIN_LEFT + (i * colWidth), _yPos);
            }

            _rowHeight = font.GetHeight(_e.Graphics);
            _yPos += _rowHeight;
        }

        private void WriteCustomGridText(string[] text, int[] colWidth)
        {
            WriteCustomGridText(text, colWidth, _printFont);
        }

        private void WriteCustomGridText(string[] text, int[] colWidth, Font font)
        {
            // On a count mismatch nothing is drawn and _yPos stays put, but the caller still
            // counts the item as printed.
            if (text.Length != colWidth.Length)
            {
                MessageBox.Show("WriteColumnText: wrong columns number");
                return;
            }
            // Columns start at the fixed left margin and add each width. For parameters, that puts
            // them at x = 40, 390, 540 and 690.
            int x = MARGIN_LEFT;

            for (int i = 0; i < text.Length; i++)
            {
                _e.Graphics.DrawString(text[i], font, Brushes.Black, x, _yPos);
                x += colWidth[i];
            }

            _rowHeight = font.GetHeight(_e.Graphics);
            _yPos += _rowHeight;
        }

        private void DrawEmptyLine()
        {
            DrawEmptyLine(20);
        }

        private void DrawEmptyLine(int height)
        {
            _yPos += height;
        }

        private void DrawSeparator()
        {
            // A separator takes 8 units in total, with the line in the middle.
            _yPos += 4;
            _e.Graphics.DrawLine(Pens.Black, MARGIN_LEFT, _yPos, _marginRight, _yPos);
            _yPos += 4;
        }

        #endregion
    }
}
