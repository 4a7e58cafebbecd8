using System;
using System.Drawing;
using System.IO;
using TTFFONT2BIN;

// Example <picture> <output folder/>: converts the picture (its name holds a '#', e.g. logo#01.png)
// at its own width and height to a NOR RGB565 .bin file and prints the -Addr.txt record it wrote.
class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: Example <picture> <output folder/>");
            return 1;
        }

        int width, height;
        using (Image picture = Image.FromFile(args[0]))
        {
            width = picture.Width;
            height = picture.Height;
        }

        ImageSvaeToBin converter = new ImageSvaeToBin();
        converter.WriteDrawGraphicsFileToBin2B(args[1], args[0], 0, 0, width, height,
            "2B", "", "", "", "", "", "", "", "logo", "0", "1");

        Console.WriteLine(File.ReadAllText(args[1] + Path.GetFileNameWithoutExtension(args[0]) + "-Addr.txt"));
        return 0;
    }
}
