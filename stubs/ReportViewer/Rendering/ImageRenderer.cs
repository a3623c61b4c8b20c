// Stand-in for Microsoft ReportViewer WinForms (Microsoft.Reporting.WinForms; not served here):
// Render("IMAGE") — the paged layout drawn with System.Drawing: one image per page (PNG, JPEG, BMP,
// GIF, TIFF; EMF cannot be made under Mono and is given as PNG, with a warning). The same drawing
// prints the pages in the viewer.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Microsoft.Reporting.WinForms.Rendering
{
    internal static class ImageRenderer
    {
        internal sealed class ImageFormatInfo
        {
            public ImageFormat Format;
            public string MimeType, Extension;
        }

        /// <summary>The OutputFormat of the device info; the default is TIFF, as in ReportViewer.</summary>
        internal static ImageFormatInfo Kind(DeviceInfo info, List<Warning> warnings)
        {
            switch ((info.OutputFormat ?? "TIFF").ToUpperInvariant())
            {
                case "PNG": return new ImageFormatInfo { Format = ImageFormat.Png, MimeType = "image/png", Extension = "png" };
                case "JPEG":
                case "JPG": return new ImageFormatInfo { Format = ImageFormat.Jpeg, MimeType = "image/jpeg", Extension = "jpg" };
                case "BMP": return new ImageFormatInfo { Format = ImageFormat.Bmp, MimeType = "image/bmp", Extension = "bmp" };
                case "GIF": return new ImageFormatInfo { Format = ImageFormat.Gif, MimeType = "image/gif", Extension = "gif" };
                case "TIFF":
                case "TIF": return new ImageFormatInfo { Format = ImageFormat.Tiff, MimeType = "image/tiff", Extension = "tif" };
                // Every other OutputFormat falls back to PNG with a warning, EMF included;
                // ReportViewer itself renders EMF.
                default:
                    warnings.Add(new Warning("rrRenderingError", "OutputFormat " + info.OutputFormat + " is not available; the pages are PNG images."));
                    return new ImageFormatInfo { Format = ImageFormat.Png, MimeType = "image/png", Extension = "png" };
            }
        }

        /// <summary>Without a stream callback: the page StartPage (default 1); a TIFF holds every page.</summary>
        internal static byte[] RenderDocument(ReportContent content, DeviceInfo info, ImageFormatInfo kind)
        {
            List<LayoutPage> pages = PageLayout.Build(content, info).Pages;
            int first = Math.Min(pages.Count, Math.Max(1, info.StartPage ?? 1));
            // A TIFF holds every page only when StartPage is absent; StartPage 0 is dropped in
            // parsing and counts as absent. In ReportViewer the reverse holds: a missing StartPage
            // means page 1, and 0 asks for all pages.
            if (kind.Format.Guid == ImageFormat.Tiff.Guid && info.StartPage == null && pages.Count > 1)
                return MultiPageTiff(pages, info.Dpi);
            return RenderPage(pages[first - 1], info, kind);
        }

        internal static byte[] RenderPage(LayoutPage page, DeviceInfo info, ImageFormatInfo kind)
        {
            using (Bitmap bmp = PageBitmap(page, info.Dpi))
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, kind.Format);
                return ms.ToArray();
            }
        }

        /// <summary>All pages in one baseline TIFF (RGB, PackBits), written here: libgdiplus saves one frame only.</summary>
        private static byte[] MultiPageTiff(List<LayoutPage> pages, int dpi)
        {
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                w.Write((byte)'I'); w.Write((byte)'I'); w.Write((ushort)42);
                long nextPointer = ms.Position;
                w.Write(0u);
                foreach (LayoutPage page in pages)
                {
                    int width, height;
                    long stripOffset = ms.Position;
                    using (Bitmap bmp = PageBitmap(page, dpi))
                    {
                        width = bmp.Width;
                        height = bmp.Height;
                        BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                        try
                        {
                            byte[] row = new byte[width * 3];
                            for (int yy = 0; yy < height; yy++)
                            {
                                Marshal.Copy(data.Scan0 + yy * data.Stride, row, 0, row.Length);
                                for (int i = 0; i < row.Length; i += 3) { byte b = row[i]; row[i] = row[i + 2]; row[i + 2] = b; }  // BGR -> RGB
                                PackBits(row, w);
                            }
                        }
                        finally { bmp.UnlockBits(data); }
                    }
                    long stripBytes = ms.Position - stripOffset;
                    if (ms.Position % 2 == 1) w.Write((byte)0);
                    long bitsOffset = ms.Position;
                    w.Write((ushort)8); w.Write((ushort)8); w.Write((ushort)8);
                    long resolutionOffset = ms.Position;
                    w.Write((uint)dpi); w.Write(1u);
                    long ifd = ms.Position;
                    ms.Position = nextPointer;
                    w.Write((uint)ifd);
                    ms.Position = ifd;
                    const ushort Short = 3, Long = 4, Rational = 5;
                    w.Write((ushort)12);
                    void Entry(ushort tag, ushort type, uint count, uint value)
                    {
                        w.Write(tag); w.Write(type); w.Write(count);
                        if (type == Short && count == 1) { w.Write((ushort)value); w.Write((ushort)0); }
                        else w.Write(value);
                    }
                    Entry(256, Long, 1, (uint)width);
                    Entry(257, Long, 1, (uint)height);
                    Entry(258, Short, 3, (uint)bitsOffset);
                    Entry(259, Short, 1, 32773);            // PackBits
                    Entry(262, Short, 1, 2);                // RGB
                    Entry(273, Long, 1, (uint)stripOffset);
                    Entry(277, Short, 1, 3);
                    Entry(278, Long, 1, (uint)height);
                    Entry(279, Long, 1, (uint)stripBytes);
                    Entry(282, Rational, 1, (uint)resolutionOffset);
                    Entry(283, Rational, 1, (uint)resolutionOffset);
                    Entry(296, Short, 1, 2);                // inch
                    nextPointer = ms.Position;
                    w.Write(0u);
                }
                w.Flush();
                return ms.ToArray();
            }
        }

        /// <summary>One row, PackBits-coded: runs of 2-128 equal bytes, literals of 1-128 bytes.</summary>
        private static void PackBits(byte[] src, BinaryWriter w)
        {
            int i = 0;
            while (i < src.Length)
            {
                int run = 1;
                while (i + run < src.Length && run < 128 && src[i + run] == src[i]) run++;
                if (run >= 2)
                {
                    w.Write((sbyte)(1 - run));
                    w.Write(src[i]);
                    i += run;
                    continue;
                }
                int count = 0;
                while (i + count < src.Length && count < 128)
                {
                    int j = i + count;
                    if (j + 1 < src.Length && src[j] == src[j + 1]) break;
                    count++;
                }
                if (count == 0) count = 1;
                w.Write((byte)(count - 1));
                w.Write(src, i, count);
                i += count;
            }
        }

        private static Bitmap PageBitmap(LayoutPage page, int dpi)
        {
            Bitmap bmp = new Bitmap(Math.Max(1, (int)Math.Ceiling(page.Width / 72 * dpi)), Math.Max(1, (int)Math.Ceiling(page.Height / 72 * dpi)), PixelFormat.Format24bppRgb);
            bmp.SetResolution(dpi, dpi);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                Draw(g, page, 0, 0, 1);
            }
            return bmp;
        }

        /// <summary>Draws one page with its top left corner at (x, y) points, scaled; works in device pixels.</summary>
        internal static void Draw(Graphics g, LayoutPage page, float x, float y, float scale)
        {
            GraphicsUnit unit = g.PageUnit;
            System.Drawing.Drawing2D.Matrix transform = g.Transform;
            g.PageUnit = GraphicsUnit.Pixel;
            float kx = g.DpiX / 72f, ky = g.DpiY / 72f;
            g.TranslateTransform(x * kx, y * ky);
            g.ScaleTransform(kx * scale, ky * scale);
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            Dictionary<(double, bool), Font> fonts = new Dictionary<(double, bool), Font>();
            try
            {
                using (Pen pen = new Pen(Color.Black, 0.5f))
                using (Brush shade = new SolidBrush(Color.FromArgb(230, 230, 230)))
                using (StringFormat format = new StringFormat(StringFormat.GenericTypographic) { FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.MeasureTrailingSpaces })
                {
                    foreach (DrawOp op in page.Ops)
                    {
                        if (op.Kind == OpKind.Box)
                        {
                            if (op.Shaded) g.FillRectangle(shade, (float)op.X, (float)op.Y, (float)op.W, (float)op.H);
                            g.DrawRectangle(pen, (float)op.X, (float)op.Y, (float)op.W, (float)op.H);
                            continue;
                        }
                        if (!fonts.TryGetValue((op.Size, op.Bold), out Font font))
                        {
                            // In world units (points here): the transform scales them with the page.
                            font = new Font(SansFontResolver.Family, (float)op.Size, op.Bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel);
                            fonts[(op.Size, op.Bold)] = font;
                        }
                        double tx = op.X;
                        if (op.Align != Align.Left)
                        {
                            double w = TextMeasure.Width(op.Text, op.Size, op.Bold);
                            tx = op.Align == Align.Right ? op.X + op.W - w : op.X + (op.W - w) / 2;
                        }
                        g.DrawString(op.Text, font, Brushes.Black, (float)tx, (float)op.Y, format);
                    }
                }
            }
            finally
            {
                foreach (Font f in fonts.Values) f.Dispose();
                g.Transform = transform;
                g.PageUnit = unit;
            }
        }
    }
}
