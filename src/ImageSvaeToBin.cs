/*
 * Turns picture files into data for a display device. Most public methods take a folder path and a
 * picture file, may write a .bin file of pixel data, and write a companion "-Addr.txt" record
 * named after the picture. Colour pictures are either copied byte for byte or scaled with GDI+,
 * read as 32-bit blue, green, red, alpha bytes and repacked into a 16-, 24- or 32-bit layout,
 * chosen by a format enum or by an order name such as "BGR565"; a separate path packs one bit per
 * pixel. The depth, memory-type and channel-order properties are shared state that the converters
 * read, so they must be set before a write call. Each file-writing method first stores the output
 * folder and bare name in binFilePath and binFilename, and the converters build the .bin path from
 * those fields, while many methods write no pixels and only record command numbers, colours and up
 * to eight command strings.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace TTFFONT2BIN
{
   /// <summary>
   /// One instance can handle many pictures in turn: the colour settings persist between calls,
   /// while every public method that writes a file overwrites binFilePath and binFilename at its
   /// start, before any converter runs.
   /// </summary>
   public class ImageSvaeToBin
    {
        #region 變數

        /// <summary>
        /// Output folder and picture name without extension, shared by the public methods and the
        /// private converters, which all open binFilePath + binFilename + ".bin". The folder is
        /// joined with no separator, so it must end with one: "C:\out\" and "logo.png" give
        /// "C:\out\logo.bin", while "C:\out" gives "C:\outlogo.bin".
        /// </summary>
        string binFilename, binFilePath;
        /// <summary>
        /// Bytes-per-pixel switch for the converters: only the exact string "24" selects the 3-byte
        /// paths; "16", "32", "" or any other value takes the 2-byte branch, and the hex text then
        /// wraps every 16 values instead of 24.
        /// </summary>
        private string _onColorDepth = "16";

        /// <summary>
        /// Stored as given, with no check. The converters compare it on every pixel, so changing it
        /// between two write calls changes the layout of the next file but not one already written.
        /// </summary>
        public string OnColorDepth
        {
            get { return _onColorDepth; }
            set { _onColorDepth = value; }
        }

        /// <summary>
        /// Memory-type selector. WriteDrawGraphicsFileToBin2B, the Button writer and the _HW writer
        /// test for exactly "NOR" and treat every other value as NAND. numberBmpToBin tests for
        /// exactly "NAND" and treats every other value as NOR. A value such as "nand" therefore
        /// gives NAND colour output but NOR-style 8-pixel rounding for one-bit pictures.
        /// </summary>
        private string _onSetMemroyType = "NOR";

        public string OnSetMemroyType
        {
            get { return _onSetMemroyType; }
            set { _onSetMemroyType = value; }
        }

        //20091104
        private string _onSetRGB16Sequence = "RGB565";

        /// <summary>
        /// Channel order for 2-byte colour output. WriteDrawGraphicsFileToBin2B reads it when depth
        /// is not "24", and the Button writer reads it at any depth. Values are the six orderings
        /// of R, G and B followed by "565", such as "BGR565". An 888 name stored here is packed as
        /// 24 bits, but at depth "16" only its low 2 bytes are written.
        /// </summary>
        public string OnSetRGB16Sequence
        {
            get { return _onSetRGB16Sequence; }
            set { _onSetRGB16Sequence = value; }
        }

        /// <summary>
        /// Channel order used by WriteDrawGraphicsFileToBin2B at depth "24": one of the six "888"
        /// orderings, "ARGB8565" or "ARGBx888". A name that no converter case lists leaves every
        /// packed value at 0, so the .bin holds only zero bytes, and the hex text has no type name
        /// and no values.
        /// </summary>
        private string _onSetRGB24Sequence = "RGB888";
        public string OnSetRGB24Sequence
        {
            get { return _onSetRGB24Sequence; }
            set { _onSetRGB24Sequence = value; }
        }

        /// <summary>
        /// The six 4444 orders all put alpha in the top 4 bits and differ only in the order of the
        /// three colour nibbles below it. "ARGB8565" and "ARGBx888" are also accepted here; they
        /// write 3 bytes at depth "24" and 2 otherwise.
        /// </summary>
        private string _onSetARGBSequence = "ARGB4444";

        /// <summary>
        /// This is used only when removeBG is "2". Every ARGB4444-family name is written as 2 bytes
        /// per pixel, at a depth of "24" too.
        /// </summary>
        public string OnSetARGBSequence
        {
            get { return _onSetARGBSequence; }
            set { _onSetARGBSequence = value; }
        }
        #endregion


        #region 功能

        /// <summary>
        /// Bit layouts for the enum-driven converters. Each converter's switch packs a pixel into
        /// the int reg for the formats it lists. ARGB_8888 has a case only in
        /// ImageToCode_OnPictureBin_NAND, which writes it as 4 bytes whatever the depth.
        /// </summary>
        private enum TransformColorFormats
        {
            RGB_332 = 0,

            // Standard 16 bit RGB: 5 bits red, 6 bits green, 5 bits blue
            RGB_565 = 1,

            // Standard 32 bit ARGB with 8 bits per channel
            ARGB_8888 = 2,

            // Standard 16 bit ARGB: alpha + 4 bits red, 4 bits green, 4 bits blue
            ARGB_4444 = 3,

            // Standard 24 bit RGB: 8 bits red, 8 bits green, 8 bits blue
            RGB_888 = 4,

            // Uncommon 24 bit ARGB: 8 bits alpha, 5 bits red, 6 bits green, 5 bits blue
            ARGB_8565 = 5,
            /// <summary>
            /// Packs the same 24 bits as RGB_888, red high and blue low, with the alpha byte left
            /// out. Both formats write 3 bytes at depth "24" and 2 otherwise.
            /// </summary>
            ARGB_888 = 6

        }

        /// <summary>
        /// Nothing to set up: defaults come from the field initialisers, which give depth "16",
        /// memory "NOR" and the RGB565, RGB888 and ARGB4444 orders.
        /// </summary>
        public ImageSvaeToBin()
        {
        }


        /// <summary>
        /// Writes only the text record for this control; no .bin file is produced. The picture is
        /// opened only to check that it loads and to take its pixel count for the size field.
        /// Record fields in order: romCmd, the first two '_' parts of the name, controlX, controlY,
        /// width, height, 0, size, 0, folder, .bin name and timestamp. Then romCmd and cmd2 to cmd8
        /// follow, each on its own line.
        /// </summary>
        public void WriteDrawArc2ToFileInfo(string filepath, string fileName, int controlX, int controlY, int width, int height,
            string romCmd,string cmd2,string cmd3,string cmd4,string cmd5,string cmd6,string cmd7,string cmd8)
        {
            binFilePath = filepath;
            binFilename = Path.GetFileNameWithoutExtension(fileName);
           
            // Image.FromFile keeps the picture file open until the Image is disposed, which
            // happens at the end of the method.
            System.Drawing.Image p = System.Drawing.Image.FromFile(fileName);
            // Only a zero-sized image is caught here; a missing or unreadable file makes FromFile
            // throw before this check.
            if (p.Width == 0 || p.Height == 0)
            {
                // The message box is modal. After it closes, the method returns with no record
                // written.
                MessageBox.Show("Error!\nNo image loaded or unsupported image format.");
                return;
            }
     
            string removeExtension1 = Path.GetFileNameWithoutExtension(fileName);//20180702

            // A StreamWriter opened on a path creates the record or overwrites an old one, so
            // rerunning on the same picture replaces its record instead of appending. The name is
            // the picture name plus "-Addr.txt": "arc_01.png" gives "arc_01-Addr.txt".
            using (StreamWriter sw = new StreamWriter(binFilePath + removeExtension1 + "-Addr.txt")) //20180702
            {
                sw.Write(romCmd);
                sw.Write(",");


                // The name must contain at least one '_'. For "arc" Split returns one element, so
                // splitArray[1] throws IndexOutOfRangeException after romCmd and a comma are
                // already written. For "arc_01_big" only "arc_01" is written, and parts after the
                // second '_' are dropped.
                string[] splitArray = removeExtension1.Split('_');
                sw.Write(splitArray[0] + "_" + splitArray[1]);

                sw.Write(",");

                sw.Write(controlX);
                sw.Write(",");
                sw.Write(controlY);

                sw.Write(",");
                sw.Write(width);
                sw.Write(",");
                sw.Write(height);
                sw.Write(",");
                sw.Write("0");
                sw.Write(",");
                // The size comes from the loaded picture at 2 bytes per pixel, not from the width
                // and height arguments: a 100 x 50 file gives 10000 even when width and height are
                // 200 and 100.
                sw.Write((p.Width * p.Height)*2);  // bmp size
                sw.Write(",");
                sw.Write("0");
                sw.Write(",");
                sw.Write(binFilePath);
                sw.Write(",");
                sw.Write(removeExtension1 + ".bin");
                sw.Write(",");
                // In a custom format string, '/' and ':' are replaced by the current culture's
                // date and time separators, so the timestamp text can differ between machines.
                sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                // The comma-separated line ends here with CRLF. Each command string then follows
                // on its own line, and no line break is written after the last one.
                sw.Write("\r\n");
                sw.Write(romCmd);
                sw.Write("\r\n");
                sw.Write(cmd2);
                sw.Write("\r\n");
                sw.Write(cmd3);
                sw.Write("\r\n");
                sw.Write(cmd4);
                sw.Write("\r\n");
                sw.Write(cmd5);
                sw.Write("\r\n");
                sw.Write(cmd6);
                sw.Write("\r\n");
                sw.Write(cmd7);
                sw.Write("\r\n");
                sw.Write(cmd8);
                sw.Close();
                sw.Dispose();
            }


            p.Dispose();
        }

        /// <summary>
        /// Writes a one-bit-per-pixel .bin for the picture through numberBmpToBin, plus a record
        /// whose size field is the byte count that call returns. Unlike the colour writers, the
        /// record's second field is only the part of the name before the first '_', and sbName and
        /// sbNameId come before the timestamp. Returns that byte count, or 0 when the image has
        /// zero size.
        /// </summary>
        public int WriteDrawGraphicsFileToBin5(string filepath, string fileName, int controlX, int controlY, int width, int height,string romCmd, 
            string cmd2, string cmd3, string cmd4, string cmd5, string cmd6, string cmd7, string cmd8,string sbName, string sbNameId)
        {
            binFilePath = filepath;
            binFilename = Path.GetFileNameWithoutExtension(fileName);
     
            System.Drawing.Image p = System.Drawing.Image.FromFile(fileName);
            int size = 0;
            if (p.Width == 0 || p.Height == 0)
            {
                MessageBox.Show("Error!\nNo image loaded or unsupported image format.");
                return 0;
            }
            
            // numberBmpToBin reopens the picture from its path instead of using p, and writes to
            // the same .bin path the colour converters use. For a 10 x 4 picture in NOR mode, each
            // row is padded to 16 bits, so size is 4 * 16 / 8 = 8.
            size = numberBmpToBin(fileName, binFilePath + binFilename + ".bin");

             string removeExtension1 = Path.GetFileNameWithoutExtension(fileName);//20180702
            using (StreamWriter sw = new StreamWriter(binFilePath + removeExtension1 + "-Addr.txt"))//20180702
            {
                sw.Write(romCmd);
                sw.Write(",");


                string[] splitArray = removeExtension1.Split('_');
                // Only the first '_' part is kept, so "logo_1_a" gives "logo". With no '_' the
                // whole name is written, because Split then returns a single element and index 0
                // always exists.
                sw.Write(splitArray[0]);

                sw.Write(",");
                sw.Write(controlX);
                sw.Write(",");
                sw.Write(controlY);
                sw.Write(",");
                sw.Write(width);
                sw.Write(",");
                sw.Write(height);
                sw.Write(",");
                sw.Write("0");
                sw.Write(",");
                sw.Write(size);
                sw.Write(",");
                sw.Write("0");
                sw.Write(",");
                sw.Write(binFilePath);
                sw.Write(",");
                sw.Write(removeExtension1 + ".bin");
                sw.Write(",");
                // sbName and sbNameId are written as given; an empty string leaves an empty field
                // between two commas.
                sw.Write(sbName);
                sw.Write(",");
                sw.Write(sbNameId);
                sw.Write(",");
                sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                sw.Write("\r\n");
                sw.Write(romCmd);
                sw.Write("\r\n");
                sw.Write(cmd2);
                sw.Write("\r\n");
                sw.Write(cmd3);
                sw.Write("\r\n");
                sw.Write(cmd4);
                sw.Write("\r\n");
                sw.Write(cmd5);
                sw.Write("\r\n");
                sw.Write(cmd6);
                sw.Write("\r\n");
                sw.Write(cmd7);
                sw.Write("\r\n");
                sw.Write(cmd8);
                sw.Close();
                sw.Dispose();
                    
            }

            p.Dispose();
            // Returns the .bin byte count. It is 0 only after the zero-size guard, or for a NAND
            // picture wider than 512 pixels, for which numberBmpToBin writes no bytes.
            return size;
        }

        /// <summary>
        /// Enum-driven converter without row rounding. It scales the picture to width x height,
        /// packs every pixel into the chosen format, writes the packed bytes row by row to the
        /// shared .bin path, and returns the same values as C-style hex text. No padding is added,
        /// so the file is width * height pixels at 2 or 3 bytes each, depending on depth and
        /// format.
        /// </summary>
        private string ImageToCode_OnPictureBin(TransformColorFormats format, Image imagefile,int width, int height, string controlname)
        {
            int wid_in, high_in;
            Image image_in = imagefile;
            wid_in = width;
            high_in = height;

            StringBuilder sb = new StringBuilder();
            string format2 = "";


            // The type name and the printed digit count depend only on format, not on depth:
            // RGB_565 and ARGB_4444 print 4 hex digits, and the 24-bit formats print 6. A format
            // without a case here, such as ARGB_8888, adds no type name and leaves format2 empty,
            // so its values add nothing to the text.
            switch (format)
            {
                case TransformColorFormats.RGB_565:
                case TransformColorFormats.ARGB_4444:
                    sb.Append("uint16_t");
                    format2 = "0x{0:x4}, ";
                    break;
                case TransformColorFormats.RGB_888:
                    sb.Append("uint24_t");
                    format2 = "0x{0:x6}, ";
                    break;
                case TransformColorFormats.ARGB_8565:
                    sb.Append("uint24_t");
                    format2 = "0x{0:x6}, ";
                    break;
                case TransformColorFormats.ARGB_888:
                    sb.Append("uint24_t");
                    format2 = "0x{0:x6}, ";
                    break;

            }
            // The text opens as the type name, then " image = {", a line break and a tab, for
            // example "uint16_t image = {".
            sb.Append(" image = {" + Environment.NewLine + "\t");

            // new Bitmap(Image, int, int) draws the picture scaled to the given size into a 32-bit
            // ARGB bitmap. The loop below therefore reads 4 bytes per pixel, and the output
            // follows the requested size, not the file's size: a 64 x 64 file with width and
            // height 32 gives 1024 pixels.
            using (Bitmap Newimg = new Bitmap(image_in, wid_in, high_in))
             {
                 int g = 0;
                 int reg = 0;

                 Rectangle rect = new Rectangle(0, 0, Newimg.Width, Newimg.Height);
                 // The pixels are copied once into rgbValues, so the loop indexes a managed array
                 // instead of calling GDI+ for each pixel.
                 BitmapData sourceData = Newimg.LockBits(rect, ImageLockMode.ReadWrite, Newimg.PixelFormat);
                IntPtr bPtr = sourceData.Scan0;
                 // For a 32-bit bitmap the stride is width * 4 with no gap between rows, which is
                 // why a pixel can be found at (y * width + x) * 4. A 10-pixel-wide bitmap has a
                 // 40-byte stride and 40 * height bytes in all.
                 int bytes = sourceData.Stride * Newimg.Height;
                 byte[] rgbValues = new byte[bytes];
                 System.Runtime.InteropServices.Marshal.Copy(bPtr, rgbValues, 0, bytes);

                 // 取得一個 RGB 值
                 int pixelrgb = 0;

                 // FileMode.Create replaces any older .bin of the same name, so a smaller new
                 // picture leaves no stale bytes at the end of the file.
                 FileStream fileStream = File.Open(binFilePath + binFilename + ".bin", FileMode.Create, FileAccess.Write);
                 BinaryWriter writer = new BinaryWriter(fileStream);

                 for (int y = 0; y < Newimg.Height; y++)
                 {
                     for (int x = 0; x < Newimg.Width; x++)
                     {
                        // Format32bppArgb memory stores each pixel as blue, green, red, alpha, so
                        // offset +0 is blue, +1 green, +2 red and +3 alpha. For width 10, x = 3
                        // and y = 2, pixelrgb = (20 + 3) * 4 = 92.
                        pixelrgb = (y * Newimg.Width + x) * 4;//20190816 原為3


                         switch (format)
                         {
                             case TransformColorFormats.ARGB_4444:

                                 // ARGB_4444 keeps the top 4 bits of each channel: alpha in bits
                                 // 15-12, red in 11-8, green in 7-4 and blue in 3-0. A=255, R=255,
                                 // G=128, B=64 gives 0xF000 | 0x0F00 | 0x0080 | 0x0004 = 0xFF84.
                                 reg = (rgbValues[pixelrgb + 3] >> 4 << 12) | (rgbValues[pixelrgb + 2] >> 4 << 8) |
                                  (rgbValues[pixelrgb + 1] >> 4 << 4) | (rgbValues[pixelrgb] >> 4 << 0);
                                 break;


                             case TransformColorFormats.RGB_565:

                                 // RGB_565 keeps 5 bits of red, 6 of green and 5 of blue, and
                                 // drops alpha. For R=255, G=128, B=64: 31 << 11 = 0xF800, 32 << 5
                                 // = 0x0400 and 8 = 0x0008, so reg = 0xFC08.
                                 reg = ((rgbValues[pixelrgb + 2] >> 3 << 11) | (rgbValues[pixelrgb + 1] >> 2 << 5) |
                                     (rgbValues[pixelrgb] >> 3 << 0));

                                 break;
                             case TransformColorFormats.RGB_888:


                                 // Plain 24-bit packing with red in the high byte; the & 0xff
                                 // leaves a byte value unchanged. R=0x12, G=0x34, B=0x56 gives
                                 // 0x123456.
                                 reg =  ((rgbValues[pixelrgb+2] << 16) |(rgbValues[pixelrgb+1] << 8) | (rgbValues[pixelrgb]& (0xff)));



                                 break;
                             case TransformColorFormats.ARGB_8565:
                                 // Alpha fills bits 23-16 above a 565 colour: A=0x80 with the
                                 // colour 0xFC08 from above gives 0x80FC08. Only a 3-byte write
                                 // keeps the alpha byte.
                                 reg = ((rgbValues[pixelrgb+3] << 16) | (rgbValues[pixelrgb+2] >> 3 << 11) | (rgbValues[pixelrgb+1] >> 2 << 5) |
                                     (rgbValues[pixelrgb] >> 3 << 0));

                                 break;

                             case TransformColorFormats.ARGB_888:
                                 // Same bits as RGB_888; the alpha byte at +3 is not read in this
                                 // case.
                                 reg = ((rgbValues[pixelrgb + 2] << 16) |(rgbValues[pixelrgb + 1] << 8) | (rgbValues[pixelrgb]& (0xff)));


                                 break;
 
                         }

                         // BitConverter.GetBytes(int) returns the 4 bytes in machine order, low
                         // byte first on little-endian hosts, so d[0] is the lowest byte. 0xFC08
                         // becomes 08 FC 00 00, and the file receives 08 FC.
                         byte[] d = BitConverter.GetBytes(reg);

                         if (_onColorDepth == "24")
                         {
                             // At depth "24", ARGB_4444 still writes 2 bytes. RGB_565 falls to the
                             // 3-byte else branch, where its third byte is always 0 because reg
                             // fits in 16 bits.
                             if (format == TransformColorFormats.ARGB_4444)
                             {
                                 //write 16 bits only
                                 writer.Write(d[0]);
                                 writer.Write(d[1]);
                             }
                             else if (format == TransformColorFormats.ARGB_888)
                             {
                                 //write 24 bits only
                                 writer.Write(d[0]);
                                 writer.Write(d[1]);
                                 writer.Write(d[2]);
                             }
                             else
                             {
                                 //write 24 bits only
                                 writer.Write(d[0]);
                                 // RGB_888 and ARGB_8565 land here and keep all 24 bits, so
                                 // 0x80FC08 is written as 08 FC 80.
                                 writer.Write(d[1]);
                                 writer.Write(d[2]);
                             }
                         }
                         else //(_onColorDepth == "16")
                         {
                             //write 16 bits only
                             writer.Write(d[0]);
                             // At any depth other than "24", every format writes its low two
                             // bytes. A 24-bit format therefore loses its top byte: RGB_888
                             // 0x123456 becomes 56 34 without the red byte, and ARGB_8565 loses
                             // its alpha.
                             writer.Write(d[1]);
                         }
                         // 十六進位
                         sb.AppendFormat(format2, reg);

                         g++;

                         // The text wraps after a fixed count of values, 24 at depth "24" and 16
                         // otherwise, so text lines do not follow image rows. A 10-pixel-wide
                         // image at depth "16" has 16 values per line, spanning two image rows.
                         if (_onColorDepth == "24")
                         {
                             if (g == 24)
                             {
                                 g = 0;
                                 sb.Append(Environment.NewLine + "\t");
                             }
                         }
                         else //(_onColorDepth == "16")
                         {
                             //write 16 bits only
                             if (g == 16)
                             {
                                 g = 0;
                                 sb.Append(Environment.NewLine + "\t");
                             }
                         }
                     }

                    
                 }
                 // Closing the FileStream flushes its buffered bytes into the .bin file.
                 fileStream.Close();
                 fileStream.Dispose();
             }
            // The text closes with "};" on its own line, after the ", " that follows the last
            // value.
            sb.Append(Environment.NewLine + "};");
            return sb.ToString();
        }

        /// <summary>
        /// Name-driven converter without row rounding, used by WriteDrawGraphicsFileToBin2B and the
        /// Button writer in NOR mode. It has the same scale, copy, pack and write flow as the enum
        /// version, but a string such as "BGR565" names the layout, so any of the six orderings of
        /// R, G and B can be picked in each family. The file holds width * height pixels with no
        /// padding; the name family and the depth together set the bytes per pixel.
        /// </summary>
        private string ImageToCode_OnPictureBinforSetRGBSequence(string _RGBSequence, Image imagefile, int width, int height, string controlname)
        {
            int wid_in, high_in;
            Image image_in = imagefile;
            wid_in = width;
            high_in = height;

            StringBuilder sb = new StringBuilder();
            string format2 = "";


            // The six 4444 names and the six 565 names print 4 hex digits; the 888 names,
            // "ARGB8565" and "ARGBx888" print 6. Names must match exactly, so "rgb565" or "RGB
            // 565" falls through with no type name and no values.
            switch (_RGBSequence)
            {
                case "ARGB4444":
                case "ARBG4444":
                case "AGRB4444":
                case "AGBR4444":
                case "ABRG4444":
                case "ABGR4444":
                    sb.Append("uint16_t");
                    format2 = "0x{0:x4}, ";
                    break;
                case "RGB565":
                case "RBG565":
                case "GRB565":
                case "GBR565":
                case "BRG565":
                case "BGR565":
                    sb.Append("uint16_t");
                    format2 = "0x{0:x4}, ";
                    break;
                case "RGB888":
                case "RBG888":
                case "GRB888":
                case "GBR888":
                case "BRG888":
                case "BGR888":
                    sb.Append("uint24_t");
                    format2 = "0x{0:x6}, ";
                    break;
                case "ARGB8565":
                    sb.Append("uint24_t");
                    format2 = "0x{0:x6}, ";
                    break;
                case "ARGBx888":
                    sb.Append("uint24_t");
                    format2 = "0x{0:x6}, ";
                    break;

            }
            sb.Append(" image = {" + Environment.NewLine + "\t");

            // As in the enum converter, the picture is scaled to width x height in a 32-bit
            // bitmap, so the channel bytes sit at +0 blue, +1 green, +2 red and +3 alpha.
            using (Bitmap Newimg = new Bitmap(image_in, wid_in, high_in))
            {
                int count = 0;
                int reg = 0;

                Rectangle rect = new Rectangle(0, 0, Newimg.Width, Newimg.Height);
                BitmapData sourceData = Newimg.LockBits(rect, ImageLockMode.ReadWrite, Newimg.PixelFormat);
                IntPtr bPtr = sourceData.Scan0;
                int bytes = sourceData.Stride * Newimg.Height;
                byte[] rgbValues = new byte[bytes];
                System.Runtime.InteropServices.Marshal.Copy(bPtr, rgbValues, 0, bytes);

                // 取得一個 RGB 值
                int pixelrgb = 0;

                // This is the same shared .bin path every converter uses; an earlier .bin of this
                // name is replaced.
                FileStream fileStream = File.Open(binFilePath + binFilename + ".bin", FileMode.Create, FileAccess.Write);
                BinaryWriter writer = new BinaryWriter(fileStream);

                for (int y = 0; y < Newimg.Height; y++)
                {
                    for (int x = 0; x < Newimg.Width; x++)
                    {
                        pixelrgb = (y * Newimg.Width + x) * 4;//20190816 原為3

                        // The letters in the name give the field order from the most significant
                        // bits down: "BGR565" puts blue in bits 15-11, green in 10-5 and red in
                        // 4-0. R=255, G=128, B=64 gives 8 << 11 = 0x4000, 32 << 5 = 0x0400 and 31,
                        // so reg = 0x441F.
                        switch (_RGBSequence)
                        {


                            case "ARGB4444":

                                reg = (rgbValues[pixelrgb + 3] >> 4 << 12) | (rgbValues[pixelrgb + 2] >> 4 << 8) |
                                 (rgbValues[pixelrgb + 1] >> 4 << 4) | (rgbValues[pixelrgb] >> 4 << 0);
                                break;
                            case "ARBG4444":

                                // ARBG4444 swaps the two low nibbles, giving alpha, red, blue,
                                // green. With A=255, R=255, G=128, B=64 the nibbles are F, F, 4,
                                // 8, so reg = 0xFF48.
                                reg = (rgbValues[pixelrgb + 3] >> 4 << 12) | (rgbValues[pixelrgb + 2] >> 4 << 8) |
                                 (rgbValues[pixelrgb] >> 4 << 4) | (rgbValues[pixelrgb + 1] >> 4 << 0);
                                break;
                            case "AGRB4444":

                                reg = (rgbValues[pixelrgb + 3] >> 4 << 12) | (rgbValues[pixelrgb + 1] >> 4 << 8) |
                                 (rgbValues[pixelrgb + 2] >> 4 << 4) | (rgbValues[pixelrgb] >> 4 << 0);
                                break;
                            case "AGBR4444":

                                reg = (rgbValues[pixelrgb + 3] >> 4 << 12) | (rgbValues[pixelrgb + 1] >> 4 << 8) |
                                 (rgbValues[pixelrgb] >> 4 << 4) | (rgbValues[pixelrgb + 2] >> 4 << 0);
                                break;
                            case "ABRG4444":

                                // ABRG4444 orders the nibbles alpha, blue, red, green: the same
                                // pixel gives F, 4, F, 8, so reg = 0xF4F8.
                                reg = (rgbValues[pixelrgb + 3] >> 4 << 12) | (rgbValues[pixelrgb] >> 4 << 8) |
                                 (rgbValues[pixelrgb + 2] >> 4 << 4) | (rgbValues[pixelrgb + 1] >> 4 << 0);
                                break;
                            case "ABGR4444":

                                reg = (rgbValues[pixelrgb + 3] >> 4 << 12) | (rgbValues[pixelrgb] >> 4 << 8) |
                                 (rgbValues[pixelrgb + 1] >> 4 << 4) | (rgbValues[pixelrgb + 2] >> 4 << 0);
                                break;
                            case "RGB565":

                                reg = ((rgbValues[pixelrgb + 2] >> 3 << 11) | (rgbValues[pixelrgb + 1] >> 2 << 5) |
                                    (rgbValues[pixelrgb] >> 3 << 0));

                                break;
                            case "RBG565":

                                // In a 565 name, the middle letter always takes the 6-bit field,
                                // so "RBG565" gives blue 6 bits and green 5. R=255, G=128, B=64
                                // gives 0xF800 | (16 << 5 = 0x0200) | 16 = 0xFA10.
                                reg = ((rgbValues[pixelrgb + 2] >> 3 << 11) | (rgbValues[pixelrgb] >> 2 << 5) |
                                    (rgbValues[pixelrgb+1] >> 3 << 0));

                                break;
                            case "GRB565":

                                // "GRB565" gives red the 6-bit field: 16 << 11 = 0x8000, 63 << 5 =
                                // 0x07E0 and 8, so the same pixel becomes 0x87E8.
                                reg = ((rgbValues[pixelrgb + 1] >> 3 << 11) | (rgbValues[pixelrgb+2] >> 2 << 5) |
                                    (rgbValues[pixelrgb] >> 3 << 0));

                                break;
                            case "GBR565":

                                reg = ((rgbValues[pixelrgb + 1] >> 3 << 11) | (rgbValues[pixelrgb] >> 2 << 5) |
                                    (rgbValues[pixelrgb+2] >> 3 << 0));

                                break;
                            case "BRG565":

                                reg = ((rgbValues[pixelrgb] >> 3 << 11) | (rgbValues[pixelrgb+2] >> 2 << 5) |
                                    (rgbValues[pixelrgb+1] >> 3 << 0));

                                break;
                            case "BGR565":

                                reg = ((rgbValues[pixelrgb] >> 3 << 11) | (rgbValues[pixelrgb + 1] >> 2 << 5) |
                                    (rgbValues[pixelrgb+2] >> 3 << 0));

                                break;
                            case "RGB888":
                                // The 888 names move whole bytes. With R=0x12, G=0x34, B=0x56,
                                // "RGB888" gives 0x123456, "GRB888" gives 0x341256 and "BGR888"
                                // gives 0x563412.
                                reg = ((rgbValues[pixelrgb + 2] << 16) | (rgbValues[pixelrgb + 1] << 8) | (rgbValues[pixelrgb] & (0xff)));
                                break;
                            case "RBG888":
                                reg = ((rgbValues[pixelrgb + 2] << 16) | (rgbValues[pixelrgb] << 8) | (rgbValues[pixelrgb + 1] & (0xff)));
                                break;
                            case "GRB888":
                                reg = ((rgbValues[pixelrgb + 1] << 16) | (rgbValues[pixelrgb + 2] << 8) | (rgbValues[pixelrgb] & (0xff)));
                                break;
                            case "GBR888":
                                reg = ((rgbValues[pixelrgb + 1] << 16) | (rgbValues[pixelrgb] << 8) | (rgbValues[pixelrgb + 2] & (0xff)));
                                break;
                            case "BRG888":
                                reg = ((rgbValues[pixelrgb] << 16) | (rgbValues[pixelrgb + 2] << 8) | (rgbValues[pixelrgb + 1] & (0xff)));
                                break;
                            case "BGR888":
                                reg = ((rgbValues[pixelrgb] << 16) | (rgbValues[pixelrgb + 1] << 8) | (rgbValues[pixelrgb + 2] & (0xff)));
                                break;
                            case "ARGB8565":
                                // ARGB8565 exists only in this order: alpha in bits 23-16, above
                                // red, green and blue in 5, 6 and 5 bits.
                                reg = ((rgbValues[pixelrgb + 3] << 16) | (rgbValues[pixelrgb + 2] >> 3 << 11) |
                                    (rgbValues[pixelrgb + 1] >> 2 << 5) |
                                    (rgbValues[pixelrgb] >> 3 << 0));

                                break;
                            case "ARGBx888":
                                // ARGBx888 packs the same bits as "RGB888"; the alpha byte is not
                                // read.
                                reg = ((rgbValues[pixelrgb + 2] << 16) | (rgbValues[pixelrgb + 1] << 8) | (rgbValues[pixelrgb] & (0xff)));
                                break;

                        }

                        byte[] d = BitConverter.GetBytes(reg);

                        if (_onColorDepth == "24")
                        {
                            // Every 4444 and 565 name is written as 2 bytes at depth "24", as at "16".
                            if (_RGBSequence == "ARGB4444" || _RGBSequence == "ARBG4444" || _RGBSequence == "AGRB4444" ||
                                _RGBSequence == "AGBR4444" || _RGBSequence == "ABRG4444" || _RGBSequence == "ABGR4444" ||
                                _RGBSequence == "RGB565" || _RGBSequence == "RBG565" || _RGBSequence == "GRB565" ||
                                _RGBSequence == "GBR565" || _RGBSequence == "BRG565" || _RGBSequence == "BGR565")
                            {
                                //write 16 bits only
                                writer.Write(d[0]);
                                writer.Write(d[1]);
                            }
                            else if (_RGBSequence == "ARGBx888")
                            {
                                //write 24 bits only
                                writer.Write(d[0]);
                                writer.Write(d[1]);
                                writer.Write(d[2]);
                            }
                            else
                            {
                                //write 24 bits only
                                writer.Write(d[0]);
                                // The 888 orders and ARGB8565 keep all 3 bytes here, so 0x563412
                                // is written as 12 34 56, low byte first.
                                writer.Write(d[1]);
                                writer.Write(d[2]);
                            }
                        }
                        else //(_onColorDepth == "16")
                        {
                            //write 16 bits only
                            writer.Write(d[0]);
                            // At any depth other than "24", every name writes its low two bytes,
                            // so an 888 name loses the field named by its first letter: "BGR888"
                            // 0x563412 becomes 12 34 without the blue byte.
                            writer.Write(d[1]);
                        }

                        // 十六進位
                        sb.AppendFormat(format2, reg);

                        // count tracks the values on the current text line. The reset below starts
                        // a new line after 24 values at depth "24", or 16 otherwise.
                        count++; //Step

                        if (_onColorDepth == "24")
                        {
                            if (count == 24)
                            {
                                count = 0;
                                sb.Append(Environment.NewLine + "\t");
                            }
                        }
                        else //(_onColorDepth == "16")
                        {
                            //write 16 bits only 
                            if (count == 16)
                            {
                                count = 0;
                                sb.Append(Environment.NewLine + "\t");
                            }
                        }

                    }

                }

                fileStream.Close();
                fileStream.Dispose();
            }
            sb.Append(Environment.NewLine + "};");
            return sb.ToString();
        }

        /// <summary>
        /// Enum-driven converter that rounds the width up to a multiple of 4 pixels, scales the
        /// picture to that width, and writes every pixel of the wider bitmap, so the file holds
        /// wid4 * height pixels. It is the one converter with an ARGB_8888 case, which the _HW
        /// writer uses for non-NOR output at 4 bytes per pixel.
        /// </summary>
        private string ImageToCode_OnPictureBin_NAND(TransformColorFormats format, Image imagefile, int width, int height, string controlname)
        {


            int wid_in, high_in;
            Image image_in = imagefile;
            wid_in = width;
            high_in = height;

            StringBuilder sb = new StringBuilder();
            string format2 = "";


            switch (format)
            {
                case TransformColorFormats.RGB_565:
                case TransformColorFormats.ARGB_4444:
                    sb.Append("uint16_t");
                    format2 = "0x{0:x4}, ";
                    break;
                case TransformColorFormats.RGB_888:
                    sb.Append("uint24_t");
                    format2 = "0x{0:x6}, ";
                    break;
                case TransformColorFormats.ARGB_8565:
                    sb.Append("uint24_t");
                    format2 = "0x{0:x6}, ";
                    break;
                case TransformColorFormats.ARGB_888:
                    sb.Append("uint24_t");
                    format2 = "0x{0:x6}, ";
                    break;

            }

            sb.Append(" image = {" + Environment.NewLine + "\t");

                int wid4 = wid_in;
                // Rounds up to a multiple of 4: width 30 gives 30 % 4 = 2 and 30 + 2 = 32, width
                // 33 gives 36, and width 32 stays 32. One of the two branches always replaces the
                // value taken from wid_in.
                if (width % 4 != 0)
                {
                    wid4 = width + (4 - (width % 4));
                }
                else
                {
                    wid4 = width;
                }
           
            // The picture is drawn scaled to wid4 columns, so the rounding stretches it slightly
            // instead of adding blank columns: a 30-wide request makes every row 32 pixels of
            // scaled picture.
            using (Bitmap Newimg = new Bitmap(image_in,wid4, high_in))
            {
                int count = 0;
                int reg = 0;


                #region 轉16進位顏色

                Rectangle rect = new Rectangle(0, 0, Newimg.Width, Newimg.Height);


                BitmapData sourceData = Newimg.LockBits(rect, ImageLockMode.ReadWrite, Newimg.PixelFormat);



                IntPtr bPtr = sourceData.Scan0;

                int bytes = sourceData.Stride * Newimg.Height;
                byte[] rgbValues = new byte[bytes];
                // Values per hex text line: for a 32-bit bitmap the stride is wid4 * 4 bytes, so
                // Stride / 8 is wid4 / 2. With 32 columns, 128 / 8 = 16 values per line, so each
                // image row spans two text lines.
                int STRIDE_In_Uint24 = sourceData.Stride/8;
                
                System.Runtime.InteropServices.Marshal.Copy(bPtr, rgbValues, 0, bytes);

                // 取得一個 RGB 值
                int pixelrgb = 0;

                #region

                FileStream fileStream = File.Open(binFilePath + binFilename + ".bin", FileMode.Create, FileAccess.Write);
                BinaryWriter writer = new BinaryWriter(fileStream);

                for (int y = 0; y <Newimg.Height; y++)
                {
                    for (int x = 0; x < wid4; x++)
                    {
                        // Offsets use wid4, which equals the bitmap's width, so (y * wid4 + x) * 4
                        // matches a stride of wid4 * 4 bytes.
                        pixelrgb = (y * (wid4) + x) * 4;//20190816 原為3



                            switch (format)
                        {


                            case TransformColorFormats.ARGB_4444:

                                reg = (rgbValues[pixelrgb + 3] >> 4 << 12) | (rgbValues[pixelrgb + 2] >> 4 << 8) |
                                 (rgbValues[pixelrgb + 1] >> 4 << 4) | (rgbValues[pixelrgb] >> 4 << 0);
                                break;


                            case TransformColorFormats.RGB_565:

                                reg = ((rgbValues[pixelrgb + 2] >> 3 << 11) | (rgbValues[pixelrgb + 1] >> 2 << 5) |
                                    (rgbValues[pixelrgb] >> 3 << 0));

                                break;


                            case TransformColorFormats.RGB_888:
                                reg = ((rgbValues[pixelrgb + 2] << 16) | (rgbValues[pixelrgb + 1] << 8) | (rgbValues[pixelrgb] & (0xff)));
                                break;
                            case TransformColorFormats.ARGB_8565:
                                reg = ((rgbValues[pixelrgb + 3] << 16) | (rgbValues[pixelrgb + 2] >> 3 << 11) | 
                                    (rgbValues[pixelrgb + 1] >> 2 << 5) |
                                    (rgbValues[pixelrgb] >> 3 << 0));

                                break;

                            case TransformColorFormats.ARGB_888:
                                reg = ((rgbValues[pixelrgb + 2] << 16) | (rgbValues[pixelrgb + 1] << 8) | (rgbValues[pixelrgb] & (0xff)));


                                break;

                            case TransformColorFormats.ARGB_8888:
                                // ARGB_8888 keeps all four bytes. An alpha of 128 or more sets bit
                                // 31 and makes reg negative, but GetBytes still yields blue,
                                // green, red, alpha in order: A=0xFF, R=0x12, G=0x34, B=0x56 gives
                                // 0xFF123456, written as 56 34 12 FF.
                                reg = ((rgbValues[pixelrgb + 3] << 24) | (rgbValues[pixelrgb + 2] << 16) | (rgbValues[pixelrgb + 1] << 8) | (rgbValues[pixelrgb] & (0xff)));
                                break;

                        }

                        byte[] d = BitConverter.GetBytes(reg);

                        // ARGB_8888 is tested before depth, so it writes 4 bytes whatever
                        // OnColorDepth holds.
                        if (format == TransformColorFormats.ARGB_8888)
                        {
                            //write 32 bits
                            writer.Write(d[0]);
                            writer.Write(d[1]);
                            writer.Write(d[2]);
                            writer.Write(d[3]);
                        }
                        else if (_onColorDepth == "24")
                        {
                            if (format == TransformColorFormats.ARGB_4444)
                            {
                                //write 16 bits only
                                writer.Write(d[0]);
                                writer.Write(d[1]);
                            }
                            else if (format == TransformColorFormats.ARGB_888)
                            {
                                //write 24 bits only
                                writer.Write(d[0]);
                                writer.Write(d[1]);
                                writer.Write(d[2]);
                            }
                            else
                            {
                                //write 24 bits only
                                writer.Write(d[0]);
                                writer.Write(d[1]);
                                writer.Write(d[2]);
                            }
                        }
                        else //(_onColorDepth == "16")
                        {
                            //write 16 bits only
                            writer.Write(d[0]);
                            writer.Write(d[1]);
                        }
                        // 十六進位
                        sb.AppendFormat(format2, reg);

                        // The post-increment compares count before adding one, so the break comes
                        // after STRIDE_In_Uint24 values. With 16, the 16th value sees count 15,
                        // appends a new line and resets count to 0.
                        if (count++ == STRIDE_In_Uint24-1)
                                {
                                    count = 0;
                                    sb.Append(Environment.NewLine + "\t");
                                }
                        
                    }
                }
                
               

                fileStream.Close();
                fileStream.Dispose();

                #endregion

                #endregion
            }

            sb.Append(Environment.NewLine + "};");

            return sb.ToString();
        }


        /// <summary>
        /// Name-driven converter used by WriteDrawGraphicsFileToBin2B and the Button writer when
        /// the memory type is not "NOR". It combines the round-to-4 width of the enum NAND
        /// converter with the channel-order names of the NOR name converter. A 30 x 10 picture with
        /// "RGB565" at depth "16" gives 32 * 10 * 2 = 640 bytes.
        /// </summary>
        private string ImageToCode_OnPictureBin_NAND_forSetRGBSequence(string _RGBSequence, Image imagefile, int width, int height, 
            string controlname)
        {


            int wid_in, high_in;
            Image image_in = imagefile;
            wid_in = width;
            high_in = height;

            StringBuilder sb = new StringBuilder();
            string format2 = "";


            switch (_RGBSequence)
            {
                case "ARGB4444":
                case "ARBG4444":
                case "AGRB4444":
                case "AGBR4444":
                case "ABRG4444":
                case "ABGR4444":
                    sb.Append("uint16_t");
                    format2 = "0x{0:x4}, ";
                    break;
                case "RGB565":
                case "RBG565":
                case "GRB565":
                case "GBR565":
                case "BRG565":
                case "BGR565":
                    sb.Append("uint16_t");
                    format2 = "0x{0:x4}, ";
                    break;
                case "RGB888":
                case "RBG888":
                case "GRB888":
                case "GBR888":
                case "BRG888":
                case "BGR888":
                    sb.Append("uint24_t");
                    format2 = "0x{0:x6}, ";
                    break;
                case "ARGB8565":
                    sb.Append("uint24_t");
                    format2 = "0x{0:x6}, ";
                    break;
                case "ARGBx888":
                    sb.Append("uint24_t");
                    format2 = "0x{0:x6}, ";
                    break;

            }

            sb.Append(" image = {" + Environment.NewLine + "\t");

            int wid4 = wid_in;
            if (width % 4 != 0)
            {
                // Width 50 gives 50 % 4 = 2, so wid4 = 52, and the scaled bitmap below is 52
                // pixels wide.
                wid4 = width + (4 - (width % 4));
            }
            else
            {
                wid4 = width;
            }
            // The extra columns come from scaling the picture to wid4, not from blank padding.
            using (Bitmap Newimg = new Bitmap(image_in,wid4, high_in))
            {

                int count = 0;
                int reg = 0;



                Rectangle rect = new Rectangle(0, 0, Newimg.Width, Newimg.Height);


                BitmapData sourceData = Newimg.LockBits(rect, ImageLockMode.ReadWrite, Newimg.PixelFormat);



                IntPtr bPtr = sourceData.Scan0;

                int bytes = sourceData.Stride * Newimg.Height;
                byte[] rgbValues = new byte[bytes];
                // Stride / 8 is half the rounded width: 52 columns, with a stride of 208, give 26
                // values per text line.
                int STRIDE_In_Uint24 = sourceData.Stride / 8;

                System.Runtime.InteropServices.Marshal.Copy(bPtr, rgbValues, 0, bytes);

                // 取得一個 RGB 值
                int pixelrgb = 0;

                FileStream fileStream = File.Open(binFilePath + binFilename + ".bin", FileMode.Create, FileAccess.Write);
                BinaryWriter writer = new BinaryWriter(fileStream);

                for (int y = 0; y < Newimg.Height; y++)
                {
                    for (int x = 0; x < wid4; x++)
                    {
                        // wid4 equals the bitmap width here, so each offset lands on the blue byte
                        // of pixel (x, y).
                        pixelrgb = (y * (wid4) + x) * 4;//20190816 原為3

                        switch (_RGBSequence)
                        {


                            case "ARGB4444":

                                reg = (rgbValues[pixelrgb + 3] >> 4 << 12) | (rgbValues[pixelrgb + 2] >> 4 << 8) |
                                 (rgbValues[pixelrgb + 1] >> 4 << 4) | (rgbValues[pixelrgb] >> 4 << 0);
                                break;
                            case "ARBG4444":

                                reg = (rgbValues[pixelrgb + 3] >> 4 << 12) | (rgbValues[pixelrgb + 2] >> 4 << 8) |
                                 (rgbValues[pixelrgb] >> 4 << 4) | (rgbValues[pixelrgb + 1] >> 4 << 0);
                                break;
                            case "AGRB4444":

                                reg = (rgbValues[pixelrgb + 3] >> 4 << 12) | (rgbValues[pixelrgb + 1] >> 4 << 8) |
                                 (rgbValues[pixelrgb + 2] >> 4 << 4) | (rgbValues[pixelrgb] >> 4 << 0);
                                break;
                            case "AGBR4444":

                                reg = (rgbValues[pixelrgb + 3] >> 4 << 12) | (rgbValues[pixelrgb + 1] >> 4 << 8) |
                                 (rgbValues[pixelrgb] >> 4 << 4) | (rgbValues[pixelrgb + 2] >> 4 << 0);
                                break;
                            case "ABRG4444":

                                reg = (rgbValues[pixelrgb + 3] >> 4 << 12) | (rgbValues[pixelrgb] >> 4 << 8) |
                                 (rgbValues[pixelrgb + 2] >> 4 << 4) | (rgbValues[pixelrgb + 1] >> 4 << 0);
                                break;
                            case "ABGR4444":

                                reg = (rgbValues[pixelrgb + 3] >> 4 << 12) | (rgbValues[pixelrgb] >> 4 << 8) |
                                 (rgbValues[pixelrgb + 1] >> 4 << 4) | (rgbValues[pixelrgb + 2] >> 4 << 0);
                                break;
                            case "RGB565":

                                reg = ((rgbValues[pixelrgb + 2] >> 3 << 11) | (rgbValues[pixelrgb + 1] >> 2 << 5) |
                                    (rgbValues[pixelrgb] >> 3 << 0));

                                break;
                            case "RBG565":

                                reg = ((rgbValues[pixelrgb + 2] >> 3 << 11) | (rgbValues[pixelrgb] >> 2 << 5) |
                                    (rgbValues[pixelrgb + 1] >> 3 << 0));

                                break;
                            case "GRB565":

                                reg = ((rgbValues[pixelrgb + 1] >> 3 << 11) | (rgbValues[pixelrgb + 2] >> 2 << 5) |
                                    (rgbValues[pixelrgb] >> 3 << 0));

                                break;
                            case "GBR565":

                                reg = ((rgbValues[pixelrgb + 1] >> 3 << 11) | (rgbValues[pixelrgb] >> 2 << 5) |
                                    (rgbValues[pixelrgb + 2] >> 3 << 0));

                                break;
                            case "BRG565":

                                reg = ((rgbValues[pixelrgb] >> 3 << 11) | (rgbValues[pixelrgb + 2] >> 2 << 5) |
                                    (rgbValues[pixelrgb + 1] >> 3 << 0));

                                break;
                            case "BGR565":

                                reg = ((rgbValues[pixelrgb] >> 3 << 11) | (rgbValues[pixelrgb + 1] >> 2 << 5) |
                                    (rgbValues[pixelrgb + 2] >> 3 << 0));

                                break;
                            case "RGB888":
                                reg = ((rgbValues[pixelrgb + 2] << 16) | (rgbValues[pixelrgb + 1] << 8) | (rgbValues[pixelrgb] & (0xff)));
                                break;
                            case "RBG888":
                                reg = ((rgbValues[pixelrgb + 2] << 16) | (rgbValues[pixelrgb] << 8) | (rgbValues[pixelrgb + 1] & (0xff)));
                                break;
                            case "GRB888":
                                reg = ((rgbValues[pixelrgb + 1] << 16) | (rgbValues[pixelrgb + 2] << 8) | (rgbValues[pixelrgb] & (0xff)));
                                break;
                            case "GBR888":
                                reg = ((rgbValues[pixelrgb + 1] << 16) | (rgbValues[pixelrgb] << 8) | (rgbValues[pixelrgb + 2] & (0xff)));
                                break;
                            case "BRG888":
                                reg = ((rgbValues[pixelrgb] << 16) | (rgbValues[pixelrgb + 2] << 8) | (rgbValues[pixelrgb + 1] & (0xff)));
                                break;
                            case "BGR888":
                                reg = ((rgbValues[pixelrgb] << 16) | (rgbValues[pixelrgb + 1] << 8) | (rgbValues[pixelrgb + 2] & (0xff)));
                                break;
                            case "ARGB8565":
                                reg = ((rgbValues[pixelrgb + 3] << 16) | (rgbValues[pixelrgb + 2] >> 3 << 11) |
                                    (rgbValues[pixelrgb + 1] >> 2 << 5) |
                                    (rgbValues[pixelrgb] >> 3 << 0));

                                break;
                            case "ARGBx888":
                                reg = ((rgbValues[pixelrgb + 2] << 16) | (rgbValues[pixelrgb + 1] << 8) | (rgbValues[pixelrgb] & (0xff)));
                                break;
                        }

                        byte[] d = BitConverter.GetBytes(reg);

                        if (_onColorDepth == "24")
                        {
                            // At depth "24", the 888 names, ARGB8565 and ARGBx888 write 3 bytes
                            // and keep their top field, and the 4444 and 565 names stay at 2, as
                            // in the NOR name converter.
                            if (_RGBSequence == "ARGB4444" || _RGBSequence == "ARBG4444" || _RGBSequence == "AGRB4444" ||
                                _RGBSequence == "AGBR4444" || _RGBSequence == "ABRG4444" || _RGBSequence == "ABGR4444" ||
                                _RGBSequence == "RGB565" || _RGBSequence == "RBG565" || _RGBSequence == "GRB565" ||
                                _RGBSequence == "GBR565" || _RGBSequence == "BRG565" || _RGBSequence == "BGR565")
                            {
                                //write 16 bits only
                                writer.Write(d[0]);
                                writer.Write(d[1]);
                            }
                            else if (_RGBSequence == "ARGBx888")
                            {
                                //write 24 bits only
                                writer.Write(d[0]);
                                writer.Write(d[1]);
                                writer.Write(d[2]);
                            }
                            else
                            {
                                //write 24 bits only
                                writer.Write(d[0]);
                                writer.Write(d[1]);
                                writer.Write(d[2]);
                            }
                        }
                        else //(_onColorDepth == "16")
                        {
                            //write 16 bits only
                            writer.Write(d[0]);
                            // At other depths, every name writes its low two bytes, so "RGB888"
                            // 0x123456 becomes 56 34.
                            writer.Write(d[1]);
                        }

                        // 十六進位
                        sb.AppendFormat(format2, reg);

                        // The text breaks after Stride / 8 values, counted across image rows, as
                        // in the enum NAND converter.
                        if (count++ == STRIDE_In_Uint24 - 1)
                        {
                            count = 0;
                            sb.Append(Environment.NewLine + "\t");
                        }
                    }
                }
                fileStream.Close();
                fileStream.Dispose();

            }

            sb.Append(Environment.NewLine + "};");

            return sb.ToString();
        }

        /// <summary>
        /// Builds a 16-bit RGB565 bitmap of w x h from raw bytes, 2 bytes per pixel in row order
        /// with no row padding. pixels must hold at least w * h * 2 bytes, or Marshal.Copy throws.
        /// The caller owns the returned bitmap and must dispose it.
        /// </summary>
        private Bitmap ByteToImage(int w, int h, byte[] pixels)
        {
            // Format16bppRgb565 lets each pair of source bytes become one pixel with no
            // conversion.
            Bitmap bmp = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format16bppRgb565);
            byte bpp = 2;
            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            BitmapData bmd = bmp.LockBits(rect, ImageLockMode.WriteOnly, bmp.PixelFormat);
            for (int i = 0; i < h; i++)
                System.Runtime.InteropServices.Marshal.Copy(pixels, i * w * bpp, bmd.Scan0 + bmd.Stride * i, w * bpp);
            // Unlocking commits the copied bytes into the bitmap before it is returned.
            bmp.UnlockBits(bmd);

            return bmp;
        }


        /// <summary>
        /// This writes a colour .bin file for a picture. Memory type, removeBG and depth choose the
        /// converter and the channel order. The record then reports the size of the .bin file that
        /// was written.
        /// </summary>
        public void WriteDrawGraphicsFileToBin2B(string filepath, string fileName, int controlX, int controlY, int width, int height,string romCmd,string cmd2,string cmd3,string cmd4,string cmd5, 
            string cmd6, string cmd7, string cmd8,string sbName, string sbNameId, string removeBG)
        {

            // The output folder and name are stored before any converter runs, because the
            // converters build the .bin path from these fields.
            binFilePath = filepath;
            binFilename = Path.GetFileNameWithoutExtension(fileName);
            System.Drawing.Image p = System.Drawing.Image.FromFile(fileName);
            if (p.Width == 0 || p.Height == 0)
            {
                MessageBox.Show("Error!\nNo image loaded or unsupported image format.");
                return;
            }

            // The .bin must be written before the record below, because the record's size field
            // reads the length of that file. "NOR" uses the unpadded name converter, and any other
            // memory type uses the one that rounds width up to a multiple of 4.
            if (_onSetMemroyType == "NOR")
            {
                #region NOR
                // removeBG picks the channel order. "2" uses the ARGB order; any other value,
                // including "1", uses the 24-bit order at depth "24" and the 16-bit order
                // otherwise.
                if (removeBG != "2")
                {
                    if (removeBG == "1")
                    {
                        if (_onColorDepth == "24")
                        {
                            ImageToCode_OnPictureBinforSetRGBSequence(_onSetRGB24Sequence, p, width, height, sbName);
                        }
                        else
                        {
                            ImageToCode_OnPictureBinforSetRGBSequence(_onSetRGB16Sequence,p, width, height, sbName);
                        }
                    }
                    else
                    {
                        //20150514 
                        if (_onColorDepth == "24")
                        {
                            ImageToCode_OnPictureBinforSetRGBSequence(_onSetRGB24Sequence, p, width, height, sbName);
                        }
                        else
                        {
                            ImageToCode_OnPictureBinforSetRGBSequence(_onSetRGB16Sequence, p, width, height, sbName);
                        }
                    }
                }
                else
                {
                    // With removeBG "2", depth still matters inside the converter: a 4444 name
                    // writes 2 bytes at any depth, while ARGB8565 writes 3 at depth "24" and 2
                    // otherwise.
                    if (_onColorDepth == "24")
                    {
                        ImageToCode_OnPictureBinforSetRGBSequence(_onSetARGBSequence, p, width, height, sbName);
                    }
                    else
                    {
                        ImageToCode_OnPictureBinforSetRGBSequence(_onSetARGBSequence, p, width, height, sbName);
                    }
                }
                #endregion
            }
            else
            {
                #region NAND
                // The non-NOR path makes the same removeBG and depth choices; only the converter
                // differs.
                if (removeBG != "2")
                {
                    if (removeBG == "1")
                    {
                        if (_onColorDepth == "24")
                        {
                            ImageToCode_OnPictureBin_NAND_forSetRGBSequence(_onSetRGB24Sequence, p, width, height, sbName);
                        }
                        else
                        {
                            ImageToCode_OnPictureBin_NAND_forSetRGBSequence(_onSetRGB16Sequence, p, width, height, sbName);
                        }
                    }
                    else
                    {
                        //20150514 
                        if (_onColorDepth == "24")
                        {
                            ImageToCode_OnPictureBin_NAND_forSetRGBSequence(_onSetRGB24Sequence, p, width, height, sbName);
                        }
                        else
                        {
                            ImageToCode_OnPictureBin_NAND_forSetRGBSequence(_onSetRGB16Sequence, p, width, height, sbName);
                        }
                    }
                }
                else
                {
                    if (_onColorDepth == "24")
                    {
                        ImageToCode_OnPictureBin_NAND_forSetRGBSequence(_onSetARGBSequence, p, width, height, sbName);
                    }
                    else
                    {
                        ImageToCode_OnPictureBin_NAND_forSetRGBSequence(_onSetARGBSequence, p, width, height, sbName);
                    }
                }
                #endregion
            }

            string removeExtension1 = Path.GetFileNameWithoutExtension(fileName);//20180702

            using (StreamWriter sw = new StreamWriter(binFilePath + removeExtension1 + "-Addr.txt")) //20180702
            {
                sw.Write(romCmd);
                sw.Write(",");

                //20150514
                string[] splitArray = removeExtension1.Split('#');
                // Here the name is split on '#' and the first two parts are joined with '_', so
                // "btn#01.png" gives "btn_01". A name with no '#' throws IndexOutOfRangeException
                // on splitArray[1], and parts after a second '#' are dropped.
                sw.Write(splitArray[0] + "_" + splitArray[1]);

                sw.Write(",");
                sw.Write(controlX);
                sw.Write(",");
                sw.Write(controlY);

                sw.Write(",");
                sw.Write(width);
                sw.Write(",");
                sw.Write(height);
                sw.Write(",");
                sw.Write("0");
                sw.Write(",");

                // The size is the length of the .bin file just written. In NAND mode it holds the
                // rounded width, so a width of 30 gives 32 columns, and the 4444 orders are 2 bytes
                // per pixel at depth "24" too.
                sw.Write(new FileInfo(binFilePath + binFilename + ".bin").Length); // array size

                sw.Write(",");
                sw.Write("0");
                sw.Write(",");
                sw.Write(binFilePath);
                sw.Write(",");
                sw.Write(removeExtension1 + ".bin");
                sw.Write(",");
                sw.Write(sbName);
                sw.Write(",");
                sw.Write(sbNameId);
                sw.Write(",");
                sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                sw.Write("\r\n");
                sw.Write(romCmd);
                sw.Write("\r\n");
                sw.Write(cmd2);
                sw.Write("\r\n");
                sw.Write(cmd3);
                sw.Write("\r\n");
                sw.Write(cmd4);
                sw.Write("\r\n");
                sw.Write(cmd5);
                sw.Write("\r\n");
                sw.Write(cmd6);
                sw.Write("\r\n");
                sw.Write(cmd7);
                sw.Write("\r\n");
                sw.Write(cmd8);
                sw.Close();
                sw.Dispose();
            }

            p.Dispose();
        }

        /// <summary>
        /// Copies the picture file's bytes into the .bin unchanged, with no decoding or resizing.
        /// It then writes a record whose size field is the file's byte count and whose name field
        /// follows the same '#' rule as WriteDrawGraphicsFileToBin2B.
        /// </summary>
        public void WriteJPGFileToBinCMD88(string filepath, string fileName, int controlX, int controlY, int width, int height, 
            string romCmd, string cmd2, string cmd3, string cmd4, string cmd5, string cmd6, string cmd7, string cmd8,
            string sbName, string sbNameId, string removeBG)
        {

            binFilePath = filepath;
            binFilename = Path.GetFileNameWithoutExtension(fileName);
            System.Drawing.Image p = System.Drawing.Image.FromFile(fileName);
          
            byte[] b;

            // This open creates the .bin if it is missing and writes nothing through fs; the write
            // below reopens the file.
            FileStream fs = File.Open(binFilePath + binFilename + ".bin", FileMode.OpenOrCreate, FileAccess.Write);
            
            //read image in byte
            using (FileStream fs1 = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                b = new Byte[fs1.Length];
                // The whole source file is read into b, so b.Length is the file size: a 20480-byte
                // picture gives a 20480-byte .bin and size field.
                fs1.Read(b, 0, (int)(fs1.Length));
            }
           
            fs.Close();
            //write image in byte
            BinaryWriter binWriter = new BinaryWriter(File.Open(binFilePath + binFilename + ".bin", FileMode.Create));
            binWriter.Flush();
            binWriter.Write(b);
            binWriter.Close();

            string removeExtension1 = Path.GetFileNameWithoutExtension(fileName);//20180702

            using (StreamWriter sw = new StreamWriter(binFilePath + removeExtension1 + "-Addr.txt")) //20180702
            {
                sw.Write(romCmd);
                sw.Write(",");

                //20150514
                string[] splitArray = removeExtension1.Split('#');
                // "photo#02.jpg" gives "photo_02"; a name without '#' throws before the rest of
                // the record is written.
                sw.Write(splitArray[0] + "_" + splitArray[1]);

                sw.Write(",");
                sw.Write(controlX);
                sw.Write(",");
                sw.Write(controlY);

                sw.Write(",");
                sw.Write(width);
                sw.Write(",");
                sw.Write(height);
                sw.Write(",");
                sw.Write("0");
                sw.Write(",");
                // The size is the byte count of the copied file, not a pixel count.
                sw.Write(b.Length); // array size
                sw.Write(",");
                sw.Write("0");
                sw.Write(",");
                sw.Write(binFilePath);
                sw.Write(",");
                sw.Write(removeExtension1 + ".bin");
                sw.Write(",");
                sw.Write(sbName);
                sw.Write(",");
                sw.Write(sbNameId);
                sw.Write(",");
                sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                sw.Write("\r\n");
                sw.Write(romCmd);
                sw.Write("\r\n");
                sw.Write(cmd2);
                sw.Write("\r\n");
                sw.Write(cmd3);
                sw.Write("\r\n");
                sw.Write(cmd4);
                sw.Write("\r\n");
                sw.Write(cmd5);
                sw.Write("\r\n");
                sw.Write(cmd6);
                sw.Write("\r\n");
                sw.Write(cmd7);
                sw.Write("\r\n");
                sw.Write(cmd8);
                sw.Close();
                sw.Dispose();
            }

            p.Dispose();
        }

        /// <summary>
        /// Enum-driven converter that rounds the width up to a multiple of 4, scales the picture to
        /// that size and writes wid4 * height packed pixels. It breaks the hex text every 16 values
        /// at any depth. Its pixel packing and byte counts per format match
        /// ImageToCode_OnPictureBin.
        /// </summary>
        private string ImageToCode_OnPictureBin2_NAND(TransformColorFormats format, Image imagefile, int mWidth, int mHeight)
        {

            int wid_in, high_in;
            Image image_in = imagefile;
            wid_in = mWidth;
            high_in = mHeight;

            StringBuilder sb = new StringBuilder();
            string format2 = "";


            switch (format)
            {
                case TransformColorFormats.RGB_565:
                case TransformColorFormats.ARGB_4444:
                    sb.Append("uint16_t");
                    format2 = "0x{0:x4}, ";
                    break;
                case TransformColorFormats.RGB_888:
                    sb.Append("uint24_t");
                    format2 = "0x{0:x6}, ";
                    break;
                case TransformColorFormats.ARGB_8565:
                    sb.Append("uint24_t");
                    format2 = "0x{0:x6}, ";
                    break;
                case TransformColorFormats.ARGB_888:
                    sb.Append("uint24_t");
                    format2 = "0x{0:x6}, ";
                    break;

            }

            sb.Append(" image = {" + Environment.NewLine + "\t");

            int wid4 = wid_in;
            if (mWidth % 4 != 0)
            {
                // Width 18 gives 18 % 4 = 2, so wid4 = 20.
                wid4 = mWidth + (4 - (mWidth % 4));
            }
            else
            {
                wid4 = mWidth;
            }
            // Scaling to wid4 fills the extra columns with stretched picture, not blanks.
            using (Bitmap Newimg = new Bitmap(image_in, wid4, high_in))
             {
                int count = 0;
                 int reg = 0;

                 Rectangle rect = new Rectangle(0, 0, Newimg.Width, Newimg.Height);
                 BitmapData sourceData = Newimg.LockBits(rect, ImageLockMode.ReadWrite, Newimg.PixelFormat);
                IntPtr bPtr = sourceData.Scan0;
                 int bytes = sourceData.Stride * Newimg.Height;
                 byte[] rgbValues = new byte[bytes];
                 System.Runtime.InteropServices.Marshal.Copy(bPtr, rgbValues, 0, bytes);

                 // 取得一個 RGB 值
                 int pixelrgb = 0;

                 FileStream fileStream = File.Open(binFilePath + binFilename + ".bin", FileMode.Create, FileAccess.Write);
                 BinaryWriter writer = new BinaryWriter(fileStream);

                 for (int y = 0; y < Newimg.Height; y++)
                 {
                     for (int x = 0; x < Newimg.Width; x++)
                     {
                        // Newimg.Width equals wid4 here, so the loop writes every rounded column
                        // and offsets step 4 bytes per column.
                        pixelrgb = (y * Newimg.Width + x) * 4;//20190816 原為3


                         switch (format)
                         {
                             case TransformColorFormats.ARGB_4444:




                                 reg = (rgbValues[pixelrgb + 3] >> 4 << 12) | (rgbValues[pixelrgb + 2] >> 4 << 8) |
                                 (rgbValues[pixelrgb + 1] >> 4 << 4) | (rgbValues[pixelrgb] >> 4 << 0);
                                 break;


                             case TransformColorFormats.RGB_565:

                                 reg = ((rgbValues[pixelrgb + 2] >> 3 << 11) | (rgbValues[pixelrgb + 1] >> 2 << 5) |
                                     (rgbValues[pixelrgb] >> 3 << 0));

                                 break;
                             case TransformColorFormats.RGB_888:
                                 reg = ((rgbValues[pixelrgb + 2] << 16) | (rgbValues[pixelrgb + 1] << 8) | (rgbValues[pixelrgb] & (0xff)));
                                 break;
                             case TransformColorFormats.ARGB_8565:
                                 reg = ((rgbValues[pixelrgb + 3] << 16) | (rgbValues[pixelrgb + 2] >> 3 << 11) |
                                     (rgbValues[pixelrgb + 1] >> 2 << 5) |
                                     (rgbValues[pixelrgb] >> 3 << 0));

                                 break;

                             case TransformColorFormats.ARGB_888:
                                 reg = ((rgbValues[pixelrgb + 2] << 16) | (rgbValues[pixelrgb + 1] << 8) | (rgbValues[pixelrgb] & (0xff)));
                                 break;

                         }

                         byte[] d = BitConverter.GetBytes(reg);

                         // The bytes per value follow ImageToCode_OnPictureBin: 2 for ARGB_4444 at
                         // any depth, 3 for the other formats at depth "24", and 2 otherwise.
                         if (_onColorDepth == "24")
                         {
                             if (format == TransformColorFormats.ARGB_4444)
                             {
                                 //write 16 bits only
                                 writer.Write(d[0]);
                                 writer.Write(d[1]);
                             }
                             else if (format == TransformColorFormats.ARGB_888)
                             {
                                 //write 24 bits only
                                 writer.Write(d[0]);
                                 writer.Write(d[1]);
                                 writer.Write(d[2]);
                             }
                             else
                             {
                                 //write 24 bits only
                                 writer.Write(d[0]);
                                 writer.Write(d[1]);
                                 writer.Write(d[2]);
                             }
                         }
                         else //(_onColorDepth == "16")
                         {
                             //write 16 bits only
                             writer.Write(d[0]);
                             writer.Write(d[1]);
                         }
                         // 十六進位
                         sb.AppendFormat(format2, reg);

                         count++; //Step

                         // Unlike the other converters, the text wraps after 16 values whatever
                         // the depth.
                         if (count == 16)
                         {
                             count = 0;
                             sb.Append(Environment.NewLine + "\t");
                         }
                     }
                 }
                 fileStream.Close();
                 fileStream.Dispose();
             }
            sb.Append(Environment.NewLine + "};");
            return sb.ToString();
        }

        /// <summary>
        /// Packs a picture into one bit per pixel, first pixel in the most significant bit. A pixel
        /// whose colour name is "ffffffff" becomes 0 and every other pixel becomes 1, and each row
        /// is padded with 0 bits to lineWidth. The bits are gathered as "0"/"1" strings, joined,
        /// cut into 8-character groups and parsed as binary bytes, then written to fileoutput.
        /// Returns the number of bytes written.
        /// </summary>
        private int numberBmpToBin(string fileinput, string fileoutput)
        {
            // Bitmap(string) keeps the input file open until the bitmap is disposed below.
            Bitmap bmp = new Bitmap(fileinput);
            int lineWidth = 0;

            if (_onSetMemroyType == "NAND")
            {
                // In NAND mode each row is padded to the first table width that is at least the
                // picture's width; every entry is a multiple of 32. Width 100 gives 128, and width
                // 32 stays 32. Past 512 no entry matches, so lineWidth stays 0, the bits array is
                // empty and the file gets no bytes.
                int[] nandWidths = new int[] { 32, 64, 96, 128, 160, 192, 224, 256, 288, 320, 352, 384, 416, 448, 480, 512 };
                for (int i = 0; i < nandWidths.Length; i++)
                {
                    if (nandWidths[i] >= bmp.Width)
                    {
                        lineWidth = nandWidths[i];
                        break;
                    }
                }
            }
            else if (bmp.Width % 8 != 0)
            {
                // Otherwise rows are rounded up to a whole byte: width 10 gives 10 + 6 = 16 bits,
                // and width 16 stays 16.
                lineWidth = bmp.Width + (8 - (bmp.Width % 8));
            }
            else
            {
                lineWidth = bmp.Width;
            }

            // This reserves room for exactly height * lineWidth bits. Because lineWidth is a
            // multiple of 8, the joined string splits into whole bytes.
            string[] bits = new string[bmp.Height * lineWidth];
            int index = 0;
            int padding = 0;

            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width; x++)
                {
                    // GetPixel returns an ARGB colour whose Name is the lowercase hex of its ARGB
                    // value. Only fully opaque white therefore maps to 0; near-white or
                    // transparent pixels count as set.
                    if (bmp.GetPixel(x, y).Name == "ffffffff")
                    {
                        // The index checks keep every store inside the array; with the sizes above
                        // they only stop stores when lineWidth is 0.
                        if (index < bits.Length)
                        {
                            bits[index++] = "0";
                        }
                    }
                    else if (index < bits.Length)
                    {
                        bits[index++] = "1";
                    }
                }

                if (_onSetMemroyType == "NAND")
                {
                    // NAND padding fills each row up to the table width: width 100 adds 28 zero
                    // bits, giving 128 bits, or 16 bytes, per row.
                    padding = lineWidth - bmp.Width;
                    for (int i = 0; i < padding; i++)
                    {
                        if (index < bits.Length)
                        {
                            bits[index++] = "0";
                        }
                    }
                }
                else if (bmp.Width % 8 != 0)
                {
                    // NOR padding for width 10 adds 6 zero bits. A row whose pixels are set,
                    // clear, set, set and then six clear becomes "1011000000" + "000000", the
                    // bytes 0xB0 0x00.
                    padding = 8 - (bmp.Width % 8);
                    for (int i = 0; i < padding; i++)
                    {
                        if (index < bits.Length)
                        {
                            bits[index++] = "0";
                        }
                    }
                }
            }
            // Disposing the bitmap releases the input file, which it kept open while loaded.
            bmp.Dispose();

            string result = string.Concat(bits);
            // Range supplies start offsets 0, 8, 16 and so on, and TakeWhile stops at the end of
            // the string, so only as many offsets as bytes are produced. Each 8-character slice is
            // parsed in base 2, so "10110000" becomes 0xB0.
            byte[] data = Enumerable.Range(0, int.MaxValue / 8)
                .Select(i => i * 8)
                .TakeWhile(i => i < result.Length)
                .Select(i => result.Substring(i, 8))
                .Select(s => Convert.ToByte(s, 2))
                .ToArray();

            // FileMode.Create replaces any older output file.
            FileStream fileStream = File.Open(fileoutput, FileMode.Create, FileAccess.Write);
            BinaryWriter writer = new BinaryWriter(fileStream);
            writer.Write(data);
            fileStream.Close();
            writer.Close();

            // The byte count is height * lineWidth / 8: a 10 x 4 NOR picture gives 4 * 16 / 8 = 8.
            return data.Length;
        }

        /// <summary>
        /// Writes only a text record for codes E0 to E3, listing x1 to y5, cR, cG, cB and width; no
        /// .bin is produced and the return value is always 0. After width, an empty field comes
        /// before the timestamp. Any other romCmd still creates or truncates the record file but
        /// leaves it empty.
        /// </summary>
        public int WriteDrawGraphicsFileToBin6(string filepath, string fileName, int romCmd, int x1, int y1, int x2,int y2, int x3, int y3,
            int x4, int y4, int x5, int y5, int cR, int cG, int cB, int width,
             string cmd1, string cmd2, string cmd3, string cmd4, string cmd5, string cmd6, string cmd7, string cmd8)
        {
            binFilePath = filepath;
            binFilename = Path.GetFileNameWithoutExtension(fileName);
          
            System.Drawing.Image p = System.Drawing.Image.FromFile(fileName);
            int size = 0;
            // Although no pixels are written, the picture must still load with a non-zero size;
            // otherwise no record is written and 0 is returned.
            if (p.Width == 0 || p.Height == 0)
            {
                MessageBox.Show("Error!\nNo image loaded or unsupported image format.");
                return 0;
            }

            string removeExtension1 = Path.GetFileNameWithoutExtension(fileName);//20180702
            using (StreamWriter sw = new StreamWriter(binFilePath + removeExtension1 + "-Addr.txt")) //20180702+
            {
                // The | operator evaluates all three comparisons, but on bool values it gives the
                // same result as ||. The E3 branch below writes the same fields in the same order.
                if (romCmd == 0xe0 | romCmd == 0xe1 | romCmd == 0xe2 )
                {
                    #region e0,e1.e2
                    // ToString("X2") gives at least two uppercase hex digits: 0xE0 gives "E0", and
                    // 5 would give "05".
                    sw.Write(romCmd.ToString("X2"));
                    sw.Write(",");


                    string[] splitArray = removeExtension1.Split('_'); //20180702
                    // As in the other record writers, the name needs at least one '_':
                    // "poly_03.png" gives "poly_03".
                    sw.Write(splitArray[0] + "_" + splitArray[1]);

                    sw.Write(",");

                    sw.Write(x1);
                    sw.Write(",");
                    sw.Write(y1);
                    sw.Write(",");
                    sw.Write(x2);
                    sw.Write(",");
                    sw.Write(y2);
                    sw.Write(",");
                    sw.Write(x3);
                    sw.Write(",");
                    sw.Write(y3);
                    sw.Write(",");
                    sw.Write(x4);
                    sw.Write(",");
                    sw.Write(y4);
                    sw.Write(",");
                    sw.Write(x5);
                    sw.Write(",");
                    sw.Write(y5);
                    sw.Write(",");
                    sw.Write(cR);
                    sw.Write(",");
                    sw.Write(cG);
                    sw.Write(",");
                    sw.Write(cB);
                    sw.Write(",");
                    sw.Write(width);
                    sw.Write(",");
                    // Two commas in a row leave an empty field between width and the timestamp.
                    sw.Write(",");
                    sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.Write("\r\n");
                    sw.Write(cmd1);
                    sw.Write("\r\n");
                    sw.Write(cmd2);
                    sw.Write("\r\n");
                    sw.Write(cmd3);
                    sw.Write("\r\n");
                    sw.Write(cmd4);
                    sw.Write("\r\n");
                    sw.Write(cmd5);
                    sw.Write("\r\n");
                    sw.Write(cmd6);
                    sw.Write("\r\n");
                    sw.Write(cmd7);
                    sw.Write("\r\n");
                    sw.Write(cmd8);
                    sw.Close();
                    sw.Dispose();
                    #endregion

                }

                else if (romCmd == 0xe3)
                {
                    #region e3
                    sw.Write(romCmd.ToString("X2"));
                    sw.Write(",");


                    string[] splitArray = removeExtension1.Split('_');
                    sw.Write(splitArray[0] + "_" + splitArray[1]);

                    sw.Write(",");

                    sw.Write(x1);
                    sw.Write(",");
                    sw.Write(y1);
                    sw.Write(",");
                    sw.Write(x2);
                    sw.Write(",");
                    sw.Write(y2);
                    sw.Write(",");
                    sw.Write(x3);
                    sw.Write(",");
                    sw.Write(y3);
                    sw.Write(",");
                    sw.Write(x4);
                    sw.Write(",");
                    sw.Write(y4);
                    sw.Write(",");
                    sw.Write(x5);
                    sw.Write(",");
                    sw.Write(y5);
                    sw.Write(",");
                    sw.Write(cR);
                    sw.Write(",");
                    sw.Write(cG);
                    sw.Write(",");
                    sw.Write(cB);
                    sw.Write(",");
                    sw.Write(width);
                    sw.Write(",");
                    sw.Write(",");
                    sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.Write("\r\n");
                    sw.Write(cmd1);
                    sw.Write("\r\n");
                    sw.Write(cmd2);
                    sw.Write("\r\n");
                    sw.Write(cmd3);
                    sw.Write("\r\n");
                    sw.Write(cmd4);
                    sw.Write("\r\n");
                    sw.Write(cmd5);
                    sw.Write("\r\n");
                    sw.Write(cmd6);
                    sw.Write("\r\n");
                    sw.Write(cmd7);
                    sw.Write("\r\n");
                    sw.Write(cmd8);
                    sw.Close();
                    sw.Dispose();
                    #endregion
                }

            }
            p.Dispose();
            return size;
        }

        /// <summary>
        /// Writes only a text record: romCmd in hex, the first two '_' parts of the name, then x1H
        /// to cfB in parameter order, three "0" fields and the timestamp, followed by cmd1 to cmd8
        /// on separate lines. It writes for any romCmd value, produces no .bin and always returns
        /// 0.
        /// </summary>
        public int WriteDrawGraphicsFileToBinB0(string filepath, string fileName, int romCmd, int x1H, int x1L, int y1H, int y1L, int dir, int width ,
            int cbR, int cbG, int cbB, int mark, int CMDH, int CMDL, int heightH, int heightL, int cfR, int cfG, int cfB,
            string cmd1, string cmd2, string cmd3, string cmd4, string cmd5, string cmd6, string cmd7, string cmd8)
        {
            binFilePath = filepath;
            binFilename = Path.GetFileNameWithoutExtension(fileName);

            System.Drawing.Image p = System.Drawing.Image.FromFile(fileName);
            int size = 0;
            // The picture is loaded only for this size check; none of its pixels reach the record.
            if (p.Width == 0 || p.Height == 0)
            {
                MessageBox.Show("Error!\nNo image loaded or unsupported image format.");
                return 0;
            }

            string removeExtension1 = Path.GetFileNameWithoutExtension(fileName);//20180702
            using (StreamWriter sw = new StreamWriter(binFilePath + removeExtension1 + "-Addr.txt"))//20180702
            {
                sw.Write(romCmd.ToString("X2"));
                sw.Write(",");


                string[] splitArray = removeExtension1.Split('_');
                sw.Write(splitArray[0] + "_" + splitArray[1]);

                sw.Write(",");
                sw.Write(x1H);
                sw.Write(",");
                sw.Write(x1L);
                sw.Write(",");
                sw.Write(y1H);
                sw.Write(",");
                sw.Write(y1L);
                sw.Write(",");
                sw.Write(dir);
                sw.Write(",");
                sw.Write(width);
                sw.Write(",");
                sw.Write(cbR);
                sw.Write(",");
                sw.Write(cbG);
                sw.Write(",");
                sw.Write(cbB);
                sw.Write(",");
                sw.Write(mark);
                sw.Write(",");
                sw.Write(CMDH);
                sw.Write(",");
                sw.Write(CMDL);
                sw.Write(",");
                sw.Write(heightH);
                sw.Write(",");
                sw.Write(heightL);
                sw.Write(",");
                sw.Write(cfR);
                sw.Write(",");
                sw.Write(cfG);
                sw.Write(",");
                sw.Write(cfB);
                sw.Write(",");

                sw.Write("0");
                sw.Write(",");
                sw.Write("0");
                sw.Write(",");
                sw.Write("0");
                sw.Write(",");
                sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                sw.Write("\r\n");
                sw.Write(cmd1);
                sw.Write("\r\n");
                sw.Write(cmd2);
                sw.Write("\r\n");
                sw.Write(cmd3);
                sw.Write("\r\n");
                sw.Write(cmd4);
                sw.Write("\r\n");
                sw.Write(cmd5);
                sw.Write("\r\n");
                sw.Write(cmd6);
                sw.Write("\r\n");
                sw.Write(cmd7);
                sw.Write("\r\n");
                sw.Write(cmd8);
                sw.Close();
                sw.Dispose();

            }
            p.Dispose();
            return size;
        }
        /// <summary>
        /// Same record pattern as the B0 writer with its own parameter list: x1H through CMD2 in
        /// parameter order, three "0" fields and the timestamp. It writes for any romCmd value,
        /// produces no .bin and always returns 0.
        /// </summary>
        public int WriteDrawGraphicsFileToBinB1(string filepath, string fileName, int romCmd, int x1H, int x1L, int y1H, int y1L, int width,
            int Line1L, int Line2H, int Line2L, int cfR, int cfG, int cfB, int cbR, int cbG, int cbB, int CMD1, int CMD2,
            string cmd1, string cmd2, string cmd3, string cmd4, string cmd5, string cmd6, string cmd7, string cmd8)
        {
            binFilePath = filepath;
            binFilename = Path.GetFileNameWithoutExtension(fileName);

            System.Drawing.Image p = System.Drawing.Image.FromFile(fileName);
            int size = 0;
            if (p.Width == 0 || p.Height == 0)
            {
                MessageBox.Show("Error!\nNo image loaded or unsupported image format.");
                return 0;
            }
            string removeExtension1 = Path.GetFileNameWithoutExtension(fileName);//20180702
          
            using (StreamWriter sw = new StreamWriter(binFilePath + removeExtension1 + "-Addr.txt"))//20180702
            {
                sw.Write(romCmd.ToString("X2"));
                sw.Write(",");

                string[] splitArray = removeExtension1.Split('_');
                sw.Write(splitArray[0] + "_" + splitArray[1]);

                sw.Write(",");
                sw.Write(x1H);
                sw.Write(",");
                sw.Write(x1L);
                sw.Write(",");
                sw.Write(y1H);
                sw.Write(",");
                sw.Write(y1L);
                sw.Write(",");
                sw.Write(width);
                sw.Write(",");
                sw.Write(Line1L);
                sw.Write(",");
                sw.Write(Line2H);
                sw.Write(",");
                sw.Write(Line2L);
                sw.Write(",");
                sw.Write(cfR);
                sw.Write(",");
                sw.Write(cfG);
                sw.Write(",");
                sw.Write(cfB);
                sw.Write(",");
                sw.Write(cbR);
                sw.Write(",");
                sw.Write(cbG);
                sw.Write(",");
                sw.Write(cbB);
                sw.Write(",");
                sw.Write(CMD1);
                sw.Write(",");
                sw.Write(CMD2);
                sw.Write(",");

                sw.Write("0");
                sw.Write(",");
                sw.Write("0");
                sw.Write(",");
                sw.Write("0");
                sw.Write(",");
                sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                sw.Write("\r\n");
                sw.Write(cmd1);
                sw.Write("\r\n");
                sw.Write(cmd2);
                sw.Write("\r\n");
                sw.Write(cmd3);
                sw.Write("\r\n");
                sw.Write(cmd4);
                sw.Write("\r\n");
                sw.Write(cmd5);
                sw.Write("\r\n");
                sw.Write(cmd6);
                sw.Write("\r\n");
                sw.Write(cmd7);
                sw.Write("\r\n");
                sw.Write(cmd8);
                sw.Close();
                sw.Dispose();

            }
            p.Dispose();
            return size;
        }
        /// <summary>
        /// Writes only a text record for codes E4, E5 and E6. All three list x1H to yRL; E4 then
        /// adds the cb triple, E5 the cf triple, and E6 both, cb first; each then adds width, three
        /// "0" fields and the timestamp. Any other romCmd leaves an empty record file. No .bin is
        /// written, and 0 is returned.
        /// </summary>
        public int WriteDrawGraphicsFileToBinE456(string filepath, string fileName, int romCmd, int x1H, int x1L, int y1H, int y1L,
            int xRH, int xRL, int yRH, int yRL,  int cbR, int cbG, int cbB, int cfR, int cfG, int cfB, int width,
            string cmd1, string cmd2, string cmd3, string cmd4, string cmd5, string cmd6, string cmd7, string cmd8)
        {
            binFilePath = filepath;
            binFilename = Path.GetFileNameWithoutExtension(fileName);

            System.Drawing.Image p = System.Drawing.Image.FromFile(fileName);
            int size = 0;
            if (p.Width == 0 || p.Height == 0)
            {
                MessageBox.Show("Error!\nNo image loaded or unsupported image format.");
                return 0;
            }
            string removeExtension1 = Path.GetFileNameWithoutExtension(fileName);//20180702
            using (StreamWriter sw = new StreamWriter(binFilePath + removeExtension1 + "-Addr.txt"))//20180702
            {

                // The branches differ only in which colour triples they write; each needs a '_' in
                // the picture name.
                if (romCmd == 0xe4)
                {
                    sw.Write(romCmd.ToString("X2"));
                    sw.Write(",");

                    string[] splitArray = removeExtension1.Split('_');
                    sw.Write(splitArray[0] + "_" + splitArray[1]);


                    sw.Write(",");
                    sw.Write(x1H);
                    sw.Write(",");
                    sw.Write(x1L);
                    sw.Write(",");
                    sw.Write(y1H);
                    sw.Write(",");
                    sw.Write(y1L);
                    sw.Write(",");
                    sw.Write(xRH);
                    sw.Write(",");
                    sw.Write(xRL);
                    sw.Write(",");
                    sw.Write(yRH);
                    sw.Write(",");
                    sw.Write(yRL);
                    sw.Write(",");
                    sw.Write(cbR);
                    sw.Write(",");
                    sw.Write(cbG);
                    sw.Write(",");
                    sw.Write(cbB);
                    sw.Write(",");
                    sw.Write(width);
                    sw.Write(",");

                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.Write("\r\n");
                    sw.Write(cmd1);
                    sw.Write("\r\n");
                    sw.Write(cmd2);
                    sw.Write("\r\n");
                    sw.Write(cmd3);
                    sw.Write("\r\n");
                    sw.Write(cmd4);
                    sw.Write("\r\n");
                    sw.Write(cmd5);
                    sw.Write("\r\n");
                    sw.Write(cmd6);
                    sw.Write("\r\n");
                    sw.Write(cmd7);
                    sw.Write("\r\n");
                    sw.Write(cmd8);
                    sw.Close();
                    sw.Dispose();
                }
                else if (romCmd == 0xe5)
                {
                    sw.Write(romCmd.ToString("X2"));
                    sw.Write(",");

                    string[] splitArray = removeExtension1.Split('_');
                    sw.Write(splitArray[0] + "_" + splitArray[1]);


                    sw.Write(",");
                    sw.Write(x1H);
                    sw.Write(",");
                    sw.Write(x1L);
                    sw.Write(",");
                    sw.Write(y1H);
                    sw.Write(",");
                    sw.Write(y1L);
                    sw.Write(",");
                    sw.Write(xRH);
                    sw.Write(",");
                    sw.Write(xRL);
                    sw.Write(",");
                    sw.Write(yRH);
                    sw.Write(",");
                    sw.Write(yRL);
                    sw.Write(",");
                    sw.Write(cfR);
                    sw.Write(",");
                    sw.Write(cfG);
                    sw.Write(",");
                    sw.Write(cfB);
                    sw.Write(",");
                    sw.Write(width);
                    sw.Write(",");

                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.Write("\r\n");
                    sw.Write(cmd1);
                    sw.Write("\r\n");
                    sw.Write(cmd2);
                    sw.Write("\r\n");
                    sw.Write(cmd3);
                    sw.Write("\r\n");
                    sw.Write(cmd4);
                    sw.Write("\r\n");
                    sw.Write(cmd5);
                    sw.Write("\r\n");
                    sw.Write(cmd6);
                    sw.Write("\r\n");
                    sw.Write(cmd7);
                    sw.Write("\r\n");
                    sw.Write(cmd8);
                    sw.Close();
                    sw.Dispose();
                }
                else if (romCmd == 0xe6)
                {
                    // E6 writes the cb triple and then the cf triple, so its first line has three
                    // more fields than an E4 or E5 line: 21 against 18.
                    sw.Write(romCmd.ToString("X2"));
                    sw.Write(",");

                    string[] splitArray = removeExtension1.Split('_');
                    sw.Write(splitArray[0] + "_" + splitArray[1]);


                    sw.Write(",");
                    sw.Write(x1H);
                    sw.Write(",");
                    sw.Write(x1L);
                    sw.Write(",");
                    sw.Write(y1H);
                    sw.Write(",");
                    sw.Write(y1L);
                    sw.Write(",");
                    sw.Write(xRH);
                    sw.Write(",");
                    sw.Write(xRL);
                    sw.Write(",");
                    sw.Write(yRH);
                    sw.Write(",");
                    sw.Write(yRL);
                    sw.Write(",");
                    sw.Write(cbR);
                    sw.Write(",");
                    sw.Write(cbG);
                    sw.Write(",");
                    sw.Write(cbB);
                    sw.Write(",");
                    sw.Write(cfR);
                    sw.Write(",");
                    sw.Write(cfG);
                    sw.Write(",");
                    sw.Write(cfB);
                    sw.Write(",");
                    sw.Write(width);
                    sw.Write(",");

                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.Write("\r\n");
                    sw.Write(cmd1);
                    sw.Write("\r\n");
                    sw.Write(cmd2);
                    sw.Write("\r\n");
                    sw.Write(cmd3);
                    sw.Write("\r\n");
                    sw.Write(cmd4);
                    sw.Write("\r\n");
                    sw.Write(cmd5);
                    sw.Write("\r\n");
                    sw.Write(cmd6);
                    sw.Write("\r\n");
                    sw.Write(cmd7);
                    sw.Write("\r\n");
                    sw.Write(cmd8);
                    sw.Close();
                    sw.Dispose();
                }
            }
            p.Dispose();
            return size;
        }
        /// <summary>
        /// Writes only a text record for E7, E8, E9 and 0x83, listing x1H to y2L. E7 adds the cb
        /// triple, E8 the cf triple, and E9 and 0x83 both, so those two records differ only in the
        /// code printed first. Any other code leaves an empty record file; no .bin is written, and
        /// 0 is returned.
        /// </summary>
        public int WriteDrawGraphicsFileToBinE789(string filepath, string fileName, int romCmd, int x1H, int x1L, int y1H, int y1L,
            int x2H, int x2L, int y2H, int y2L, int cbR, int cbG, int cbB, int cfR, int cfG, int cfB, int width,
            string cmd1, string cmd2, string cmd3, string cmd4, string cmd5, string cmd6, string cmd7, string cmd8)
        {
            binFilePath = filepath;
            binFilename = Path.GetFileNameWithoutExtension(fileName);

            System.Drawing.Image p = System.Drawing.Image.FromFile(fileName);
            int size = 0;
            if (p.Width == 0 || p.Height == 0)
            {
                MessageBox.Show("Error!\nNo image loaded or unsupported image format.");
                return 0;
            }
            string removeExtension1 = Path.GetFileNameWithoutExtension(fileName);//20180702
            using (StreamWriter sw = new StreamWriter(binFilePath + removeExtension1 + "-Addr.txt"))//20180702
            {
                if (romCmd == 0xe7)
                {
                    sw.Write(romCmd.ToString("X2"));
                    sw.Write(",");

                    string[] splitArray = removeExtension1.Split('_');
                    sw.Write(splitArray[0] + "_" + splitArray[1]);


                    sw.Write(",");
                    sw.Write(x1H);
                    sw.Write(",");
                    sw.Write(x1L);
                    sw.Write(",");
                    sw.Write(y1H);
                    sw.Write(",");
                    sw.Write(y1L);
                    sw.Write(",");
                    sw.Write(x2H);
                    sw.Write(",");
                    sw.Write(x2L);
                    sw.Write(",");
                    sw.Write(y2H);
                    sw.Write(",");
                    sw.Write(y2L);
                    sw.Write(",");
                    sw.Write(cbR);
                    sw.Write(",");
                    sw.Write(cbG);
                    sw.Write(",");
                    sw.Write(cbB);
                    sw.Write(",");
                    sw.Write(width);
                    sw.Write(",");

                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.Write("\r\n");
                    sw.Write(cmd1);
                    sw.Write("\r\n");
                    sw.Write(cmd2);
                    sw.Write("\r\n");
                    sw.Write(cmd3);
                    sw.Write("\r\n");
                    sw.Write(cmd4);
                    sw.Write("\r\n");
                    sw.Write(cmd5);
                    sw.Write("\r\n");
                    sw.Write(cmd6);
                    sw.Write("\r\n");
                    sw.Write(cmd7);
                    sw.Write("\r\n");
                    sw.Write(cmd8);
                    sw.Close();
                    sw.Dispose();

                }

                else if (romCmd == 0xe8)
                {
                    sw.Write(romCmd.ToString("X2"));
                    sw.Write(",");


                    string[] splitArray = removeExtension1.Split('_');
                    sw.Write(splitArray[0] + "_" + splitArray[1]);


                    sw.Write(",");
                    sw.Write(x1H);
                    sw.Write(",");
                    sw.Write(x1L);
                    sw.Write(",");
                    sw.Write(y1H);
                    sw.Write(",");
                    sw.Write(y1L);
                    sw.Write(",");
                    sw.Write(x2H);
                    sw.Write(",");
                    sw.Write(x2L);
                    sw.Write(",");
                    sw.Write(y2H);
                    sw.Write(",");
                    sw.Write(y2L);
                    sw.Write(",");
                    sw.Write(cfR);
                    sw.Write(",");
                    sw.Write(cfG);
                    sw.Write(",");
                    sw.Write(cfB);
                    sw.Write(",");
                    sw.Write(width);
                    sw.Write(",");

                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.Write("\r\n");
                    sw.Write(cmd1);
                    sw.Write("\r\n");
                    sw.Write(cmd2);
                    sw.Write("\r\n");
                    sw.Write(cmd3);
                    sw.Write("\r\n");
                    sw.Write(cmd4);
                    sw.Write("\r\n");
                    sw.Write(cmd5);
                    sw.Write("\r\n");
                    sw.Write(cmd6);
                    sw.Write("\r\n");
                    sw.Write(cmd7);
                    sw.Write("\r\n");
                    sw.Write(cmd8);
                    sw.Close();
                    sw.Dispose();
                }

                else if (romCmd == 0xe9)
                {
                    sw.Write(romCmd.ToString("X2"));
                    sw.Write(",");


                    string[] splitArray = removeExtension1.Split('_');
                    sw.Write(splitArray[0] + "_" + splitArray[1]);

                    sw.Write(",");
                    sw.Write(x1H);
                    sw.Write(",");
                    sw.Write(x1L);
                    sw.Write(",");
                    sw.Write(y1H);
                    sw.Write(",");
                    sw.Write(y1L);
                    sw.Write(",");
                    sw.Write(x2H);
                    sw.Write(",");
                    sw.Write(x2L);
                    sw.Write(",");
                    sw.Write(y2H);
                    sw.Write(",");
                    sw.Write(y2L);
                    sw.Write(",");
                    sw.Write(cbR);
                    sw.Write(",");
                    sw.Write(cbG);
                    sw.Write(",");
                    sw.Write(cbB);
                    sw.Write(",");
                    sw.Write(cfR);
                    sw.Write(",");
                    sw.Write(cfG);
                    sw.Write(",");
                    sw.Write(cfB);
                    sw.Write(",");
                    sw.Write(width);
                    sw.Write(",");

                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.Write("\r\n");
                    sw.Write(cmd1);
                    sw.Write("\r\n");
                    sw.Write(cmd2);
                    sw.Write("\r\n");
                    sw.Write(cmd3);
                    sw.Write("\r\n");
                    sw.Write(cmd4);
                    sw.Write("\r\n");
                    sw.Write(cmd5);
                    sw.Write("\r\n");
                    sw.Write(cmd6);
                    sw.Write("\r\n");
                    sw.Write(cmd7);
                    sw.Write("\r\n");
                    sw.Write(cmd8);
                    sw.Close();
                    sw.Dispose();
                }

                else if (romCmd == 0x83)
                {
                    // 0x83 prints as "83" and otherwise matches the E9 record field for field.
                    sw.Write(romCmd.ToString("X2"));
                    sw.Write(",");


                    string[] splitArray = removeExtension1.Split('_');
                    sw.Write(splitArray[0] + "_" + splitArray[1]);

                    sw.Write(",");
                    sw.Write(x1H);
                    sw.Write(",");
                    sw.Write(x1L);
                    sw.Write(",");
                    sw.Write(y1H);
                    sw.Write(",");
                    sw.Write(y1L);
                    sw.Write(",");
                    sw.Write(x2H);
                    sw.Write(",");
                    sw.Write(x2L);
                    sw.Write(",");
                    sw.Write(y2H);
                    sw.Write(",");
                    sw.Write(y2L);
                    sw.Write(",");
                    sw.Write(cbR);
                    sw.Write(",");
                    sw.Write(cbG);
                    sw.Write(",");
                    sw.Write(cbB);
                    sw.Write(",");
                    sw.Write(cfR);
                    sw.Write(",");
                    sw.Write(cfG);
                    sw.Write(",");
                    sw.Write(cfB);
                    sw.Write(",");
                    sw.Write(width);
                    sw.Write(",");

                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.Write("\r\n");
                    sw.Write(cmd1);
                    sw.Write("\r\n");
                    sw.Write(cmd2);
                    sw.Write("\r\n");
                    sw.Write(cmd3);
                    sw.Write("\r\n");
                    sw.Write(cmd4);
                    sw.Write("\r\n");
                    sw.Write(cmd5);
                    sw.Write("\r\n");
                    sw.Write(cmd6);
                    sw.Write("\r\n");
                    sw.Write(cmd7);
                    sw.Write("\r\n");
                    sw.Write(cmd8);
                    sw.Close();
                    sw.Dispose();
                }
            }
            p.Dispose();
            return size;
        }
        /// <summary>
        /// Writes only a text record for EA, EB and EC, listing x1H to y2L and then xRH to yRL. EA
        /// adds the cb triple, EB the cf triple, and EC both. Any other code leaves an empty record
        /// file; no .bin is written, and 0 is returned.
        /// </summary>
        public int WriteDrawGraphicsFileToBinEABC(string filepath, string fileName, int romCmd, int x1H, int x1L, int y1H, int y1L,
            int x2H, int x2L, int y2H, int y2L, int xRH, int xRL, int yRH, int yRL, int cbR, int cbG, int cbB, int cfR, int cfG, int cfB, int width,
            string cmd1, string cmd2, string cmd3, string cmd4, string cmd5, string cmd6, string cmd7, string cmd8)
        {
            binFilePath = filepath;
            binFilename = Path.GetFileNameWithoutExtension(fileName);

            System.Drawing.Image p = System.Drawing.Image.FromFile(fileName);
            int size = 0;
            if (p.Width == 0 || p.Height == 0)
            {
                MessageBox.Show("Error!\nNo image loaded or unsupported image format.");
                return 0;
            }
            string removeExtension1 = Path.GetFileNameWithoutExtension(fileName);//20180702
            using (StreamWriter sw = new StreamWriter(binFilePath + removeExtension1 + "-Addr.txt"))//20180702
            {
                if (romCmd == 0xea)
                {
                    sw.Write(romCmd.ToString("X2"));
                    sw.Write(",");


                    string[] splitArray = removeExtension1.Split('_');
                    sw.Write(splitArray[0] + "_" + splitArray[1]);

                    sw.Write(",");
                    sw.Write(x1H);
                    sw.Write(",");
                    sw.Write(x1L);
                    sw.Write(",");
                    sw.Write(y1H);
                    sw.Write(",");
                    sw.Write(y1L);
                    sw.Write(",");
                    sw.Write(x2H);
                    sw.Write(",");
                    sw.Write(x2L);
                    sw.Write(",");
                    sw.Write(y2H);
                    sw.Write(",");
                    sw.Write(y2L);
                    sw.Write(",");
                    sw.Write(xRH);
                    sw.Write(",");
                    sw.Write(xRL);
                    sw.Write(",");
                    sw.Write(yRH);
                    sw.Write(",");
                    sw.Write(yRL);
                    sw.Write(",");
                    sw.Write(cbR);
                    sw.Write(",");
                    sw.Write(cbG);
                    sw.Write(",");
                    sw.Write(cbB);
                    sw.Write(",");
                    sw.Write(width);
                    sw.Write(",");

                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.Write("\r\n");
                    sw.Write(cmd1);
                    sw.Write("\r\n");
                    sw.Write(cmd2);
                    sw.Write("\r\n");
                    sw.Write(cmd3);
                    sw.Write("\r\n");
                    sw.Write(cmd4);
                    sw.Write("\r\n");
                    sw.Write(cmd5);
                    sw.Write("\r\n");
                    sw.Write(cmd6);
                    sw.Write("\r\n");
                    sw.Write(cmd7);
                    sw.Write("\r\n");
                    sw.Write(cmd8);
                    sw.Close();
                    sw.Dispose();

                }
                else if (romCmd == 0xeb)
                {
                    sw.Write(romCmd.ToString("X2"));
                    sw.Write(",");


                    string[] splitArray = removeExtension1.Split('_');
                    sw.Write(splitArray[0] + "_" + splitArray[1]);

                    sw.Write(",");
                    sw.Write(x1H);
                    sw.Write(",");
                    sw.Write(x1L);
                    sw.Write(",");
                    sw.Write(y1H);
                    sw.Write(",");
                    sw.Write(y1L);
                    sw.Write(",");
                    sw.Write(x2H);
                    sw.Write(",");
                    sw.Write(x2L);
                    sw.Write(",");
                    sw.Write(y2H);
                    sw.Write(",");
                    sw.Write(y2L);
                    sw.Write(",");
                    sw.Write(xRH);
                    sw.Write(",");
                    sw.Write(xRL);
                    sw.Write(",");
                    sw.Write(yRH);
                    sw.Write(",");
                    sw.Write(yRL);
                    sw.Write(",");
                    sw.Write(cfR);
                    sw.Write(",");
                    sw.Write(cfG);
                    sw.Write(",");
                    sw.Write(cfB);
                    sw.Write(",");
                    sw.Write(width);
                    sw.Write(",");

                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.Write("\r\n");
                    sw.Write(cmd1);
                    sw.Write("\r\n");
                    sw.Write(cmd2);
                    sw.Write("\r\n");
                    sw.Write(cmd3);
                    sw.Write("\r\n");
                    sw.Write(cmd4);
                    sw.Write("\r\n");
                    sw.Write(cmd5);
                    sw.Write("\r\n");
                    sw.Write(cmd6);
                    sw.Write("\r\n");
                    sw.Write(cmd7);
                    sw.Write("\r\n");
                    sw.Write(cmd8);
                    sw.Close();
                    sw.Dispose();

                }
                else if (romCmd == 0xec)
                {
                    sw.Write(romCmd.ToString("X2"));
                    sw.Write(",");


                    string[] splitArray = removeExtension1.Split('_');
                    sw.Write(splitArray[0] + "_" + splitArray[1]);


                    sw.Write(",");
                    sw.Write(x1H);
                    sw.Write(",");
                    sw.Write(x1L);
                    sw.Write(",");
                    sw.Write(y1H);
                    sw.Write(",");
                    sw.Write(y1L);
                    sw.Write(",");
                    sw.Write(x2H);
                    sw.Write(",");
                    sw.Write(x2L);
                    sw.Write(",");
                    sw.Write(y2H);
                    sw.Write(",");
                    sw.Write(y2L);
                    sw.Write(",");
                    sw.Write(xRH);
                    sw.Write(",");
                    sw.Write(xRL);
                    sw.Write(",");
                    sw.Write(yRH);
                    sw.Write(",");
                    sw.Write(yRL);
                    sw.Write(",");
                    sw.Write(cbR);
                    sw.Write(",");
                    sw.Write(cbG);
                    sw.Write(",");
                    sw.Write(cbB);
                    sw.Write(",");
                    sw.Write(cfR);
                    sw.Write(",");
                    sw.Write(cfG);
                    sw.Write(",");
                    sw.Write(cfB);
                    sw.Write(",");
                    sw.Write(width);
                    sw.Write(",");

                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.Write("\r\n");
                    sw.Write(cmd1);
                    sw.Write("\r\n");
                    sw.Write(cmd2);
                    sw.Write("\r\n");
                    sw.Write(cmd3);
                    sw.Write("\r\n");
                    sw.Write(cmd4);
                    sw.Write("\r\n");
                    sw.Write(cmd5);
                    sw.Write("\r\n");
                    sw.Write(cmd6);
                    sw.Write("\r\n");
                    sw.Write(cmd7);
                    sw.Write("\r\n");
                    sw.Write(cmd8);
                    sw.Close();
                    sw.Dispose();
                }
            }
            p.Dispose();
            return size;
        }
        /// <summary>
        /// Writes only a text record for ED, EE and EF, listing x1H to y3L. ED adds the cb triple,
        /// EE the cf triple, and EF both; width, three "0" fields and the timestamp follow. Any
        /// other code leaves an empty record file, and 0 is returned.
        /// </summary>
        public int WriteDrawGraphicsFileToBinEDEF(string filepath, string fileName, int romCmd, int x1H, int x1L, int y1H, int y1L,
            int x2H, int x2L, int y2H, int y2L, int x3H, int x3L, int y3H, int y3L, int cbR, int cbG, int cbB,
            int cfR, int cfG, int cfB, int width,string cmd1, string cmd2, string cmd3, string cmd4, string cmd5, 
            string cmd6, string cmd7, string cmd8)
        {
            binFilePath = filepath;
            binFilename = Path.GetFileNameWithoutExtension(fileName);

            System.Drawing.Image p = System.Drawing.Image.FromFile(fileName);
            int size = 0;
            if (p.Width == 0 || p.Height == 0)
            {
                MessageBox.Show("Error!\nNo image loaded or unsupported image format.");
                return 0;
            }
            string removeExtension1 = Path.GetFileNameWithoutExtension(fileName);//20180702
            using (StreamWriter sw = new StreamWriter(binFilePath + removeExtension1 + "-Addr.txt"))//20180702
            {
                if (romCmd == 0xED)
                {
                    sw.Write(romCmd.ToString("X2"));
                    sw.Write(",");

                    string[] splitArray = removeExtension1.Split('_');
                    sw.Write(splitArray[0] + "_" + splitArray[1]);

                    sw.Write(",");
                    sw.Write(x1H);
                    sw.Write(",");
                    sw.Write(x1L);
                    sw.Write(",");
                    sw.Write(y1H);
                    sw.Write(",");
                    sw.Write(y1L);
                    sw.Write(",");
                    sw.Write(x2H);
                    sw.Write(",");
                    sw.Write(x2L);
                    sw.Write(",");
                    sw.Write(y2H);
                    sw.Write(",");
                    sw.Write(y2L);
                    sw.Write(",");
                    sw.Write(x3H);
                    sw.Write(",");
                    sw.Write(x3L);
                    sw.Write(",");
                    sw.Write(y3H);
                    sw.Write(",");
                    sw.Write(y3L);
                    sw.Write(",");
                    sw.Write(cbR);
                    sw.Write(",");
                    sw.Write(cbG);
                    sw.Write(",");
                    sw.Write(cbB);
                    sw.Write(",");
                    sw.Write(width);
                    sw.Write(",");

                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.Write("\r\n");
                    sw.Write(cmd1);
                    sw.Write("\r\n");
                    sw.Write(cmd2);
                    sw.Write("\r\n");
                    sw.Write(cmd3);
                    sw.Write("\r\n");
                    sw.Write(cmd4);
                    sw.Write("\r\n");
                    sw.Write(cmd5);
                    sw.Write("\r\n");
                    sw.Write(cmd6);
                    sw.Write("\r\n");
                    sw.Write(cmd7);
                    sw.Write("\r\n");
                    sw.Write(cmd8);
                    sw.Close();
                    sw.Dispose();

                }

               else if (romCmd == 0xEE)
                {
                    sw.Write(romCmd.ToString("X2"));
                    sw.Write(",");

                    string[] splitArray = removeExtension1.Split('_');
                    sw.Write(splitArray[0] + "_" + splitArray[1]);

                    sw.Write(",");
                    sw.Write(x1H);
                    sw.Write(",");
                    sw.Write(x1L);
                    sw.Write(",");
                    sw.Write(y1H);
                    sw.Write(",");
                    sw.Write(y1L);
                    sw.Write(",");
                    sw.Write(x2H);
                    sw.Write(",");
                    sw.Write(x2L);
                    sw.Write(",");
                    sw.Write(y2H);
                    sw.Write(",");
                    sw.Write(y2L);
                    sw.Write(",");
                    sw.Write(x3H);
                    sw.Write(",");
                    sw.Write(x3L);
                    sw.Write(",");
                    sw.Write(y3H);
                    sw.Write(",");
                    sw.Write(y3L);
                    sw.Write(",");
                    sw.Write(cfR);
                    sw.Write(",");
                    sw.Write(cfG);
                    sw.Write(",");
                    sw.Write(cfB);
                    sw.Write(",");
                    sw.Write(width);
                    sw.Write(",");

                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.Write("\r\n");
                    sw.Write(cmd1);
                    sw.Write("\r\n");
                    sw.Write(cmd2);
                    sw.Write("\r\n");
                    sw.Write(cmd3);
                    sw.Write("\r\n");
                    sw.Write(cmd4);
                    sw.Write("\r\n");
                    sw.Write(cmd5);
                    sw.Write("\r\n");
                    sw.Write(cmd6);
                    sw.Write("\r\n");
                    sw.Write(cmd7);
                    sw.Write("\r\n");
                    sw.Write(cmd8);
                    sw.Close();
                    sw.Dispose();
                }

           else if (romCmd == 0xEF)
                {
                    sw.Write(romCmd.ToString("X2"));
                    sw.Write(",");


                    string[] splitArray = removeExtension1.Split('_');
                    sw.Write(splitArray[0] + "_" + splitArray[1]);

                    sw.Write(",");
                    sw.Write(x1H);
                    sw.Write(",");
                    sw.Write(x1L);
                    sw.Write(",");
                    sw.Write(y1H);
                    sw.Write(",");
                    sw.Write(y1L);
                    sw.Write(",");
                    sw.Write(x2H);
                    sw.Write(",");
                    sw.Write(x2L);
                    sw.Write(",");
                    sw.Write(y2H);
                    sw.Write(",");
                    sw.Write(y2L);
                    sw.Write(",");
                    sw.Write(x3H);
                    sw.Write(",");
                    sw.Write(x3L);
                    sw.Write(",");
                    sw.Write(y3H);
                    sw.Write(",");
                    sw.Write(y3L);
                    sw.Write(",");
                    sw.Write(cbR);
                    sw.Write(",");
                    sw.Write(cbG);
                    sw.Write(",");
                    sw.Write(cbB);
                    sw.Write(",");
                    sw.Write(cfR);
                    sw.Write(",");
                    sw.Write(cfG);
                    sw.Write(",");
                    sw.Write(cfB);
                    sw.Write(",");
                    sw.Write(width);
                    sw.Write(",");

                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.Write("\r\n");
                    sw.Write(cmd1);
                    sw.Write("\r\n");
                    sw.Write(cmd2);
                    sw.Write("\r\n");
                    sw.Write(cmd3);
                    sw.Write("\r\n");
                    sw.Write(cmd4);
                    sw.Write("\r\n");
                    sw.Write(cmd5);
                    sw.Write("\r\n");
                    sw.Write(cmd6);
                    sw.Write("\r\n");
                    sw.Write(cmd7);
                    sw.Write("\r\n");
                    sw.Write(cmd8);
                    sw.Close();
                    sw.Dispose();
                }
            }
            p.Dispose();
            return size;
        }
        /// <summary>
        /// Writes only a text record for F0 and F1, listing x1H to y4L. F0 adds the cb triple and
        /// F1 the cf triple; no branch writes both. Any other code leaves an empty record file, and
        /// 0 is returned.
        /// </summary>
        public int WriteDrawGraphicsFileToBinF0F1(string filepath, string fileName, int romCmd, int x1H, int x1L, int y1H, int y1L,
            int x2H, int x2L, int y2H, int y2L, int x3H, int x3L, int y3H, int y3L,
            int x4H, int x4L, int y4H, int y4L, int cbR, int cbG, int cbB, int cfR, int cfG, int cfB, int width,
             string cmd1, string cmd2, string cmd3, string cmd4, string cmd5, string cmd6, string cmd7, string cmd8)
        {
            binFilePath = filepath;
            binFilename = Path.GetFileNameWithoutExtension(fileName);

            System.Drawing.Image p = System.Drawing.Image.FromFile(fileName);
            int size = 0;
            if (p.Width == 0 || p.Height == 0)
            {
                MessageBox.Show("Error!\nNo image loaded or unsupported image format.");
                return 0;
            }
            string removeExtension1 = Path.GetFileNameWithoutExtension(fileName);//20180702
            using (StreamWriter sw = new StreamWriter(binFilePath + removeExtension1 + "-Addr.txt"))//20180702
            {
                if (romCmd == 0xF0)
                {
                    sw.Write(romCmd.ToString("X2"));
                    sw.Write(",");

                    string[] splitArray = removeExtension1.Split('_');
                    sw.Write(splitArray[0] + "_" + splitArray[1]);

                    sw.Write(",");
                    sw.Write(x1H);
                    sw.Write(",");
                    sw.Write(x1L);
                    sw.Write(",");
                    sw.Write(y1H);
                    sw.Write(",");
                    sw.Write(y1L);
                    sw.Write(",");
                    sw.Write(x2H);
                    sw.Write(",");
                    sw.Write(x2L);
                    sw.Write(",");
                    sw.Write(y2H);
                    sw.Write(",");
                    sw.Write(y2L);
                    sw.Write(",");
                    sw.Write(x3H);
                    sw.Write(",");
                    sw.Write(x3L);
                    sw.Write(",");
                    sw.Write(y3H);
                    sw.Write(",");
                    sw.Write(y3L);
                    sw.Write(",");
                    sw.Write(x4H);
                    sw.Write(",");
                    sw.Write(x4L);
                    sw.Write(",");
                    sw.Write(y4H);
                    sw.Write(",");
                    sw.Write(y4L);
                    sw.Write(",");
                    sw.Write(cbR);
                    sw.Write(",");
                    sw.Write(cbG);
                    sw.Write(",");
                    sw.Write(cbB);
                    sw.Write(",");
                    sw.Write(width);
                    sw.Write(",");

                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.Write("\r\n");
                    sw.Write(cmd1);
                    sw.Write("\r\n");
                    sw.Write(cmd2);
                    sw.Write("\r\n");
                    sw.Write(cmd3);
                    sw.Write("\r\n");
                    sw.Write(cmd4);
                    sw.Write("\r\n");
                    sw.Write(cmd5);
                    sw.Write("\r\n");
                    sw.Write(cmd6);
                    sw.Write("\r\n");
                    sw.Write(cmd7);
                    sw.Write("\r\n");
                    sw.Write(cmd8);
                    sw.Close();
                    sw.Dispose();
                }
                else if (romCmd == 0xF1)
                {
                    sw.Write(romCmd.ToString("X2"));
                    sw.Write(",");


                    string[] splitArray = removeExtension1.Split('_');
                    sw.Write(splitArray[0] + "_" + splitArray[1]);

                    sw.Write(",");
                    sw.Write(x1H);
                    sw.Write(",");
                    sw.Write(x1L);
                    sw.Write(",");
                    sw.Write(y1H);
                    sw.Write(",");
                    sw.Write(y1L);
                    sw.Write(",");
                    sw.Write(x2H);
                    sw.Write(",");
                    sw.Write(x2L);
                    sw.Write(",");
                    sw.Write(y2H);
                    sw.Write(",");
                    sw.Write(y2L);
                    sw.Write(",");
                    sw.Write(x3H);
                    sw.Write(",");
                    sw.Write(x3L);
                    sw.Write(",");
                    sw.Write(y3H);
                    sw.Write(",");
                    sw.Write(y3L);
                    sw.Write(",");
                    sw.Write(x4H);
                    sw.Write(",");
                    sw.Write(x4L);
                    sw.Write(",");
                    sw.Write(y4H);
                    sw.Write(",");
                    sw.Write(y4L);
                    sw.Write(",");
                    sw.Write(cfR);
                    sw.Write(",");
                    sw.Write(cfG);
                    sw.Write(",");
                    sw.Write(cfB);
                    sw.Write(",");
                    sw.Write(width);
                    sw.Write(",");

                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.Write("\r\n");
                    sw.Write(cmd1);
                    sw.Write("\r\n");
                    sw.Write(cmd2);
                    sw.Write("\r\n");
                    sw.Write(cmd3);
                    sw.Write("\r\n");
                    sw.Write(cmd4);
                    sw.Write("\r\n");
                    sw.Write(cmd5);
                    sw.Write("\r\n");
                    sw.Write(cmd6);
                    sw.Write("\r\n");
                    sw.Write(cmd7);
                    sw.Write("\r\n");
                    sw.Write(cmd8);
                    sw.Close();
                    sw.Dispose();
                }
            }
            p.Dispose();
            return size;
        }
        /// <summary>
        /// Writes only a text record for F2 and F3, listing x1H to y5L. F2 adds the cb triple and
        /// F3 the cf triple. Any other code leaves an empty record file, and 0 is returned.
        /// </summary>
        public int WriteDrawGraphicsFileToBinF2F3(string filepath, string fileName, int romCmd, int x1H, int x1L, int y1H, int y1L,
            int x2H, int x2L, int y2H, int y2L, int x3H, int x3L, int y3H, int y3L,
            int x4H, int x4L, int y4H, int y4L, int x5H, int x5L, int y5H, int y5L, int cbR, int cbG, int cbB, int cfR, int cfG, int cfB, int width,
            string cmd1, string cmd2, string cmd3, string cmd4, string cmd5, string cmd6, string cmd7, string cmd8)
        {
            binFilePath = filepath;
            binFilename = Path.GetFileNameWithoutExtension(fileName);

            System.Drawing.Image p = System.Drawing.Image.FromFile(fileName);
            int size = 0;
            if (p.Width == 0 || p.Height == 0)
            {
                MessageBox.Show("Error!\nNo image loaded or unsupported image format.");
                return 0;
            }
            string removeExtension1 = Path.GetFileNameWithoutExtension(fileName);//20180702
            using (StreamWriter sw = new StreamWriter(binFilePath + removeExtension1 + "-Addr.txt"))//20180702
            {
                if (romCmd == 0xF2)
                {
                    sw.Write(romCmd.ToString("X2"));
                    sw.Write(",");

                    string[] splitArray = removeExtension1.Split('_');
                    sw.Write(splitArray[0] + "_" + splitArray[1]);

                    sw.Write(",");
                    sw.Write(x1H);
                    sw.Write(",");
                    sw.Write(x1L);
                    sw.Write(",");
                    sw.Write(y1H);
                    sw.Write(",");
                    sw.Write(y1L);
                    sw.Write(",");
                    sw.Write(x2H);
                    sw.Write(",");
                    sw.Write(x2L);
                    sw.Write(",");
                    sw.Write(y2H);
                    sw.Write(",");
                    sw.Write(y2L);
                    sw.Write(",");
                    sw.Write(x3H);
                    sw.Write(",");
                    sw.Write(x3L);
                    sw.Write(",");
                    sw.Write(y3H);
                    sw.Write(",");
                    sw.Write(y3L);
                    sw.Write(",");
                    sw.Write(x4H);
                    sw.Write(",");
                    sw.Write(x4L);
                    sw.Write(",");
                    sw.Write(y4H);
                    sw.Write(",");
                    sw.Write(y4L);
                    sw.Write(",");
                    sw.Write(x5H);
                    sw.Write(",");
                    sw.Write(x5L);
                    sw.Write(",");
                    sw.Write(y5H);
                    sw.Write(",");
                    sw.Write(y5L);
                    sw.Write(",");
                    sw.Write(cbR);
                    sw.Write(",");
                    sw.Write(cbG);
                    sw.Write(",");
                    sw.Write(cbB);
                    sw.Write(",");
                    sw.Write(width);
                    sw.Write(",");

                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.Write("\r\n");
                    sw.Write(cmd1);
                    sw.Write("\r\n");
                    sw.Write(cmd2);
                    sw.Write("\r\n");
                    sw.Write(cmd3);
                    sw.Write("\r\n");
                    sw.Write(cmd4);
                    sw.Write("\r\n");
                    sw.Write(cmd5);
                    sw.Write("\r\n");
                    sw.Write(cmd6);
                    sw.Write("\r\n");
                    sw.Write(cmd7);
                    sw.Write("\r\n");
                    sw.Write(cmd8);
                    sw.Close();
                    sw.Dispose();
                }

                else if (romCmd == 0xF3)
                {
                    sw.Write(romCmd.ToString("X2"));
                    sw.Write(",");


                    string[] splitArray = removeExtension1.Split('_');
                    sw.Write(splitArray[0] + "_" + splitArray[1]);

                    sw.Write(",");
                    sw.Write(x1H);
                    sw.Write(",");
                    sw.Write(x1L);
                    sw.Write(",");
                    sw.Write(y1H);
                    sw.Write(",");
                    sw.Write(y1L);
                    sw.Write(",");
                    sw.Write(x2H);
                    sw.Write(",");
                    sw.Write(x2L);
                    sw.Write(",");
                    sw.Write(y2H);
                    sw.Write(",");
                    sw.Write(y2L);
                    sw.Write(",");
                    sw.Write(x3H);
                    sw.Write(",");
                    sw.Write(x3L);
                    sw.Write(",");
                    sw.Write(y3H);
                    sw.Write(",");
                    sw.Write(y3L);
                    sw.Write(",");
                    sw.Write(x4H);
                    sw.Write(",");
                    sw.Write(x4L);
                    sw.Write(",");
                    sw.Write(y4H);
                    sw.Write(",");
                    sw.Write(y4L);
                    sw.Write(",");
                    sw.Write(x5H);
                    sw.Write(",");
                    sw.Write(x5L);
                    sw.Write(",");
                    sw.Write(y5H);
                    sw.Write(",");
                    sw.Write(y5L);
                    sw.Write(",");
                    sw.Write(cfR);
                    sw.Write(",");
                    sw.Write(cfG);
                    sw.Write(",");
                    sw.Write(cfB);
                    sw.Write(",");
                    sw.Write(width);
                    sw.Write(",");

                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write("0");
                    sw.Write(",");
                    sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.Write("\r\n");
                    sw.Write(cmd1);
                    sw.Write("\r\n");
                    sw.Write(cmd2);
                    sw.Write("\r\n");
                    sw.Write(cmd3);
                    sw.Write("\r\n");
                    sw.Write(cmd4);
                    sw.Write("\r\n");
                    sw.Write(cmd5);
                    sw.Write("\r\n");
                    sw.Write(cmd6);
                    sw.Write("\r\n");
                    sw.Write(cmd7);
                    sw.Write("\r\n");
                    sw.Write(cmd8);
                    sw.Close();
                    sw.Dispose();
                }
            }
            p.Dispose();
            return size;
        }
        /// <summary>
        /// Writes one record for any romCmd: x1H to yRL, heightH and heightL, both colour triples
        /// and width. The timestamp comes straight after width, with no "0" fields in between. No
        /// .bin is produced, and 0 is returned.
        /// </summary>
        public int WriteDrawGraphicsFileToBinF4(string filepath, string fileName, int romCmd, int x1H, int x1L, int y1H, int y1L,
            int xRH, int xRL, int yRH, int yRL, int heightH, int heightL, int cbR, int cbG, int cbB, int cfR, int cfG, int cfB, int width,
            string cmd1, string cmd2, string cmd3, string cmd4, string cmd5, string cmd6, string cmd7, string cmd8)
        {
            binFilePath = filepath;
            binFilename = Path.GetFileNameWithoutExtension(fileName);

            System.Drawing.Image p = System.Drawing.Image.FromFile(fileName);
            int size = 0;
            if (p.Width == 0 || p.Height == 0)
            {
                MessageBox.Show("Error!\nNo image loaded or unsupported image format.");
                return 0;
            }
            string removeExtension1 = Path.GetFileNameWithoutExtension(fileName);//20180702
            using (StreamWriter sw = new StreamWriter(binFilePath + removeExtension1 + "-Addr.txt"))//20180702
            {

                sw.Write(romCmd.ToString("X2"));
                sw.Write(",");

                string[] splitArray = removeExtension1.Split('_');
                sw.Write(splitArray[0] + "_" + splitArray[1]);

                sw.Write(",");
                sw.Write(x1H);
                sw.Write(",");
                sw.Write(x1L);
                sw.Write(",");
                sw.Write(y1H);
                sw.Write(",");
                sw.Write(y1L);
                sw.Write(",");
                sw.Write(xRH);
                sw.Write(",");
                sw.Write(xRL);
                sw.Write(",");
                sw.Write(yRH);
                sw.Write(",");
                sw.Write(yRL);
                sw.Write(",");
                sw.Write(heightH);
                sw.Write(",");
                sw.Write(heightL);
                sw.Write(",");
                sw.Write(cbR);
                sw.Write(",");
                sw.Write(cbG);
                sw.Write(",");
                sw.Write(cbB);
                sw.Write(",");
                sw.Write(cfR);
                sw.Write(",");
                sw.Write(cfG);
                sw.Write(",");
                sw.Write(cfB);
                sw.Write(",");
                sw.Write(width);
                sw.Write(",");
                // Unlike the E writers, no fixed "0" fields sit before the timestamp here.
                sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                sw.Write("\r\n");
                sw.Write(cmd1);
                sw.Write("\r\n");
                sw.Write(cmd2);
                sw.Write("\r\n");
                sw.Write(cmd3);
                sw.Write("\r\n");
                sw.Write(cmd4);
                sw.Write("\r\n");
                sw.Write(cmd5);
                sw.Write("\r\n");
                sw.Write(cmd6);
                sw.Write("\r\n");
                sw.Write(cmd7);
                sw.Write("\r\n");
                sw.Write(cmd8);
                sw.Close();
                sw.Dispose();


            }
            p.Dispose();
            return size;
        }
        /// <summary>
        /// Writes one record for any romCmd: x1H to y2L, widthH to heightL, both colour triples and
        /// the separate width argument, then the timestamp. No .bin is produced, and 0 is returned.
        /// </summary>
        public int WriteDrawGraphicsFileToBinF5(string filepath, string fileName, int romCmd, int x1H, int x1L, int y1H, int y1L,
            int x2H, int x2L, int y2H, int y2L, int widthH, int widthL, int heightH, int heightL, int cbR, int cbG, int cbB, 
            int cfR, int cfG, int cfB, int width, string cmd1, string cmd2, string cmd3, string cmd4, string cmd5, string cmd6, 
            string cmd7, string cmd8)
        {
            binFilePath = filepath;
            binFilename = Path.GetFileNameWithoutExtension(fileName);

            System.Drawing.Image p = System.Drawing.Image.FromFile(fileName);
            int size = 0;
            if (p.Width == 0 || p.Height == 0)
            {
                MessageBox.Show("Error!\nNo image loaded or unsupported image format.");
                return 0;
            }
            string removeExtension1 = Path.GetFileNameWithoutExtension(fileName);//20180702
            using (StreamWriter sw = new StreamWriter(binFilePath + removeExtension1 + "-Addr.txt"))//20180702
            {

                sw.Write(romCmd.ToString("X2"));
                sw.Write(",");


                string[] splitArray = removeExtension1.Split('_');
                sw.Write(splitArray[0] + "_" + splitArray[1]);

                sw.Write(",");
                sw.Write(x1H);
                sw.Write(",");
                sw.Write(x1L);
                sw.Write(",");
                sw.Write(y1H);
                sw.Write(",");
                sw.Write(y1L);
                sw.Write(",");
                sw.Write(x2H);
                sw.Write(",");
                sw.Write(x2L);
                sw.Write(",");
                sw.Write(y2H);
                sw.Write(",");
                sw.Write(y2L);
                sw.Write(",");
                sw.Write(widthH);
                sw.Write(",");
                sw.Write(widthL);
                sw.Write(",");
                sw.Write(heightH);
                sw.Write(",");
                sw.Write(heightL);
                sw.Write(",");
                sw.Write(cbR);
                sw.Write(",");
                sw.Write(cbG);
                sw.Write(",");
                sw.Write(cbB);
                sw.Write(",");
                sw.Write(cfR);
                sw.Write(",");
                sw.Write(cfG);
                sw.Write(",");
                sw.Write(cfB);
                sw.Write(",");
                sw.Write(width);
                sw.Write(",");

                sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                sw.Write("\r\n");
                sw.Write(cmd1);
                sw.Write("\r\n");
                sw.Write(cmd2);
                sw.Write("\r\n");
                sw.Write(cmd3);
                sw.Write("\r\n");
                sw.Write(cmd4);
                sw.Write("\r\n");
                sw.Write(cmd5);
                sw.Write("\r\n");
                sw.Write(cmd6);
                sw.Write("\r\n");
                sw.Write(cmd7);
                sw.Write("\r\n");
                sw.Write(cmd8);
                sw.Close();
                sw.Dispose();


            }
            p.Dispose();
            return size;
        }
        /// <summary>
        /// Writes one record for any romCmd: x1H to RN, the cb, cf and cd triples, Iwidth, Owidth
        /// and Mode, then an empty field and the timestamp. No .bin is produced, and 0 is returned.
        /// </summary>
        public int WriteDrawGraphicsFileToBinF6(string filepath, string fileName, int romCmd, 
            int x1H, int x1L, int y1H, int y1L, int widthH, int widthL, int heightH, int heightL, 
            int CN, int RN, int cbR, int cbG, int cbB, int cfR, int cfG, int cfB, int cdR, int cdG, int cdB, 
            int Iwidth, int Owidth, int Mode, string cmd1, string cmd2, string cmd3, string cmd4, string cmd5, 
            string cmd6, string cmd7, string cmd8)
        {
            binFilePath = filepath;
            binFilename = Path.GetFileNameWithoutExtension(fileName);

            System.Drawing.Image p = System.Drawing.Image.FromFile(fileName);
            int size = 0;
            if (p.Width == 0 || p.Height == 0)
            {
                MessageBox.Show("Error!\nNo image loaded or unsupported image format.");
                return 0;
            }
            string removeExtension1 = Path.GetFileNameWithoutExtension(fileName);//20180702
            using (StreamWriter sw = new StreamWriter(binFilePath + removeExtension1 + "-Addr.txt"))//20180702
            {

                sw.Write(romCmd.ToString("X2"));
                sw.Write(",");


                string[] splitArray = removeExtension1.Split('_');
                sw.Write(splitArray[0] + "_" + splitArray[1]);

                sw.Write(",");
                sw.Write(x1H);
                sw.Write(",");
                sw.Write(x1L);
                sw.Write(",");
                sw.Write(y1H);
                sw.Write(",");
                sw.Write(y1L);
                sw.Write(",");
                sw.Write(widthH);
                sw.Write(",");
                sw.Write(widthL);
                sw.Write(",");
                sw.Write(heightH);
                sw.Write(",");
                sw.Write(heightL);
                sw.Write(",");
                sw.Write(CN);
                sw.Write(",");
                sw.Write(RN);
                sw.Write(",");
                sw.Write(cbR);
                sw.Write(",");
                sw.Write(cbG);
                sw.Write(",");
                sw.Write(cbB);
                sw.Write(",");
                sw.Write(cfR);
                sw.Write(",");
                sw.Write(cfG);
                sw.Write(",");
                sw.Write(cfB);
                sw.Write(",");
                sw.Write(cdR);
                sw.Write(",");
                sw.Write(cdG);
                sw.Write(",");
                sw.Write(cdB);
                sw.Write(",");
                sw.Write(Iwidth);
                sw.Write(",");
                sw.Write(Owidth);
                sw.Write(",");
                sw.Write(Mode);
                sw.Write(",");

                // This second comma leaves an empty field after Mode.
                sw.Write(",");
                sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                sw.Write("\r\n");
                sw.Write(cmd1);
                sw.Write("\r\n");
                sw.Write(cmd2);
                sw.Write("\r\n");
                sw.Write(cmd3);
                sw.Write("\r\n");
                sw.Write(cmd4);
                sw.Write("\r\n");
                sw.Write(cmd5);
                sw.Write("\r\n");
                sw.Write(cmd6);
                sw.Write("\r\n");
                sw.Write(cmd7);
                sw.Write("\r\n");
                sw.Write(cmd8);
                sw.Close();
                sw.Dispose();


            }
            p.Dispose();
            return size;
        }

        /// <summary>
        /// Converts an in-memory bitmap instead of a file: fileName only names the outputs, and no
        /// picture is loaded from it. The 16-bit channel order is used at every depth, unpadded for
        /// "NOR" and with width rounded up to a multiple of 4 otherwise. The record carries romCmd
        /// and cmd2 to cmd5 only.
        /// </summary>
        public void WriteDrawGraphicsFileToBinButton(string filepath, System.Drawing.Bitmap bm, string fileName, int controlX, int controlY, int width, int height, string romCmd,
            string cmd2, string cmd3, string cmd4, string cmd5,string controlName)
        {
            binFilePath = filepath;
            binFilename = Path.GetFileNameWithoutExtension(fileName);

            // p and bm are the same object, so disposing p at the end disposes the caller's
            // bitmap, which cannot be drawn or converted again afterwards.
            System.Drawing.Image p = bm;
            if (p.Width == 0 || p.Height == 0)
            {
                MessageBox.Show("Error!\nNo image loaded or unsupported image format.");
                return;
            }

            // Either converter writes the .bin before the record reads its length. With
            // OnColorDepth "24" and a 565 name, the pixels are still 2 bytes; an 888 name stored
            // as the 16-bit order would give 3.
            if (_onSetMemroyType == "NOR")
            {
                ImageToCode_OnPictureBinforSetRGBSequence(_onSetRGB16Sequence, p, width, height, controlName);
            }
            else
            {
                ImageToCode_OnPictureBin_NAND_forSetRGBSequence(_onSetRGB16Sequence, p, width, height, controlName);
            }
            string removeExtension1 = Path.GetFileNameWithoutExtension(fileName);//20180702

            using (StreamWriter sw = new StreamWriter(binFilePath + removeExtension1 + "-Addr.txt"))//20180702
            {
                sw.Write(romCmd);
                sw.Write(",");

                string[] splitArray = removeExtension1.Split('_');
                // Needs at least one '_' in the name; "key_05" gives "key_05", and parts after a
                // second '_' are dropped.
                sw.Write(splitArray[0] + "_" + splitArray[1]);

                sw.Write(",");
                sw.Write(controlX);
                sw.Write(",");
                sw.Write(controlY);
                sw.Write(",");
                sw.Write(width);
                sw.Write(",");
                sw.Write(height);
                sw.Write(",");
                sw.Write("0");
                sw.Write(",");
                // The size is the length of the .bin file just written, at width x height, with
                // the rounded width in NAND mode.
                sw.Write(new FileInfo(binFilePath + binFilename + ".bin").Length);
                sw.Write(",");
                sw.Write("0");
                sw.Write(",");
                sw.Write(binFilePath);
                sw.Write(",");
                sw.Write(removeExtension1 + ".bin");
                sw.Write(",");
                sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                sw.Write("\r\n");
                sw.Write(romCmd);
                sw.Write("\r\n");
                sw.Write(cmd2);
                sw.Write("\r\n");
                sw.Write(cmd3);
                sw.Write("\r\n");
                sw.Write(cmd4);
                sw.Write("\r\n");
                sw.Write(cmd5);
                sw.Close();
                sw.Dispose();
            }

            p.Dispose();
        }

        /// <summary>
        /// Encodes an image into a byte array in the given file format, such as PNG or BMP, and
        /// returns null for a null image. The picture is first copied into a new Bitmap, which is
        /// disposed along with the stream, so the caller's image stays open and unchanged.
        /// </summary>
        public static byte[] ImageToBuffer(System.Drawing.Image Image, System.Drawing.Imaging.ImageFormat imageFormat)
        {
            if (Image == null)
            {
                return null;
            }
            byte[] data = null;

            using (MemoryStream oMemoryStream = new MemoryStream())
            {

                using (Bitmap oBitmap = new Bitmap(Image))
                {
                    //儲存到記憶體        
                    oBitmap.Save(oMemoryStream, imageFormat);

                    //設置ms到起始點          
                    oMemoryStream.Position = 0;

                    //初始化buffer                      
                    data = new byte[oMemoryStream.Length];
                    // After Position is reset to 0, the whole stream is read back into data; a
                    // MemoryStream returns all the requested bytes in a single Read.
                    oMemoryStream.Read(data, 0, Convert.ToInt32(oMemoryStream.Length));
                    oMemoryStream.Flush();
                }

            }

            return data;

            }

        /// <summary>
        /// In NOR mode, this copies the source file as-is. In NAND mode, it converts with
        /// ARGB_8888, 4 bytes per pixel, low byte first. The record gives 4 bytes per pixel of the
        /// picture in NOR mode, and the .bin file's length in NAND mode.
        /// </summary>
        public void WriteDrawGraphicsFileToBin_HW(string filepath, string fileName, int controlX, int controlY, int width, int height,
            string romCmd, string cmd2, string cmd3, string cmd4, string cmd5, string cmd6, string cmd7, string cmd8, string controlName)
        {
            // The output fields are set first because both converters write to binFilePath +
            // binFilename + ".bin".
            binFilePath = filepath;
            binFilename = Path.GetFileNameWithoutExtension(fileName);
            System.Drawing.Image p = System.Drawing.Image.FromFile(fileName);
            if (p.Width == 0 || p.Height == 0)
            {
                MessageBox.Show("Error!\nNo image loaded or unsupported image format.");
                return;
            }

            // "NOR" passes the file name, not the decoded picture, so the .bin is a byte copy of
            // the file. Any other memory type decodes the picture, scales it to a width rounded up
            // to a multiple of 4, and writes 4 bytes per pixel.
            if (_onSetMemroyType == "NOR")
            {
                ImageToCode_OnPictureBin_HW(TransformColorFormats.ARGB_8888, fileName, width, height, controlName);
            }
            else
            {
                ImageToCode_OnPictureBin_NAND(TransformColorFormats.ARGB_8888, p, width, height, controlName);
            }

            string removeExtension1 = Path.GetFileNameWithoutExtension(fileName);//20180702
            using (StreamWriter sw = new StreamWriter(binFilePath + removeExtension1 + "-Addr.txt"))//20180702
            {
                sw.Write(romCmd);
                sw.Write(",");

                string[] splitArray = removeExtension1.Split('_');
                // Only the second '_' part is written: "hw_btn_01" gives "btn". A name with no '_'
                // throws IndexOutOfRangeException.
                sw.Write(splitArray[1]);

                sw.Write(",");
                sw.Write(controlX);
                sw.Write(",");
                sw.Write(controlY);
                sw.Write(",");
                sw.Write(width);
                sw.Write(",");
                sw.Write(height);
                sw.Write(",");
                sw.Write("0");
                sw.Write(",");
                // In NAND mode the .bin file holds the rounded width, so its length is recorded.
                if (_onSetMemroyType == "NOR")
                {
                    // For example, a 20 x 10 picture gives 800. The value comes from the loaded
                    // image, not from the width and height arguments or from the copied file's
                    // length.
                    sw.Write((p.Width * p.Height) * 4);
                }
                else
                {
                    sw.Write(new FileInfo(binFilePath + binFilename + ".bin").Length);
                }
                sw.Write(",");
                sw.Write("0");
                sw.Write(",");
                sw.Write(binFilePath);
                sw.Write(",");
                sw.Write(removeExtension1 + ".bin");
                sw.Write(",");
                sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                sw.Write("\r\n");
                sw.Write(romCmd);
                sw.Write("\r\n");
                sw.Write(cmd2);
                sw.Write("\r\n");
                sw.Write(cmd3);
                sw.Write("\r\n");
                sw.Write(cmd4);
                sw.Write("\r\n");
                sw.Write(cmd5);
                sw.Write("\r\n");
                sw.Write(cmd6);
                sw.Write("\r\n");
                sw.Write(cmd7);
                sw.Write("\r\n");
                sw.Write(cmd8);
                sw.Close();
                sw.Dispose();
            }
            p.Dispose();
        }

        /// <summary>
        /// Copies the picture file into the shared .bin path byte for byte: the whole file is read
        /// into r and then written out unchanged, so a 5000-byte file gives a 5000-byte .bin.
        /// Returns "Done" once the output stream is closed.
        /// </summary>
        private string ImageToCode_OnPictureBin_HW(TransformColorFormats format, string imageFile, int width, int height, string controlname)
        {
            byte[] r;

            System.IO.FileStream fs = new FileStream(imageFile, FileMode.Open);
            r = new byte[fs.Length];
            fs.Read(r, 0, (int)fs.Length);
            fs.Close();

            FileStream fileStream = File.Open(binFilePath + binFilename + ".bin", FileMode.Create, FileAccess.Write);
            BinaryWriter writer = new BinaryWriter(fileStream);

            // Each byte is written in turn, in source order, so the output matches the input
            // exactly.
            for (int i = 0; i < r.Length; i++)
            {
                writer.Write(r[i]);
            }
            fileStream.Close();
            return "Done";
        }


        #endregion
    }
}
