using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using QuanoVel;
using Xunit;

public class ConvertorTests
{
    // Runs the program as its command line does and returns the size of the PNG it wrote.
    static Size Convert(string src)
    {
        string dst = Path.GetTempFileName();
        typeof(Convertor).Assembly.EntryPoint.Invoke(null, new object[] { new[] { src, dst } });
        using (var png = new Bitmap(dst)) {
            Assert.Equal(ImageFormat.Png, png.RawFormat);
            return png.Size;
        }
    }

    // An empty placeable WMF: placeable header at 96 units per inch, standard header, end record.
    static string Wmf(int width, int height, string name)
    {
        var words = new[] { 0xCDD7, 0x9AC6, 0, 0, 0, width, height, 96, 0, 0, 0,
                            1, 9, 0x300, 12, 0, 0, 3, 0, 0, 3, 0, 0 };
        for (int i = 0; i < 10; i++) words[10] ^= words[i];
        string path = Path.Combine(Path.GetTempPath(), name);
        File.WriteAllBytes(path, words.SelectMany(word => BitConverter.GetBytes((ushort)word)).ToArray());
        return path;
    }

    [Fact]
    public void MetafileIsScaledUpOnlyBelowHalfTheLimit()
    {
        Assert.Equal(new Size(4000, 2400), Convert(Wmf(1000, 600, "small.WMF")));
        Assert.Equal(new Size(3000, 2000), Convert(Wmf(3000, 2000, "big.wmf")));
    }

    [Fact]
    public void RasterImageIsSavedAsPng()
    {
        string src = Path.Combine(Path.GetTempPath(), "raster.bmp");
        using (var bmp = new Bitmap(3, 2)) bmp.Save(src, ImageFormat.Bmp);
        Assert.Equal(new Size(3, 2), Convert(src));
    }
}
