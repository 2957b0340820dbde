/*
 * Turns UnifiedPOS printer requests into printer command text, and keeps the data this printer
 * class needs for that: barcode commands, a font table, record line widths, status, logging paths
 * and mark feeds. Font metrics come from a Font.xml file, which is created with defaults when it
 * is absent or empty. SetFontTypeface loads them into the shared hsFont table, and
 * SetRecLineCharsList turns that table into Properties.RecLineCharsList, so the font table must be
 * loaded first. Barcode building reads shared fields for rotation, narrow width and font size, and
 * moves currentXPos when printing sideways. Status comes from a two-byte escape query, and
 * InitLogging fills LogFile and statusLogFileName from registry paths.
 */
using Microsoft.PointOfService;
using Microsoft.PointOfService.BaseServiceObjects;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;


namespace PosPrinterSO
{
    /// <summary>
    /// Represents a generic POS Printer.
    /// </summary>
    public partial class FenviRio : PosPrinterBase
	{

        /// <summary>
        /// Method to form barcode command
        /// </summary>
        /// <param name="barCodeType">The barcode type.</param>
        /// <param name="data">The input data</param>
        private StringBuilder BarcodeCommandForm(String barCodeType, String data, int barcodeXPos, int barcodeYPos, int width, int height)
        {

            // Builds one barcode command as text from the requested type, position and height. The
            // layout differs per barcode family. Rotation, narrow bar width and font size come
            // from fields of the class, not from the parameters.
            String code;
            String CodeFormat;
            StringBuilder barcodeBuilder;
            String barCodeNarrowWidth;
            String BarCodeRotation;

            try
            {
                code = "1";
                CodeFormat = String.Empty;
                barcodeBuilder = new StringBuilder();
               
                // Upside-down printing is refused with ErrorCode.Illegal before anything is built.
                // This check matches "Rotate180" with exact case, while the Left90 checks below
                // ignore case.
                if (rotationMode == "Rotate180")
                {
                    throw (new PosControlException("Barcode rotation not supported under mode " + PageModePrintDirection, ErrorCode.Illegal));
                }
                // barcodeNarrowWidth is a string field. Convert.ToInt32 throws FormatException
                // when it holds non-numeric text, which aborts the command before any text is
                // built.
                barCodeNarrowWidth = barcodeNarrowWidth;
                if (Convert.ToInt32(barcodeNarrowWidth) >= 1)
                {
                    barCodeNarrowWidth = barcodeNarrowWidth;
                }
                // Left90 selects the vertical keyword "VB "; every other accepted mode uses "B ".
                BarCodeRotation = "B ";
                if (rotationMode.ToUpper() == "Left90".ToUpper())
                {
                    BarCodeRotation = "VB ";
                }
                // Type names are matched with exact case. For the linear types the line is
                // keyword, format, narrow width, code, height, two spaces, x, y and a trailing
                // space, then the data. For example, CODE128 with narrow width "2" and height 50
                // at (10, 20) gives "B 128 2 3 50  10 20 " followed by the data.
                switch (barCodeType)
                {
                    // Codabar data is wrapped in start and stop characters here, so callers pass
                    // only the body: "123" is sent as "A123B".
                    case "CODABAR":
                        CodeFormat = "CODABAR";
                        code = "1";
                        data = "A" + data + "B";
                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barCodeNarrowWidth + " " + code + " " + height + "  " + barcodeXPos + " " + barcodeYPos + " ");
                        barcodeBuilder.Append(data.ToString());

                        break;
                    case "CODE128":

                        CodeFormat = "128";
                        code = "3";

                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barCodeNarrowWidth + " " + code + " " + height + "  " + barcodeXPos + " " + barcodeYPos + " ");
                        barcodeBuilder.Append(data.ToString());

                        break;
                    // The parsed Code 128 type produces exactly the same command as CODE128, and
                    // its data is passed through unchanged.
                    case "CODE128PARSED":
                        CodeFormat = "128";
                        code = "3";

                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barCodeNarrowWidth + " " + code + " " + height + "  " + barcodeXPos + " " + barcodeYPos + " ");
                        barcodeBuilder.Append(data.ToString());

