// Build tool of ValnoLor (not part of the program): the POS reads its pictures from <app>\Image\... and the
// tree ships none, so this writes a blank placeholder under each name of images.txt (a check-out button's with its
// name; compiled with mono's mcs and run with mono by ../Resources.targets).
//   MakeImages.exe <outDir> <images.txt> <BELVANIA.Core.dll>
// A name holding {status} is written once for "Normal" and once for each name of BELVANIA.Business.TableStaus,
// since the floor plan reads <skin>\<table>_Normal.png and <skin>\<table>_<status>.png (IntelliObject).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;

static class MakeImages
{
    static int Main(string[] args)
    {
        var statuses = new List<string> { "Normal" };
        statuses.AddRange(Enum.GetNames(Assembly.LoadFrom(args[2]).GetType("BELVANIA.Business.TableStaus", true)));
        foreach (string line in File.ReadAllLines(args[1]))
        {
            string name = line.Trim();
            if (name.Length == 0 || name.StartsWith("#")) continue;
            foreach (string s in name.Contains("{status}") ? statuses : new List<string> { null })
                Write(Path.Combine(args[0], (s == null ? name : name.Replace("{status}", s)).Replace('\\', '/')));
        }
        return 0;
    }

    static void Write(string file)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        string ext = Path.GetExtension(file).ToLowerInvariant();
        ImageFormat format = ext == ".jpg" ? ImageFormat.Jpeg : ext == ".gif" ? ImageFormat.Gif : ext == ".bmp" ? ImageFormat.Bmp : ImageFormat.Png;
        // A check-out button picture stands for its caption (the code clears a button's text when it finds one):
        // it carries its name, white on blue.
        bool button = Path.GetFileName(Path.GetDirectoryName(file)) == "CheckOutButton";
        using (var bmp = button ? new Bitmap(120, 40) : new Bitmap(64, 64))
        {
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(button ? Color.SteelBlue : Color.Gainsboro);
                if (button)
                    using (var font = new Font(FontFamily.GenericSansSerif, 11f, FontStyle.Bold, GraphicsUnit.Pixel))
                        g.DrawString(Path.GetFileNameWithoutExtension(file), font, Brushes.White, new RectangleF(0, 0, 120, 40),
                            new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
            }
            bmp.Save(file, format);
        }
    }
}
