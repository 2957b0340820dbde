/*
 * Sizes a Codabar symbol by counting data characters in two groups with different module costs:
 * digits with '-', and the punctuation set. Characters in neither set add nothing. getNarrowWidth
 * fills both counters and derives a clamped narrowWidth, which the width and height calls then
 * read.
 */
namespace BarCodeDetails
{   
    class Codabar:IBarCodeItem
    {
        private string data;
        private int numberOfNumbers;
        private int numberOfControlChars;
        /// <summary>
        /// '-' is costed with the digits, not with the punctuation set.
        /// </summary>
        private string numbers = "1234567890-";
        private string controlCharacters = "$:/+.";
        private int numbersCounter;
        private int controlCharCounter;
        private int barCodeWidth;
        private int narrowWidth;
        private int width;
        private int height;

        public Codabar(int width, string data, int height)
        {
            this.width = width;
            this.data = data;
            this.height= height;
        }

        public int getNarrowWidth()
        {          
            getNumbersLength();       

            getControlCharLength();

            // 21 fixed modules, 11 per punctuation character and 10 per digit. Example: "12-3$"
            // counts 4 digits and 1 punctuation character, so 72 modules, and width 400 gives 5.
            narrowWidth = width / (11 * numberOfControlChars + 10 * numberOfNumbers + 21);
          
            if (narrowWidth < 1)
                narrowWidth = 1;
            if (narrowWidth > 10)
                narrowWidth = 10;
            return narrowWidth;
        }

        private void getControlCharLength()
        {
            controlCharCounter = controlCharacters.Length;

            for (int i = 0; i <= data.Length - 1; i++)
            {
                char currentChar = data[i];
                for (int j = 0; j <= controlCharacters.Length - 1; j++)
                {
                    char currentValidSymbol = controlCharacters[j];
                    if (currentChar == currentValidSymbol)
                    {
                        // The break keeps each data character from being counted more than once.
                        numberOfControlChars++;
                        break;
                    }
                }
            }
        }

        private void getNumbersLength()
        {
            numbersCounter = numbers.Length;

            for (int i = 0; i <= data.Length - 1; i++)
            {
                char currentChar = data[i];
                for (int j = 0; j <= numbers.Length - 1; j++)
                {
                    char currentValidSymbol = numbers[j];
                    if (currentChar == currentValidSymbol)
                    {
                        numberOfNumbers++;
                        break;
                    }
                }
            }
        }

        public int getActualBarCodeWidth()
        {
            // Example continued: 5 * 72 = 360.
            barCodeWidth = narrowWidth * (11 * numberOfControlChars + 10 * numberOfNumbers + 21);
            return barCodeWidth;
        }

        public int getActualBarCodeHeight()
        {
            // Adds to the stored height without changing it.
            return height + (8 * narrowWidth) + 5;
        }
    }
}