                        break;
                    case "CODE39":
                        CodeFormat = "39";
                        code = "3";

                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barCodeNarrowWidth + " " + code + " " + height + "  " + barcodeXPos + " " + barcodeYPos + " ");
                        barcodeBuilder.Append(data.ToString());
                        break;
                    case "CODE93":
                        CodeFormat = "93";
                        code = "3";
                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barCodeNarrowWidth + " " + code + " " + height + "  " + barcodeXPos + " " + barcodeYPos + " ");
                        barcodeBuilder.Append(data.ToString());
                        break;
                    case "EAN128":
                        CodeFormat = "UCCEAN128";
                        code = "3";
                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barCodeNarrowWidth + " " + code + " " + height + "  " + barcodeXPos + " " + barcodeYPos + " ");
                        barcodeBuilder.Append(data.ToString());
                        break;
                    // The S variants and the EANJAN names map to the same printer formats as their
                    // counterparts. EAN13S and EANJAN13 give identical commands, as do EAN8S and
                    // EANJAN8, UPCA and UPCAS, and UPCE and UPCES.
                    case "EAN13S":
                        CodeFormat = "EAN13";
                        code = "1";
                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barCodeNarrowWidth + " " + code + " " + height + "  " + barcodeXPos + " " + barcodeYPos + " ");
                        barcodeBuilder.Append(data.ToString());

                        break;
                    case "EAN8S":
                        CodeFormat = "EAN8";
                        code = "1";

                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barCodeNarrowWidth + " " + code + " " + height + "  " + barcodeXPos + " " + barcodeYPos + " ");
                        barcodeBuilder.Append(data.ToString());

                        break;
                    case "EANJAN8":
                        CodeFormat = "EAN8";
                        code = "1";

                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barCodeNarrowWidth + " " + code + " " + height + "  " + barcodeXPos + " " + barcodeYPos + " ");
                        barcodeBuilder.Append(data.ToString());

                        break;
                    case "EANJAN13":
                        CodeFormat = "EAN13";
                        code = "1";

                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barCodeNarrowWidth + " " + code + " " + height + "  " + barcodeXPos + " " + barcodeYPos + " ");
                        barcodeBuilder.Append(data.ToString());
                       
                        break;
                    case "ITF":
                        CodeFormat = "I2OF5";
                        code = "3";
                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barCodeNarrowWidth + " " + code + " " + height + "  " + barcodeXPos + " " + barcodeYPos + " ");
                        barcodeBuilder.Append(data.ToString());

                        break;
                    // PDF417 is a multi-line block: a header with position and fixed symbol
                    // parameters, the data on its own line, then ENDPDF. Height and narrow width
                    // are not part of it.
                    case "PDF417":
                        barcodeBuilder.Append(BarCodeRotation);
                        barcodeBuilder.Append("PDF-417 ");
                        barcodeBuilder.Append(" ");
                        barcodeBuilder.Append(barcodeXPos.ToString());
                        barcodeBuilder.Append(" ");
                        barcodeBuilder.Append(barcodeYPos.ToString());
                        barcodeBuilder.Append(" ");
                        barcodeBuilder.Append("XD 2 YD 6 C 3 S 1");
                        barcodeBuilder.Append("\r\n");
                        barcodeBuilder.Append(data.ToString());
                        barcodeBuilder.Append("\r\n");
                        barcodeBuilder.Append("ENDPDF");
                        break;
                    // MaxiCode is also a block, ended by ENDMAXICODE. Its data follows MSG and
                    // every other line is fixed, so position is the only argument used.
                    case "MAXICODE":
                        barcodeBuilder.Append(BarCodeRotation + "MAXICODE ");
                        barcodeBuilder.Append(" ");
                        barcodeBuilder.Append(barcodeXPos.ToString());
                        barcodeBuilder.Append(" ");
                        barcodeBuilder.Append(barcodeYPos.ToString());
                        barcodeBuilder.Append(" ");
                        barcodeBuilder.Append("CC ");
                        barcodeBuilder.Append("840");
                        barcodeBuilder.Append("\r\n");
                        barcodeBuilder.Append("MSG " + data.ToString());
                        barcodeBuilder.Append("\r\n");
                        barcodeBuilder.Append("SC ");
                        barcodeBuilder.Append("1");
                        barcodeBuilder.Append("\r\n");
                        barcodeBuilder.Append("POST ");
                        barcodeBuilder.Append("\r\n");
                        barcodeBuilder.Append("ZIPPER 0");
                        barcodeBuilder.Append("\r\n");
                        barcodeBuilder.Append("FILLC !");
                        barcodeBuilder.Append("\r\n");
                        barcodeBuilder.Append("ENDMAXICODE");
                        break;
                    // The RSS types put x and y before narrow width and height, unlike the linear
                    // layout above. The two RSS types differ only in the last fixed value before
                    // the data, 1 or 6.
                    case "RSS14":
                        CodeFormat = "RSS";

                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barcodeXPos + " " + barcodeYPos + " " + barCodeNarrowWidth + " " + height + "   3 22 1 ");
                        barcodeBuilder.Append(data.ToString());
                        break;
                    case "RSSEXPANDED":

                        CodeFormat = "RSS";

                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barcodeXPos + " " + barcodeYPos + " " + barCodeNarrowWidth + " " + height + "  3 22 6 ");
                        barcodeBuilder.Append(data.ToString());

                        break;
                    case "UPCA":
                        CodeFormat = "UPCA";
                        code = "1";
                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barCodeNarrowWidth + " " + code + " " + height + "  " + barcodeXPos + " " + barcodeYPos + " ");
                        barcodeBuilder.Append(data.ToString());

                        break;
                    case "UPCAS":
                        CodeFormat = "UPCA";
                        code = "1";

                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barCodeNarrowWidth + " " + code + " " + height + "  " + barcodeXPos + " " + barcodeYPos + " ");
                        barcodeBuilder.Append(data.ToString());

                        break;
                    case "UPCE":
                        CodeFormat = "UPCE";
                        code = "1";

                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barCodeNarrowWidth + " " + code + " " + height + "  " + barcodeXPos + " " + barcodeYPos + " ");
                        barcodeBuilder.Append(data.ToString());

                        break;
                    case "UPCES":
                        CodeFormat = "UPCE";
                        code = "1";
                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barCodeNarrowWidth + " " + code + " " + height + "  " + barcodeXPos + " " + barcodeYPos + " ");
                        barcodeBuilder.Append(data.ToString());

                        break;
                    case "UPCD2":
                        CodeFormat = "UPCA2";
                        code = "1";

                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barCodeNarrowWidth + " " + code + " " + height + "  " + barcodeXPos + " " + barcodeYPos + " ");
                        barcodeBuilder.Append(data.ToString());

                        break;
                    case "UPCD5":
                        CodeFormat = "UPCA5";
                        code = "1";

                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barCodeNarrowWidth + " " + code + " " + height + "  " + barcodeXPos + " " + barcodeYPos + " ");
                        barcodeBuilder.Append(data.ToString());

                        break;
                    // OCRA produces a text command in the current fontSize at the barcode position
                    // instead of a barcode, and it ignores rotation.
                    case "OCRA":
                        barcodeBuilder.Append("TEXT 2 " + fontSize + " " + barcodeXPos + " " + barcodeYPos + " " + data);

                        break;
                    // Any unrecognized type name falls back to a Codabar command, but without the
                    // start and stop characters that the CODABAR case adds.
                    default:
                        CodeFormat = "CODABAR";
                        code = "1";
                        barcodeBuilder.Append(BarCodeRotation + CodeFormat + " " + barCodeNarrowWidth + " " + code + " " + height + "  " + barcodeXPos + " " + barcodeYPos + " ");
                        barcodeBuilder.Append(data.ToString());
                        break;
                }

                // In Left90 the barcode lies sideways, so the shared currentXPos advances by its
                // height. With currentXPos at 100, a barcode of height 80 leaves it at 180 for
                // whatever is placed next.
                if (rotationMode.ToUpper() == "Left90".ToUpper())
                {
                    currentXPos = currentXPos + height;
                }


                // The builder is returned without being sent.
                return barcodeBuilder;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Method to create font.xml file
        /// </summary>
        /// <param name="filePath"></param>
        private void CreateFontXMLFile(string filePath)
        {
            try
            {
                // Writes the default font metrics file: a DataSet named FontTypeFace with a CPCL
                // table of three fonts and a ZPL table of four, every value stored as a string.
                // These column names are the keys SetFontTypeface reads each row by, so renaming
                // one here breaks reading the file back.
                string FontIndex = "Font_Index";
                string FontFace = "Font_Face";
                string FontSize = "Font_Size";
                string FontHeight = "Font_Height";
                string FontWidth = "Font_Width";
                string CharGapWidth = "Char_Gap_Width";
                string LineHeight = "Line_Height";
                string TotalCharWidth = "Total_Char_Width";

                DataSet ds = new DataSet("FontTypeFace");
                DataTable dt_cpcl = new DataTable("CPCL");
                DataColumn col_FontIndex = new DataColumn(FontIndex, typeof(String));
                DataColumn col_FontFace = new DataColumn(FontFace, typeof(String));
                DataColumn col_FontSize = new DataColumn(FontSize, typeof(String));
                DataColumn col_FontWidth = new DataColumn(FontWidth, typeof(String));
                DataColumn col_FontHeight = new DataColumn(FontHeight, typeof(String));
                DataColumn col_CharGapWidth = new DataColumn(CharGapWidth, typeof(String));
                DataColumn col_LineHeight = new DataColumn(LineHeight, typeof(String));
                DataColumn col_TotalCharWidth = new DataColumn(TotalCharWidth, typeof(String));

                dt_cpcl.Columns.Add(col_FontIndex);
                dt_cpcl.Columns.Add(col_FontFace);
                dt_cpcl.Columns.Add(col_FontSize);
                dt_cpcl.Columns.Add(col_FontHeight);
                dt_cpcl.Columns.Add(col_FontWidth);
                dt_cpcl.Columns.Add(col_CharGapWidth);
                dt_cpcl.Columns.Add(col_LineHeight);
                dt_cpcl.Columns.Add(col_TotalCharWidth);

                // Font_Index becomes the key of hsFont, and SetRecLineCharsList expects indexes
                // from 0 up to the count minus one. In the CPCL rows Total_Char_Width equals
                // Font_Width plus Char_Gap_Width (12 + 0 = 12). It later divides the page width,
                // so it must not be zero.
                DataRow drCPCL = dt_cpcl.NewRow();
                drCPCL[FontIndex] = "0"; drCPCL[FontFace] = "7"; drCPCL[FontSize] = "0"; drCPCL[FontHeight] = "24"; drCPCL[FontWidth] = "12";
                drCPCL[CharGapWidth] = "0"; drCPCL[LineHeight] = "24"; drCPCL[TotalCharWidth] = "12";
                dt_cpcl.Rows.Add(drCPCL);

                drCPCL = dt_cpcl.NewRow();
                drCPCL[FontIndex] = "1"; drCPCL[FontFace] = "0"; drCPCL[FontSize] = "3"; drCPCL[FontHeight] = "24"; drCPCL[FontWidth] = "16";
                drCPCL[CharGapWidth] = "0"; drCPCL[LineHeight] = "24"; drCPCL[TotalCharWidth] = "16";
                dt_cpcl.Rows.Add(drCPCL);

                drCPCL = dt_cpcl.NewRow();
                drCPCL[FontIndex] = "2"; drCPCL[FontFace] = "Mono"; drCPCL[FontSize] = "1"; drCPCL[FontHeight] = "21"; drCPCL[FontWidth] = "14";
                drCPCL[CharGapWidth] = "0"; drCPCL[LineHeight] = "21"; drCPCL[TotalCharWidth] = "14";
                dt_cpcl.Rows.Add(drCPCL);

                ds.Tables.Add(dt_cpcl);

                // The ZPL table repeats the same eight columns, so both tables serialize with the
                // same element names. SetFontTypeface reads only the CPCL table back.
                DataTable dt_ZPL = new DataTable("ZPL");
                DataColumn col_FontIndex_ZPL = new DataColumn(FontIndex, typeof(String));
                DataColumn col_FontFace_ZPL = new DataColumn(FontFace, typeof(String));
                DataColumn col_FontSize_ZPL = new DataColumn(FontSize, typeof(String));
                DataColumn col_FontHeight_ZPL = new DataColumn(FontHeight, typeof(String));
                DataColumn col_FontWidth_ZPL = new DataColumn(FontWidth, typeof(String));
                DataColumn col_CharGapWidth_ZPL = new DataColumn(CharGapWidth, typeof(String));
                DataColumn col_LineHeight_ZPL = new DataColumn(LineHeight, typeof(String));
                DataColumn col_TotalCharWidth_ZPL = new DataColumn(TotalCharWidth, typeof(String));

                dt_ZPL.Columns.Add(col_FontIndex_ZPL);
                dt_ZPL.Columns.Add(col_FontFace_ZPL);
                dt_ZPL.Columns.Add(col_FontSize_ZPL);
                dt_ZPL.Columns.Add(col_FontHeight_ZPL);
                dt_ZPL.Columns.Add(col_FontWidth_ZPL);
                dt_ZPL.Columns.Add(col_CharGapWidth_ZPL);
                dt_ZPL.Columns.Add(col_LineHeight_ZPL);
                dt_ZPL.Columns.Add(col_TotalCharWidth_ZPL);

                drCPCL = dt_ZPL.NewRow();
                drCPCL[FontIndex] = "0"; drCPCL[FontFace] = "D"; drCPCL[FontSize] = "18"; drCPCL[FontHeight] = "18"; drCPCL[FontWidth] = "10";
                drCPCL[CharGapWidth] = "2"; drCPCL[LineHeight] = "24"; drCPCL[TotalCharWidth] = "12";
                dt_ZPL.Rows.Add(drCPCL);

                drCPCL = dt_ZPL.NewRow();
                drCPCL[FontIndex] = "1"; drCPCL[FontFace] = "F"; drCPCL[FontSize] = "26"; drCPCL[FontHeight] = "26"; drCPCL[FontWidth] = "13";
                drCPCL[CharGapWidth] = "3"; drCPCL[LineHeight] = "30"; drCPCL[TotalCharWidth] = "16";
                dt_ZPL.Rows.Add(drCPCL);

                drCPCL = dt_ZPL.NewRow();
                drCPCL[FontIndex] = "2"; drCPCL[FontFace] = "A"; drCPCL[FontSize] = "9"; drCPCL[FontHeight] = "9"; drCPCL[FontWidth] = "5";
                drCPCL[CharGapWidth] = "1"; drCPCL[LineHeight] = "12"; drCPCL[TotalCharWidth] = "6";
                dt_ZPL.Rows.Add(drCPCL);

                drCPCL = dt_ZPL.NewRow();
                drCPCL[FontIndex] = "3"; drCPCL[FontFace] = "Mono1"; drCPCL[FontSize] = "23"; drCPCL[FontHeight] = "28"; drCPCL[FontWidth] = "28";
                drCPCL[CharGapWidth] = "0"; drCPCL[LineHeight] = "30"; drCPCL[TotalCharWidth] = "17";
                dt_ZPL.Rows.Add(drCPCL);

                ds.Tables.Add(dt_ZPL);

                // GetXml returns the data without an XML declaration, so one is prepended before
                // the text is encoded as UTF-8.
                string xmlData = ds.GetXml();
                ds.AcceptChanges();

                xmlData = "<?xml version=\"1.0\"?>" + xmlData;

                Byte[] data = System.Text.Encoding.UTF8.GetBytes(xmlData.ToString());

                // FileMode.Create replaces any existing file. This is how SetFontTypeface
                // regenerates a file whose CPCL table is empty.
                FileStream fs = new FileStream(filePath, FileMode.Create);
                fs.Write(data, 0, data.Length);
                fs.Close();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to check escape sequence
        /// </summary>
        /// <param name="station"></param>
        /// <param name="data"></param>
        private void CheckEscapeSequence(PrinterStation station, string data)
        {
            try
            {
                // Checks each UnifiedPOS escape sequence in the data. Both the "ESC|" text form
                // and EscSymbol are first turned into character 27, the text form first, and each
                // piece after a split is handed to UPOSParserValidate.
                string esc = string.Empty;

                esc = data.Replace("ESC|", ((char)27).ToString());
                esc = esc.Replace(EscSymbol, ((char)27).ToString());

                // Splitting on character 27 leaves the text before the first escape at index 0,
                // and that piece is never validated. Empty pieces from adjacent or trailing
                // escapes are skipped. Each piece also carries any plain text that follows its
                // sequence. For example "abcESC|bCESC|N" becomes "abc", "bC" and "N", and only
                // "bC" and "N" are validated.
                string[] arr_esc = esc.Split((char)27);

                int totalCount = arr_esc.Length;

                for (int indx_arr = 0; indx_arr < totalCount; indx_arr++)
                {
                    if (arr_esc[indx_arr].ToString().Length > 0)
                    {
                        if (indx_arr > 0)
                        {
                            UPOSParserValidate(arr_esc[indx_arr].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to set font typeface
        /// </summary>
        /// <returns></returns>
        private string[] SetFontTypeface()
        {
            try
            {
                // Loads the CPCL font metrics from Font.xml into a new hsFont table keyed by
                // Font_Index. It returns the trimmed Font_Face names in the file's row order.
                string fontName = string.Empty;
                string fileName = "Font.xml";
                int totalRecCount = 0;

                /* Get directory for CPCL libs*/
                RegistryKey registryKeyPath = Registry.LocalMachine.OpenSubKey(pathCtrlAsmbly);
                // The default value of the pathCtrlAsmbly key is taken as the directory. It is
                // joined to "Font.xml" with no separator added, so the stored value has to end
                // with one.
                if (registryKeyPath != null)
                {
                    if (registryKeyPath.GetValue("") != null)
                    {
                        fileName = registryKeyPath.GetValue("").ToString();
                    }
                    registryKeyPath.Close();
                    registryKeyPath = null;
                }
                fileName = fileName + "Font.xml";

                DataSet dsxml = new DataSet();

                // A missing file is created with the defaults before reading, so ReadXml has a
                // file to open.
                if (!File.Exists(fileName))
                {
                    CreateFontXMLFile(fileName);
                }

                dsxml.ReadXml(fileName);
              

                // xm starts as an empty table, so a file with no CPCL table behaves like one whose
                // CPCL table has no rows.
                DataTable xm = new DataTable();
                for (int indx = 0; indx < dsxml.Tables.Count; indx++)
                {
                    if (dsxml.Tables[indx].TableName.ToString() == "CPCL")
                    {
                        xm = dsxml.Tables[indx];
                        break;
                    }
                }

                // With no CPCL rows, the file is rewritten with the defaults and read again into
                // the same DataSet, and the CPCL table is searched for again.
                if (xm.Rows.Count == 0)
                {
                    CreateFontXMLFile(fileName);
                    dsxml.ReadXml(fileName);
                    for (int indx = 0; indx < dsxml.Tables.Count; indx++)
                    {
                        if (dsxml.Tables[indx].TableName.ToString() == "CPCL")
                        {
                            xm = dsxml.Tables[indx];
                            break;
                        }
                    }
                }
              
                totalRecCount = xm.Rows.Count;
                string[] arrFontName = new string[totalRecCount];
                // hsFont is replaced on each call, so fonts from an earlier load do not survive.
                // Hashtable.Add throws ArgumentException if two rows share a Font_Index, and
                // Convert.ToInt32 throws FormatException on a non-numeric metric.
                hsFont = new Hashtable();

                if (totalRecCount > 0)
                {
                    for (int indx = 0; indx < totalRecCount; indx++)
                    {
                        DataRow row = xm.Rows[indx];
                        int fontIndex = Convert.ToInt32(row["Font_Index"].ToString());
                        // The fields of objFontTypeFace are filled from each row, and the object
                        // is then stored under that row's index.
                        objFontTypeFace.fontNumber = row["Font_Face"].ToString();
                        objFontTypeFace.fontSize = Convert.ToInt32(row["Font_Size"].ToString());
                        objFontTypeFace.fontHeight = Convert.ToInt32(row["Font_Height"].ToString());
                        objFontTypeFace.fontWidth = Convert.ToInt32(row["Font_Width"].ToString());
                        objFontTypeFace.charGapWidth = Convert.ToInt32(row["Char_Gap_Width"].ToString());
                        objFontTypeFace.lineHeight = Convert.ToInt32(row["Line_Height"].ToString());
                        objFontTypeFace.totalCharWidth = Convert.ToInt32(row["Total_Char_Width"].ToString());

                        hsFont.Add(fontIndex, objFontTypeFace);
                        arrFontName[indx] = row["Font_Face"].ToString().Trim();
                    }
                }

                return arrFontName;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to set record line chars
        /// </summary>
        private void SetRecLineCharsList()
        {
            try
            {
                // Works out how many characters fit across the page for each loaded font and
                // publishes the counts as RecLineCharsList. It relies on the hsFont table filled
                // by SetFontTypeface.
                int totalCnt = hsFont.Count;
                int arrRecord = 0;
                int[] arrRecordLine = new int[totalCnt];

                // Indexes are tried from 0 to the count minus one. A font whose Font_Index lies
                // outside that range is skipped, and its slot stays 0.
                for (int indx = 0; indx < totalCnt; indx++)
                {
                    if (hsFont.ContainsKey(indx))
                    {
                        FontTypeFace dlr = (FontTypeFace)hsFont[indx];
                        int magnifyWidth = dlr.totalCharWidth;
                        // Integer division drops the remainder. If pageWidth minus xPosDefault is
                        // 576, the default CPCL widths 12, 16 and 14 give 48, 36 and 41
                        // characters.
                        int charLength = (pageWidth - xPosDefault) / magnifyWidth;
                        // Each count is stored one slot below its font index, and font 0 goes to
                        // the last slot. With three fonts, font 0 lands in slot 2, font 1 in slot
                        // 0 and font 2 in slot 1, so the example above gives 36, 41, 48.
                        arrRecord = indx - 1;
                        if (indx == 0)
                        {
                            arrRecord = hsFont.Count - 1;
                        }

                        // The count is of characters, not a length, so it is the same in every
                        // MapMode. For example, 48 gives 48 in Dots, English, Metric and Twips.
                        switch (MapMode)
                        {
                            case MapMode.Dots:
                                arrRecordLine[arrRecord] = (Convert.ToInt32(charLength * 1));
                                break;
                            case MapMode.English:
                                arrRecordLine[arrRecord] = (Convert.ToInt32(charLength));
                                break;
                            case MapMode.Metric:
                                arrRecordLine[arrRecord] = (Convert.ToInt32(charLength));
                                break;
                            case MapMode.Twips:
                                arrRecordLine[arrRecord] = (Convert.ToInt32(charLength));
                                break;
                            default:
                                arrRecordLine[arrRecord] = (charLength);
                                break;
                        }
                    }
                }

                // Assigning the array publishes the counts through the Properties of the base
                // class.
                Properties.RecLineCharsList = arrRecordLine;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        #region " Get Printer Status"

        /// <summary>
        /// Method to get printer status
        /// </summary>
        /// <returns></returns>
        private int GetPrinterStatus()
        {
            try
            {
                // Queries status by sending ESC followed by byte 104 through the overload that
                // takes a command, and decodes only the first byte of the reply. The reply must
                // hold at least one byte, or indexing it throws.
                byte[] statusCmd = new byte[2];
                statusCmd[0] = 27;
                statusCmd[1] = 104;
                byte[] bsValue = GetPrinterStatus(statusCmd);
                // The byte is turned into a base-2 digit string, and characters 2 and 3 of that
                // string, counted from the left, decide the result. It returns 2 when the string
                // is empty, 1 when either of those digits is "1", and 0 otherwise. For "1010",
                // character 2 is "1", so 1 is returned.
                string convertedValue = DecimalToBase(Convert.ToInt32(bsValue[0]), 2);
                if (convertedValue.Length == 0)
                {
                    return 2;
                }

                for (int indx = 0; indx < convertedValue.Length; indx++)
                {
                    string currentChar = convertedValue.Substring(indx, 1);
                    if (indx == 2)
                    {
                        if (currentChar == "1")
                        {
                            return 1;
                        }
                    }
                    else if (indx == 3)
                    {
                        if (currentChar == "1")
                        {
                            return 1;
                        }
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        /// <summary>
        /// Method to initialize log
        /// </summary>
        private void InitLogging()
        {
            // Sets LogFile to the audit log path and statusLogFileName to the status log path,
            // both under one directory taken from the registry.
            try
            {
                /* Get directory for CPCL libs*/
                RegistryKey registryKeyLoggingPath = Registry.LocalMachine.OpenSubKey(pathLogging);
                // When the logging key exists, its Location value names the directory. If that
                // directory does not exist, the default value of the pathCtrlAsmbly key is used
                // instead.
                if (registryKeyLoggingPath != null)
                {
                    if (registryKeyLoggingPath.GetValue("Location") != null)
                    {
                        LogFile = registryKeyLoggingPath.GetValue("Location").ToString();
                    }

                    // If Location is absent, LogFile still holds its previous value, and that
                    // value is what is tested for existence here.
                    if (!Directory.Exists(LogFile))
                    {
                        registryKeyLoggingPath = Registry.LocalMachine.OpenSubKey(pathCtrlAsmbly);

                        if (registryKeyLoggingPath.GetValue("") != null)
                        {
                            LogFile = registryKeyLoggingPath.GetValue("").ToString();
                        }
                    }
                    // Both names are prefixed in place, so a second call would put the directory
                    // in front of the already prefixed status name again.
                    statusLogFileName = LogFile + "\\" + statusLogFileName;
                    LogFile = LogFile + "\\" + auditLogFileName;
                    registryKeyLoggingPath.Close();
                    registryKeyLoggingPath = null;
                }
                else
                {
                    // Without the logging key, the directory comes straight from the
                    // pathCtrlAsmbly default value. If that key is missing too, LogFile keeps its
                    // previous value as the directory.
                    RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(pathCtrlAsmbly);
                    if (registryKey != null && registryKey.GetValue("") != null)
                    {
                        LogFile = registryKey.GetValue("").ToString();
                    }
                    statusLogFileName = LogFile + "\\" + statusLogFileName;
                    LogFile = LogFile + "\\" + auditLogFileName;
                    if (registryKey != null)
                    {
                        registryKey.Close();
                    }
                    registryKey = null;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to dispose communation object
        /// </summary>
        private void DisposeCommunicationObject()
        {
            try
            {
                // Closes only the connection object that matches interfaceType, compared without
                // case. WIFI and ETHERNET share the Ethernet object, the null-conditional calls
                // skip objects that were never created, and unknown types close nothing.
                switch (interfaceType.ToUpper())
                {
                    case "USB":
                        objUsbPortComm?.ClosePrinter();
                        break;
                    case "SERIAL":
                        objSerialPortComm?.ClosePrinter();
                        break;
                    case "BLUETOOTH":
                        objBlueToothComm?.ClosePrinter();
                        break;
                    case "WIFI":
                        objEthernetComm?.ClosePrinter();
                        break;
                    case "ETHERNET":
                        objEthernetComm?.ClosePrinter();
                        break;
                    case "PARALLEL":
                        objParallelInterface?.ClosePrinter();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to Add form feed data
        /// </summary>
        /// <returns></returns>
        private StringBuilder FormDataMarkFeed(PrinterMarkFeeds type)
        {
            try
            {
                // Only ToNextTopOfForm produces a command, the FORM line ended by CR LF. Every
                // other PrinterMarkFeeds value returns an empty builder, so nothing is added for
                // it.
                StringBuilder cmd = new StringBuilder();

                if (type == PrinterMarkFeeds.ToNextTopOfForm)
                {
                    cmd.Append("FORM");
                    cmd.Append("\r\n");
                    cmd.ToString();
                }
                return cmd;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


    }
}
