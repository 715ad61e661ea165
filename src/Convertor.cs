/*
 * Converts the image named by the first argument into a PNG at the second path, enlarging EMF and
 * WMF metafiles by a whole-number factor toward 4096 pixels.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace QuanoVel
{
    public class Convertor
    {
        static void Main( string[] args )
        {
            Console.WriteLine("Runtime Version: {0}", Environment.Version);
            string src = args[ 0 ];
            string dst = args[ 1 ];
            string lowerSrc = src.ToLower();
            // Lowercasing first makes the extension check case-insensitive.
            if (lowerSrc.EndsWith(".emf") || lowerSrc.EndsWith(".wmf")) {
                // Read a EMF/WMF file and convert to PNG file with max resolution
                using (var metafile = new Metafile(src)) {
                    int newWidth = metafile.Width;
                    int newHeight = metafile.Height;
                    const int MaxSize = 4096;
                    // Integer division keeps the factor whole and both sides within 4096; a
                    // 500x300 metafile gives min(8, 13) = 8, so 4000x2400.
                    int scale = Math.Min(MaxSize / newWidth, MaxSize / newHeight);
                    // A factor of 1, or 0 when a side exceeds 4096, renders at the metafile's own
                    // size.
                    if (scale > 1) {
                        newWidth *= scale;
                        newHeight *= scale;
                        using (var image = new Bitmap(metafile, newWidth, newHeight)) {
                            image.Save(dst, ImageFormat.Png);
                        }
                    }
                    else {
                        using (var image = new Bitmap(metafile)) {
                            image.Save(dst, ImageFormat.Png);
                        }
                    }
                }
            }
            else {
                // Any other format is loaded as a bitmap and re-encoded as PNG.
                using (var image = new Bitmap(src)) {
                    image.Save(dst, ImageFormat.Png);
                }
            }
        }
    }
}
