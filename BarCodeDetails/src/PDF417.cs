/*
 * Fits the data into a PDF417 grid of rows and columns, derives the narrow bar width, and builds
 * label command text from the results. getNarrowWidth must run first: it sets dataLength and seeds
 * rows and columns. When rows times columns falls outside dataLength..928, it adds rows or trades
 * rows for columns and calls itself again, until the grid fits or narrowWidth is 0. The width,
 * height and command methods then read those fields.
 */
using System;
using System.IO;

namespace BarCodeDetails
{
    /// <summary>
    /// Represents a  PDF417
    /// </summary>
    class PDF417 : IBarCodeItem
    {
        private int width;
        private int height;
        private String data;
        private int rows;
        private int narrowWidth;
        private int barCodeWidth;
        private int barCodeHeight;
        private int columns;
        private int errorCorrectionLevel;
        private int MAX_AREA = 928;
        private int area;
        private int dataLength;
        private int rowHeight;
        /// <summary>
        /// marker1 and marker2 make the seeding in getRows and getColumns happen only once, so
        /// recursive calls keep the adjusted counts.
        /// </summary>
        private int marker1;
        private int marker2;

        public PDF417(int width, String data, int height)
        {
            this.width = width;
            this.height = height;
            this.data =  data;
        }

        public int getRows()
        {
            if (marker1 != 1)
            {
                // Seeds two characters per row. For example, 10 characters give 5 rows, and 4
                // characters give 2 rows, which the check below raises to 3.
                rows = dataLength / 2;
                marker1 = 1;
            }

            // Clamps rows into 3..90, one step per recursive call.
            if (rows < 3)
            {
                rows = rows + 1;
                getRows();
            }

            if (rows > 90)
            {
                rows = rows - 1;
                getRows();
            }
            
            return rows;
        }

        public int getColumns()
        {           
            //**********Read Only Symbol : How many columns are needed?****
            if (marker2 != 1)
            {
                // Divides by the clamped rows: 10 characters over 5 rows give 2 columns, while 4
                // characters over 3 rows give 1.
                columns = dataLength / rows;
                marker2 = 1;
            }

            if (columns <= 1 && dataLength <= 2)
                columns = 2;

            return columns;
        }

        private Boolean checkCharactersVersusArea()
        {
            area = rows * columns;

            if (area > MAX_AREA)
                return false;

            else if (area < dataLength)
                return false;

            else
                return true;
        }

        public int getRowHeight()
        {
            //*****rowHeight cannot be greater than 5*****
            rowHeight = height / rows;
            // Example: height 100 over 30 rows gives 3; over 10 rows it gives 10, which is capped
            // to 5.
            if (rowHeight > 5)
                rowHeight = 5;
                        
            return rowHeight;
        }

        public int getNarrowWidth()
        {
            dataLength = data.Length;

            getRows();
            getColumns();
            
            if (checkCharactersVersusArea())
            {
                // Example: with 2 columns the divisor is (2 + 4) * 17 + 1 = 103, so a width of 412
                // gives narrowWidth 4.
                narrowWidth = width / ((columns + 4) * 17 + 1);

                if (narrowWidth < 1)
                    narrowWidth = 1;

                if (narrowWidth > 6)
                    narrowWidth = 6;

                return narrowWidth;
            }

            else if (rows < 90)
            {
                // The grid is too small, so add a row and recurse while rowHeight * rows stays
                // under the requested height. The recursive call's return value is dropped, but
                // the call sets narrowWidth, and that field is what gets returned.
                rows = rows + 1;                
                getRowHeight();

                if (getBarCodeHeight() < height)
                    getNarrowWidth();

                else
                    narrowWidth = 0;
 
                return narrowWidth;
            }
           
            else
            {               
                // At 90 rows, trade rows for columns until there are 30 columns. Data of over 900
                // characters trades 32 rows for 6 columns; other data trades one row for one
                // column.
                if (columns < 30 && dataLength > 900)
                {
                    rows = rows - 32;
                    columns = columns + 6;
                    getNarrowWidth();
                }

                else if (columns < 30)
                {
                    rows = rows - 1;
                    columns = columns + 1;
                    getNarrowWidth();
                }

                else
                    narrowWidth = 0;

                return narrowWidth;               
           }
                
           

        }

        public int getActualBarCodeWidth()
        {
            barCodeWidth = narrowWidth * ((columns + 4) * 17 + 1);
            return barCodeWidth;
        }

        private int getBarCodeHeight()
        {
           return rowHeight * rows; 
        }

        public int getActualBarCodeHeight()
        {
            getRowHeight();
            
            if (checkCharactersVersusArea())
            {
                barCodeHeight = rowHeight * rows;
                return barCodeHeight;
            }
                
            else
            {
                barCodeHeight = 0;
                return barCodeHeight;
            }

        }

        public String getZPLCommand()
        {
            String langByte = "^XA\r\n";
            // Reads the barCodeWidth and barCodeHeight fields, so getActualBarCodeWidth and
            // getActualBarCodeHeight must run first, or the box is 0 by 0.
            String BGBCommand = "^FO10,100^GB" + barCodeWidth + "," + barCodeHeight + ",1,B^FS" + "^FO10,100\r\n";
            String barCode = "^BY" + narrowWidth + ",3," + 100 + "^B7N," + rowHeight + ",0," +
                columns + "," +  rows + ",N^FD" + data + "^FS";            
            String buttByte = "\r\n^XZ";           

            try
            {
                // Writes the full label to a fixed file, skipping the write if the folder does not
                // exist; only the barcode field string is returned.
                FileStream fs = new FileStream("D:\\My Documents\\PDF417.zpl", FileMode.Create, FileAccess.Write);
                StreamWriter m_streamWriter = new StreamWriter(fs);
                m_streamWriter.Write(langByte + BGBCommand + barCode + buttByte);
                m_streamWriter.Close();
                fs.Close();
            }
            catch (DirectoryNotFoundException)
            {
                // The output folder is absent on this machine; the command is still returned.
            }

            return barCode;
        }

        public Object getOffset()
        {
            return new Offset(0, 0);
        }
    }
}
