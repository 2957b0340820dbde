/*
 * Makes a throwaway test image and returns its path.
 */
using System.IO;

// Writes a small 1-bit-per-pixel .bmp: a black square of the given size.
static class Bmp
{
    public static string Write(int size)
    {
        string file = Path.Combine(Helpers.NewFolder(), "logo.bmp");
        // Each row is padded to a whole number of 4-byte words. For size 10 this is (10 + 31) / 32
        // * 4 = 4 bytes.
        int stride = ((size + 31) / 32) * 4;
        using (var w = new BinaryWriter(File.Create(file)))
        {
            w.Write((byte)'B'); w.Write((byte)'M');
            // The 62 bytes before the pixels are the 14-byte file header, the 40-byte info header
            // and two 4-byte palette entries.
            w.Write(62 + stride * size); w.Write(0); w.Write(62);
            w.Write(40); w.Write(size); w.Write(size); w.Write((short)1); w.Write((short)1);
            w.Write(0); w.Write(stride * size); w.Write(2835); w.Write(2835); w.Write(2); w.Write(0);
            // Palette entry 0 is black, so the all-zero pixel bytes written below make every pixel
            // black.
            w.Write(0x00000000); w.Write(0x00FFFFFF);
            for (int y = 0; y < size; y++)
                for (int b = 0; b < stride; b++)
                    w.Write((byte)0);
        }
        return file;
    }
}
