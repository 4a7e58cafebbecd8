/*
 * Checks the ImageSvaeToBin converter end to end: each test draws a small bitmap into a fresh temp
 * folder, runs one writer, then compares the .bin file as hyphenated hex and the -Addr.txt record
 * with expected text. The helpers Picture, Row, Bin, Record and FirstLine carry data between
 * bitmap, converter and assertions, and every path is the folder string plus a file name.
 * Converter settings such as memory type, colour depth and channel order go in through object
 * initialisers before the writer runs. Expected bytes follow from the two fixed pixels Colour and
 * White, traced in the comments below.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Xunit;

namespace TTFFONT2BIN.Tests
{
    /// <summary>
    /// Disposable so each test's folder is removed after it; xUnit makes a new instance per test,
    /// so no two tests share a folder.
    /// </summary>
    public class ImageSvaeToBinTests : IDisposable
    {
        // A=FF R=FF G=80 B=40 and opaque white.
        static readonly Color Colour = Color.FromArgb(255, 255, 128, 64);
        static readonly Color White = Color.FromArgb(255, 255, 255, 255);

        /// <summary>
        /// The trailing "/" is needed because every path here and in the converter's output is
        /// built as folder + name, with no separator added.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + "/";

        public ImageSvaeToBinTests()
        {
            // Created before any picture is saved, since Bitmap.Save does not create missing
            // folders.
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Recursive, so the .bin, -Addr.txt and picture files all go with it.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Draws a width × height bitmap pixel by pixel from the given function and saves it under
        /// the test folder, returning the full path the converter is handed.
        /// </summary>
        string Picture(string name, int width, int height, Func<int, int, Color> pixel, ImageFormat format = null)
        {
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                        bitmap.SetPixel(x, y, pixel(x, y));
                // PNG unless a format is given; the JPEG test passes ImageFormat.Jpeg so the file
                // bytes are real JPEG.
                bitmap.Save(folder + name, format ?? ImageFormat.Png);
            }
            return folder + name;
        }

        string Row(string name, params Color[] pixels)
        {
            // A one-pixel-high picture whose width is the number of colours given, e.g. Row(n,
            // Colour, White) is 2 × 1.
            return Picture(name, pixels.Length, 1, (x, y) => pixels[x]);
        }

        string Bin(string name)
        {
            // Yields uppercase hex pairs joined by hyphens, such as "08-FC", and "" for an empty
            // file, which is how the width-over-512 test checks emptiness.
            return BitConverter.ToString(File.ReadAllBytes(folder + name + ".bin"));
        }

        string[] Record(string name)
        {
            // Splits only on CRLF, so the record's lines must end in "\r\n" for Skip(1) to see the
            // extra strings as separate lines.
            return File.ReadAllText(folder + name + "-Addr.txt").Split(new[] { "\r\n" }, StringSplitOptions.None);
        }

        // The record's first line up to and with the comma before the timestamp.
        string FirstLine(string name)
        {
            string line = Record(name)[0];
            // The +1 keeps the comma itself; a line with no comma gives -1 + 1 = 0 and so an empty
            // string.
            return line.Substring(0, line.LastIndexOf(',') + 1);
        }

        void Bin2B(ImageSvaeToBin converter, string picture, int width, string removeBG)
        {
            // Fixes x 5, y 6, height 1 and the strings "2B" to "c8", "sb" and "7", so each test
            // varies only the picture, width and removeBG flag.
            converter.WriteDrawGraphicsFileToBin2B(folder, picture, 5, 6, width, 1, "2B", "c2", "c3", "c4", "c5", "c6", "c7", "c8", "sb", "7", removeBG);
        }

        [Fact]
        public void Bin2B_NorRgb565_WritesPixelsAndRecord()
        {
            Bin2B(new ImageSvaeToBin(), Row("logo#01.png", Colour, White), 2, "1");

            // In RGB565 Colour is R FF>>3 = 31, G 80>>2 = 32, B 40>>3 = 8, so 31<<11 | 32<<5 | 8 =
            // 0xFC08, stored low byte first as 08-FC; white gives FF-FF.
            Assert.Equal("08-FC-FF-FF", Bin("logo#01"));
            // The record names the picture with '#' turned to '_' and no extension, then x 5, y 6,
            // width 2, height 1, 0, the byte count 4 (2 pixels × 2 bytes), 0, the folder, the .bin
            // name, "sb" and "7".
            Assert.Equal("2B,logo_01,5,6,2,1,0,4,0," + folder + ",logo#01.bin,sb,7,", FirstLine("logo#01"));
            // The eight strings from "2B" to "c8" come back one per line after the first, in the
            // order passed.
            Assert.Equal(new[] { "2B", "c2", "c3", "c4", "c5", "c6", "c7", "c8" }, Record("logo#01").Skip(1));
        }

        [Fact]
        public void Bin2B_Depth24Rgb888_WritesThreeBytesAPixel()
        {
            ImageSvaeToBin converter = new ImageSvaeToBin { OnColorDepth = "24", OnSetRGB24Sequence = "RGB888" };
            Bin2B(converter, Row("logo#01.png", Colour, White), 2, "1");

            // RGB888 writes each pixel as blue, green, red: 40-80-FF for Colour and FF-FF-FF for
            // white, so 2 pixels take 6 bytes, the count shown in the record.
            Assert.Equal("40-80-FF-FF-FF-FF", Bin("logo#01"));
            Assert.Equal("2B,logo_01,5,6,2,1,0,6,0," + folder + ",logo#01.bin,sb,7,", FirstLine("logo#01"));
        }

        [Theory]
        [InlineData("NOR", "16", "ARGB4444", "84-FF-FF-FF-84-FF-FF-FF")]
        [InlineData("NOR", "24", "ABGR4444", "8F-F4-FF-FF-8F-F4-FF-FF")]
        [InlineData("NAND", "24", "ABGR4444", "8F-F4-FF-FF-8F-F4-FF-FF")]
        public void Bin2B_RemoveBG2_TakesTheArgbSequence(string memory, string depth, string sequence, string expected)
        {
            // Both RGB orders are "XYZ", which alone yields zero pixels, so the bytes can come
            // only from the ARGB order chosen by removeBG "2".
            ImageSvaeToBin converter = new ImageSvaeToBin { OnSetMemroyType = memory, OnColorDepth = depth, OnSetARGBSequence = sequence, OnSetRGB16Sequence = "XYZ", OnSetRGB24Sequence = "XYZ" };
            Bin2B(converter, Row("logo#01.png", Colour, White, Colour, White), 4, "2");

            // ARGB4444 packs Colour's nibbles F, F, 8, 4 into 0xFF84, written 84-FF; ABGR4444
            // packs F, 4, 8, F into 0xF48F, written 8F-F4; white is FF-FF either way.
            Assert.Equal(expected, Bin("logo#01"));
            // Four pixels at 2 bytes each give 8, at every depth and memory type here.
            Assert.Equal("2B,logo_01,5,6,4,1,0,8,0," + folder + ",logo#01.bin,sb,7,", FirstLine("logo#01"));
        }

        [Theory]
        [InlineData("RGB565", "08-FC-08-FC-08-FC-08-FC")]
        [InlineData("BGR565", "1F-44-1F-44-1F-44-1F-44")]
        public void Bin2B_Nand_RoundsTheWidthUpToFour(string sequence, string expected)
        {
            // With NAND a 3-pixel row is written as 4 pixels, 8 bytes, while the record still
            // gives width 3.
            ImageSvaeToBin converter = new ImageSvaeToBin { OnSetMemroyType = "NAND", OnSetRGB16Sequence = sequence };
            Bin2B(converter, Row("uni#02.png", Colour, Colour, Colour), 3, "1");

            // BGR565 puts blue in the top bits: 8<<11 | 32<<5 | 31 = 0x441F, written 1F-44.
            Assert.Equal(expected, Bin("uni#02"));
            Assert.Equal("2B,uni_02,5,6,3,1,0,8,0," + folder + ",uni#02.bin,sb,7,", FirstLine("uni#02"));
        }

        [Fact]
        public void Bin2B_UnknownChannelOrder_WritesZeroPixels()
        {
            // Only the 16-bit order is broken, and the default depth writes 2 bytes a pixel, so 2
            // pixels become four zero bytes.
            Bin2B(new ImageSvaeToBin { OnSetRGB16Sequence = "XYZ" }, Row("logo#01.png", Colour, White), 2, "1");

            Assert.Equal("00-00-00-00", Bin("logo#01"));
        }

        [Theory]
        [InlineData("NOR", "55-40-AA-80-55-40")]
        [InlineData("NAND", "55-40-00-00-AA-80-00-00-55-40-00-00")]
        public void Bin5_PadsRowsAndReturnsTheByteCount(string memory, string expected)
        {
            // Pixels where x + y is even are white and the rest Colour, so rows 0 and 2 start
            // white and row 1 starts with Colour.
            string picture = Picture("number_1.png", 10, 3, (x, y) => (x + y) % 2 == 0 ? White : Colour);

            int size = new ImageSvaeToBin { OnSetMemroyType = memory }.WriteDrawGraphicsFileToBin5(folder, picture, 5, 6, 10, 3, "A1", "c2", "c3", "c4", "c5", "c6", "c7", "c8", "sb", "7");

            // Read as one bit per pixel, high bit first, 55-40 is 0101010101 plus six zero bits:
            // white is 0, Colour 1, and each 10-pixel row fills 2 bytes on NOR and 4 on NAND.
            Assert.Equal(expected, Bin("number_1"));
            // The return value is the .bin length, 6 bytes for NOR and 12 for NAND.
            Assert.Equal(File.ReadAllBytes(folder + "number_1.bin").Length, size);
            // "number_1" is shortened to "number" in the record, where '#' names only have the '#'
            // replaced.
            Assert.Equal("A1,number,5,6,10,3,0," + size + ",0," + folder + ",number_1.bin,sb,7,", FirstLine("number_1"));
        }

        [Fact]
        public void Bin5_NandWidthOver512_ReturnsZero()
        {
            string picture = Picture("wide_1.png", 513, 1, (x, y) => Colour);

            // A 513-pixel NAND row is refused.
            int size = new ImageSvaeToBin { OnSetMemroyType = "NAND" }.WriteDrawGraphicsFileToBin5(folder, picture, 0, 0, 513, 1, "A1", "", "", "", "", "", "", "", "sb", "7");

            Assert.Equal(0, size);
            // The .bin still exists, since Bin would throw otherwise, but holds no bytes.
            Assert.Equal("", Bin("wide_1"));
        }

        [Fact]
        public void JpgCmd88_KeepsTheFileBytes()
        {
            string picture = Picture("photo#03.jpg", 4, 2, (x, y) => Colour, ImageFormat.Jpeg);
            byte[] file = File.ReadAllBytes(picture);

            // The final "1" is the same removeBG-style flag the 2B writer takes; the JPEG bytes
            // are expected unchanged regardless.
            new ImageSvaeToBin().WriteJPGFileToBinCMD88(folder, picture, 5, 6, 4, 2, "88", "c2", "c3", "c4", "c5", "c6", "c7", "c8", "sb", "7", "1");

            // The .bin is a byte-for-byte copy of the JPEG file.
            Assert.Equal(file, File.ReadAllBytes(folder + "photo#03.bin"));
            // The byte count is the JPEG file's length rather than a pixel-derived size.
            Assert.Equal("88,photo_03,5,6,4,2,0," + file.Length + ",0," + folder + ",photo#03.bin,sb,7,", FirstLine("photo#03"));
        }

        [Theory]
        [InlineData("NOR", "16", 3)]
        [InlineData("NOR", "24", 3)]
        [InlineData("NAND", "16", 4)]
        public void Button_WritesPixelsAndRecord(string memory, string depth, int pixels)
        {
            // This writer takes an in-memory Bitmap, not a path, and the separate name
            // "btn_01.png" decides the .bin and record names.
            Bitmap button = new Bitmap(3, 1);
            for (int x = 0; x < 3; x++)
                button.SetPixel(x, 0, Colour);

            new ImageSvaeToBin { OnSetMemroyType = memory, OnColorDepth = depth }.WriteDrawGraphicsFileToBinButton(folder, button, "btn_01.png", 5, 6, 3, 1, "2B", "c2", "c3", "c4", "c5", "btn");

            // Depth 24 still gives 2-byte RGB565 pixels here, and NAND rounds 3 pixels up to 4.
            Assert.Equal(string.Join("-", Enumerable.Repeat("08-FC", pixels)), Bin("btn_01"));
            // The record's first line ends right after the .bin name and counts pixels × 2 bytes.
            Assert.Equal("2B,btn_01,5,6,3,1,0," + pixels * 2 + ",0," + folder + ",btn_01.bin,", FirstLine("btn_01"));
            // Only the five strings "2B" to "c5" follow the first line.
            Assert.Equal(new[] { "2B", "c2", "c3", "c4", "c5" }, Record("btn_01").Skip(1));
        }

        [Fact]
        public void HW_Nor_KeepsTheFileBytes()
        {
            string picture = Row("hw_05.png", Colour, White, Colour);

            new ImageSvaeToBin().WriteDrawGraphicsFileToBin_HW(folder, picture, 5, 6, 3, 1, "B5", "c2", "c3", "c4", "c5", "c6", "c7", "c8", "hw");

            // On NOR the .bin holds the PNG file's own bytes.
            Assert.Equal(File.ReadAllBytes(picture), File.ReadAllBytes(folder + "hw_05.bin"));
            // The count is 12, 3 pixels × 4 bytes, not the copied file's length, and the record
            // names the picture "05", the part after the underscore.
            Assert.Equal("B5,05,5,6,3,1,0,12,0," + folder + ",hw_05.bin,", FirstLine("hw_05"));
        }

        [Theory]
        [InlineData("16", 4)]
        [InlineData("24", 3)]
        public void HW_Nand_WritesArgb8888(string depth, int width)
        {
            string picture = Picture("hw_05.png", width, 1, (x, y) => Colour);

            new ImageSvaeToBin { OnSetMemroyType = "NAND", OnColorDepth = depth }.WriteDrawGraphicsFileToBin_HW(folder, picture, 5, 6, width, 1, "B5", "c2", "c3", "c4", "c5", "c6", "c7", "c8", "hw");

            // The rounded width holds 4 pixels. The second is a copy of the picture's own.
            byte[] bin = File.ReadAllBytes(folder + "hw_05.bin");
            // Both widths round to 4 pixels of 4 bytes, 16 bytes in all, at either depth.
            Assert.Equal(16, bin.Length);
            // Colour as ARGB8888 stored blue, green, red, alpha.
            Assert.Equal("40-80-FF-FF", BitConverter.ToString(bin, 4, 4));
            Assert.Equal("B5,05,5,6," + width + ",1,0,16,0," + folder + ",hw_05.bin,", FirstLine("hw_05"));
        }

        // Converting the same name again replaces the .bin file whole.
        [Theory]
        [InlineData("2B")]
        [InlineData("5")]
        [InlineData("HW")]
        public void SecondSmallerConversion_LeavesTheNewLength(string writer)
        {
            // One converter writes a 16 × 16 picture and then a 1 × 1 one under the same name.
            ImageSvaeToBin converter = new ImageSvaeToBin();
            int expected = 0;
            foreach (int size in new[] { 16, 1 })
            {
                // Each pass overwrites the picture file too, so the HW branch's expected length is
                // the second PNG's.
                string picture = Picture("pic_1#1.png", size, size, (x, y) => Colour);
                if (writer == "2B")
                {
                    converter.WriteDrawGraphicsFileToBin2B(folder, picture, 0, 0, size, size, "2B", "", "", "", "", "", "", "", "sb", "7", "1");
                    // For the 1 × 1 pass this is 1 × 1 × 2 = 2 bytes.
                    expected = size * size * 2;
                }
                else if (writer == "5")
                {
                    expected = converter.WriteDrawGraphicsFileToBin5(folder, picture, 0, 0, size, size, "A1", "", "", "", "", "", "", "", "sb", "7");
                }
                else
                {
                    converter.WriteDrawGraphicsFileToBin_HW(folder, picture, 0, 0, size, size, "B5", "", "", "", "", "", "", "", "hw");
                    expected = File.ReadAllBytes(picture).Length;
                }
            }

            // A .bin left at its first length, or only partly overwritten, would fail here.
            Assert.Equal(expected, File.ReadAllBytes(folder + "pic_1#1.bin").Length);
        }

        [Fact]
        public void Arc2_WritesTheRecordOnly()
        {
            string picture = Picture("icon_03_a.png", 4, 3, (x, y) => Colour);

            // Width and height 2, 2 are passed although the picture is 4 × 3.
            new ImageSvaeToBin().WriteDrawArc2ToFileInfo(folder, picture, 5, 6, 2, 2, "A2", "c2", "c3", "c4", "c5", "c6", "c7", "c8");

            // This writer produces the record only, no .bin.
            Assert.False(File.Exists(folder + "icon_03_a.bin"));
            // 24 equals the picture's 4 × 3 pixels at 2 bytes each, while the width and height
            // fields keep the 2, 2 passed.
            Assert.Equal("A2,icon_03,5,6,2,2,0,24,0," + folder + ",icon_03_a.bin,", FirstLine("icon_03_a"));
        }

        // Each command writer is called with its number fields set to 1, 2, 3, ... in parameter order.
        string Shape()
        {
            // A single-pixel picture; only its name matters, and "shape_01_a" appears in records
            // as "shape_01".
            return Row("shape_01_a.png", Colour);
        }

        void AssertCommandRecord(int result, string expected)
        {
            // Each command writer returns 0 when it writes a record.
            Assert.Equal(0, result);
            Assert.Equal(expected, FirstLine("shape_01_a"));
            Assert.Equal(new[] { "c1", "c2", "c3", "c4", "c5", "c6", "c7", "c8" }, Record("shape_01_a").Skip(1));
        }

        [Theory]
        [InlineData(0xE0)]
        [InlineData(0xE3)]
        public void Bin6_WritesItsFields(int command)
        {
            int result = new ImageSvaeToBin().WriteDrawGraphicsFileToBin6(folder, Shape(), command, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, "c1", "c2", "c3", "c4", "c5", "c6", "c7", "c8");

            // After its 14 numbers the Bin6 line ends with an empty field before the timestamp.
            AssertCommandRecord(result, command.ToString("X2") + ",shape_01,1,2,3,4,5,6,7,8,9,10,11,12,13,14,,");
        }

        [Fact]
        public void B0_WritesItsFields()
        {
            int result = new ImageSvaeToBin().WriteDrawGraphicsFileToBinB0(folder, Shape(), 0xB0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, "c1", "c2", "c3", "c4", "c5", "c6", "c7", "c8");

            // B0 lists its 17 numbers, then three zeros.
            AssertCommandRecord(result, "B0,shape_01,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,0,0,0,");
        }

        [Fact]
        public void B1_WritesItsFields()
        {
            int result = new ImageSvaeToBin().WriteDrawGraphicsFileToBinB1(folder, Shape(), 0xB1, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, "c1", "c2", "c3", "c4", "c5", "c6", "c7", "c8");

            // B1 also ends with three zeros, after 16 numbers.
            AssertCommandRecord(result, "B1,shape_01,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,0,0,0,");
        }

        // Background colour 9-11, foreground colour 12-14, width 15.
        [Theory]
        [InlineData(0xE4, "1,2,3,4,5,6,7,8,9,10,11,15")]
        [InlineData(0xE5, "1,2,3,4,5,6,7,8,12,13,14,15")]
        [InlineData(0xE6, "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15")]
        public void E456_TakesTheColoursItsCommandNames(int command, string fields)
        {
            // E4 keeps only the background colour, E5 only the foreground and E6 both, with the
            // width 15 last in each case.
            int result = new ImageSvaeToBin().WriteDrawGraphicsFileToBinE456(folder, Shape(), command, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, "c1", "c2", "c3", "c4", "c5", "c6", "c7", "c8");

            AssertCommandRecord(result, command.ToString("X2") + ",shape_01," + fields + ",0,0,0,");
        }

        // Background colour 9-11, foreground colour 12-14, width 15.
        [Theory]
        [InlineData(0xE7, "1,2,3,4,5,6,7,8,9,10,11,15")]
        [InlineData(0xE8, "1,2,3,4,5,6,7,8,12,13,14,15")]
        [InlineData(0xE9, "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15")]
        [InlineData(0x83, "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15")]
        public void E789_TakesTheColoursItsCommandNames(int command, string fields)
        {
            // 0x83 is passed through the same way as E9, keeping both colours.
            int result = new ImageSvaeToBin().WriteDrawGraphicsFileToBinE789(folder, Shape(), command, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, "c1", "c2", "c3", "c4", "c5", "c6", "c7", "c8");

            AssertCommandRecord(result, command.ToString("X2") + ",shape_01," + fields + ",0,0,0,");
        }

        // Background colour 13-15, foreground colour 16-18, width 19.
        [Theory]
        [InlineData(0xEA, "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,19")]
        [InlineData(0xEB, "1,2,3,4,5,6,7,8,9,10,11,12,16,17,18,19")]
        [InlineData(0xEC, "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19")]
        public void EABC_TakesTheColoursItsCommandNames(int command, string fields)
        {
            // Same pattern as E456, with four more leading fields before the colours.
            int result = new ImageSvaeToBin().WriteDrawGraphicsFileToBinEABC(folder, Shape(), command, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, "c1", "c2", "c3", "c4", "c5", "c6", "c7", "c8");

            AssertCommandRecord(result, command.ToString("X2") + ",shape_01," + fields + ",0,0,0,");
        }

        // Background colour 13-15, foreground colour 16-18, width 19.
        [Theory]
        [InlineData(0xED, "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,19")]
        [InlineData(0xEE, "1,2,3,4,5,6,7,8,9,10,11,12,16,17,18,19")]
        [InlineData(0xEF, "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19")]
        public void EDEF_TakesTheColoursItsCommandNames(int command, string fields)
        {
            int result = new ImageSvaeToBin().WriteDrawGraphicsFileToBinEDEF(folder, Shape(), command, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, "c1", "c2", "c3", "c4", "c5", "c6", "c7", "c8");

            AssertCommandRecord(result, command.ToString("X2") + ",shape_01," + fields + ",0,0,0,");
        }

        // Background colour 17-19, foreground colour 20-22, width 23.
        [Theory]
        [InlineData(0xF0, "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,23")]
        [InlineData(0xF1, "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,20,21,22,23")]
        public void F0F1_TakesTheColourItsCommandNames(int command, string fields)
        {
            // F0 keeps the background colour and F1 the foreground; unlike the E writers neither
            // keeps both.
            int result = new ImageSvaeToBin().WriteDrawGraphicsFileToBinF0F1(folder, Shape(), command, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, "c1", "c2", "c3", "c4", "c5", "c6", "c7", "c8");

            AssertCommandRecord(result, command.ToString("X2") + ",shape_01," + fields + ",0,0,0,");
        }

        // Background colour 21-23, foreground colour 24-26, width 27.
        [Theory]
        [InlineData(0xF2, "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,27")]
        [InlineData(0xF3, "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,24,25,26,27")]
        public void F2F3_TakesTheColourItsCommandNames(int command, string fields)
        {
            // As for F0F1, with four more leading fields, so the colours start at 21.
            int result = new ImageSvaeToBin().WriteDrawGraphicsFileToBinF2F3(folder, Shape(), command, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, "c1", "c2", "c3", "c4", "c5", "c6", "c7", "c8");

            AssertCommandRecord(result, command.ToString("X2") + ",shape_01," + fields + ",0,0,0,");
        }

        [Fact]
        public void F4_WritesItsFields()
        {
            int result = new ImageSvaeToBin().WriteDrawGraphicsFileToBinF4(folder, Shape(), 0xF4, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, "c1", "c2", "c3", "c4", "c5", "c6", "c7", "c8");

            // F4's line ends directly after its 17 numbers, without the three zeros.
            AssertCommandRecord(result, "F4,shape_01,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,");
        }

        [Fact]
        public void F5_WritesItsFields()
        {
            int result = new ImageSvaeToBin().WriteDrawGraphicsFileToBinF5(folder, Shape(), 0xF5, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, "c1", "c2", "c3", "c4", "c5", "c6", "c7", "c8");

            // F5 also ends after its numbers, here 19.
            AssertCommandRecord(result, "F5,shape_01,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,");
        }

        [Fact]
        public void F6_WritesItsFields()
        {
            int result = new ImageSvaeToBin().WriteDrawGraphicsFileToBinF6(folder, Shape(), 0xF6, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, "c1", "c2", "c3", "c4", "c5", "c6", "c7", "c8");

            // F6 ends its 22 numbers with an empty field, as Bin6 does.
            AssertCommandRecord(result, "F6,shape_01,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,,");
        }

        [Fact]
        public void CommandWriters_UnknownCommand_LeaveAnEmptyRecord()
        {
            ImageSvaeToBin converter = new ImageSvaeToBin();
            string shape = Shape();
            // The eight strings are shared so every writer in the list gets the same tail.
            string[] c = { "c1", "c2", "c3", "c4", "c5", "c6", "c7", "c8" };
            // Each writer gets command 0, which none of the theories above use.
            Action[] writers =
            {
                () => converter.WriteDrawGraphicsFileToBin6(folder, shape, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, c[0], c[1], c[2], c[3], c[4], c[5], c[6], c[7]),
                () => converter.WriteDrawGraphicsFileToBinE456(folder, shape, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, c[0], c[1], c[2], c[3], c[4], c[5], c[6], c[7]),
                () => converter.WriteDrawGraphicsFileToBinE789(folder, shape, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, c[0], c[1], c[2], c[3], c[4], c[5], c[6], c[7]),
                () => converter.WriteDrawGraphicsFileToBinEABC(folder, shape, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, c[0], c[1], c[2], c[3], c[4], c[5], c[6], c[7]),
                () => converter.WriteDrawGraphicsFileToBinEDEF(folder, shape, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, c[0], c[1], c[2], c[3], c[4], c[5], c[6], c[7]),
                () => converter.WriteDrawGraphicsFileToBinF0F1(folder, shape, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, c[0], c[1], c[2], c[3], c[4], c[5], c[6], c[7]),
                () => converter.WriteDrawGraphicsFileToBinF2F3(folder, shape, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, c[0], c[1], c[2], c[3], c[4], c[5], c[6], c[7]),
            };

            foreach (Action writer in writers)
            {
                // "old" is written first so that a writer leaving the file untouched would fail
                // the check.
                File.WriteAllText(folder + "shape_01_a-Addr.txt", "old");
                writer();
                // An unknown command still truncates the record to empty rather than leaving the
                // earlier content.
                Assert.Equal("", File.ReadAllText(folder + "shape_01_a-Addr.txt"));
            }
        }

        [Fact]
        public void ImageToBuffer_EncodesThePicture()
        {
            using (Bitmap picture = new Bitmap(2, 1))
            {
                picture.SetPixel(0, 0, Colour);
                picture.SetPixel(1, 0, White);

                // ImageToBuffer is static and encodes the bitmap in the given format.
                byte[] data = ImageSvaeToBin.ImageToBuffer(picture, ImageFormat.Png);

                using (Bitmap decoded = new Bitmap(new MemoryStream(data)))
                {
                    // The PNG round trip keeps the exact ARGB of both pixels, including Colour's
                    // 128 and 64.
                    Assert.Equal(Colour.ToArgb(), decoded.GetPixel(0, 0).ToArgb());
                    Assert.Equal(White.ToArgb(), decoded.GetPixel(1, 0).ToArgb());
                }
            }
            // A null image gives null rather than an exception.
            Assert.Null(ImageSvaeToBin.ImageToBuffer(null, ImageFormat.Png));
        }
    }
}
