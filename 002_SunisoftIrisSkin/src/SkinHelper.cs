/*
 * Provides shared drawing, layout and text-format helpers for the skin renderer. It slices and
 * stretches skin bitmaps into equal-width tiles, nine-grid boxes, three-part strips and scroll
 * thumbs. It also draws small arrow glyphs, computes aligned rectangles and StringFormat objects,
 * blends colors, formats shortcuts and removes child controls without leaving focus on them. The
 * static constructor builds one set of StringFormat, ImageAttributes, Pen and color objects, and
 * the properties at the end hand them out as shared instances, so a caller that changes or
 * disposes one affects every other caller. DrawScrollThumb picks a strategy by size and may hand
 * off to DrawVerticalStretch or DrawHorizontalStretch, which stretch their middles with the shared
 * flip wrap-mode attributes; IsNewFrameworkVersion lazily parses the Windows Forms assembly
 * version through GetFrameworkVersion and caches the answer.
 */
namespace Sunisoft.IrisSkin
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Holds no per-instance state; every member is static and works either on its arguments or on
    /// the objects set up once in the static constructor.
    /// </summary>
    internal class SkinHelper
    {
        public const byte SeedByteA = 0x44;
        public const byte SeedByteB = 0x21;
        public const byte SeedByteC = 0x63;
        public const int BaseIndex = 0;
        internal static Hashtable LicenseKeys;
        public static byte SeedByteD;
        public static byte SeedByteE;
        public static byte SeedByteF;
        public static byte SeedByteG;
        public static byte SeedByteH;
        /// <summary>
        /// Pre-configured text formats handed out by CenterFormat, LeftFormat, RtlLeftFormat and
        /// RightFormat.
        /// </summary>
        private static StringFormat centerFormat;
        private static StringFormat leftFormat;
        private static StringFormat rtlLeftFormat;
        private static StringFormat rightFormat;
        /// <summary>
        /// Wrap-mode settings passed to DrawImage when a strip is stretched; the flip modes decide
        /// how pixels beyond the source edge are sampled during scaling.
        /// </summary>
        private static ImageAttributes tileFlipXAttributes;
        private static ImageAttributes tileFlipYAttributes;
        private static ImageAttributes noOpTileFlipXYAttributes;
        /// <summary>
        /// Lazy cache for IsNewFrameworkVersion: the first field records that GetFrameworkVersion
        /// has run, the second holds the computed answer.
        /// </summary>
        private static bool frameworkVersionChecked;
        private static bool newFrameworkVersion;
        private static Pen dottedPen;
        private static Color transparentKey;

        /// <summary>
        /// Private so the class cannot be instantiated; all access goes through the static members.
        /// </summary>
        private SkinHelper()
        {
        }

        /// <summary>
        /// Runs once before the class is first used and builds every shared object that the
        /// properties return. SeedByteD, SeedByteF and SeedByteH are written twice here, and the
        /// later writes are the values that remain afterwards.
        /// </summary>
        static SkinHelper()
        {
            SeedByteD = 0x38;
            SeedByteE = 0x33;
            SeedByteF = 0x76;
            SeedByteG = 0xa1;
            SeedByteH = 0xa6;
            tileFlipXAttributes = new ImageAttributes();
            tileFlipYAttributes = new ImageAttributes();
            noOpTileFlipXYAttributes = new ImageAttributes();
            frameworkVersionChecked = false;
            newFrameworkVersion = false;
            transparentKey = Color.FromArgb(0xff, 0, 0xff);
            SeedByteH = 0xb5;
            dottedPen = new Pen(Color.Black, 1f);
            dottedPen.DashStyle = DashStyle.Dot;
            centerFormat = new StringFormat();
            centerFormat.Alignment = StringAlignment.Center;
            centerFormat.LineAlignment = StringAlignment.Center;
            centerFormat.HotkeyPrefix = HotkeyPrefix.Show;
            leftFormat = new StringFormat();
            leftFormat.Alignment = StringAlignment.Near;
            leftFormat.LineAlignment = StringAlignment.Center;
            leftFormat.HotkeyPrefix = HotkeyPrefix.Show;
            rtlLeftFormat = new StringFormat();
            rtlLeftFormat.Alignment = StringAlignment.Near;
            rtlLeftFormat.LineAlignment = StringAlignment.Center;
            rtlLeftFormat.HotkeyPrefix = HotkeyPrefix.Show;
            rtlLeftFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            rightFormat = new StringFormat();
            rightFormat.Alignment = StringAlignment.Far;
            rightFormat.LineAlignment = StringAlignment.Center;
            rightFormat.HotkeyPrefix = HotkeyPrefix.Hide;
            tileFlipXAttributes.SetWrapMode(WrapMode.TileFlipX);
            tileFlipYAttributes.SetWrapMode(WrapMode.TileFlipY);
            // SetNoOp turns off color adjustment for the default category, so these attributes
            // only change the wrap behaviour.
            noOpTileFlipXYAttributes.SetNoOp();
            noOpTileFlipXYAttributes.SetWrapMode(WrapMode.TileFlipXY);
            SeedByteF = 0x77;
            SeedByteD = 0x44;
            // Every key maps to null, so membership has to be tested with Contains or ContainsKey;
            // reading through the indexer returns null for present and absent keys alike.
            LicenseKeys = new Hashtable();
            LicenseKeys.Add("flgKlwTtTSi6NJwJjA5HdPN343PhYD/7JeAu6qRPcULLU4zsLqeC/t==", null);
            LicenseKeys.Add("isLa21YEDQ7FSyIpWEnR5fC2R7MyweUvFghUMSA6o0hG7sp1oc7Mmu==", null);
            LicenseKeys.Add("ecstMpSr30lmyC7c+mZ3MQ/9jr8MeR5BgvELoThaRsFuLzkhoBVe8v==", null);
            LicenseKeys.Add("AMc765tIxLOoL1cdyMzTviKStM9BSThNPGSSDUZ5ABi3RnXc1EwJhc==", null);
            LicenseKeys.Add("n7sLNNbqRLE2Cqngbex6mBpMpXTpvxRIYRXd+6FooWYiu1qBmZOLwa==", null);
            LicenseKeys.Add("SNDP5AB93D8VbR9Dbw3C6Xsdg3tYbE3fFCqnBVdiqoNjhprwdhxUwF==", null);
            LicenseKeys.Add("dP/aiZegA2ua41FUQlrdhlAbKH1Z88mNUUjTH9v0PLuwgaJgdzUSwD==", null);
            LicenseKeys.Add("TErOeGsnq8GxfEGKi0kapwseLNJlZk5w3gt04JSQ4Mig6Iq/USBZfg==", null);
            LicenseKeys.Add("TT43OIwaDiYYMWVqjWfn6YsI4QbF5OQYiqgdlxeu6Vazkgy+ykifAJ==", null);
        }

        /// <summary>
        /// Cuts the index-th of count equal-width columns out of bitmap; index is 1-based. Example:
        /// a 90x20 bitmap with count 3 and index 2 gives the 30x20 tile starting at x = 30. The
        /// tile is a new bitmap owned by the caller, and an index outside 1..count asks Clone for a
        /// region outside the bitmap, which it rejects with an exception.
        /// </summary>
        public static Bitmap GetTileBitmap(Bitmap bitmap, int count, int index)
        {
            // A null bitmap or a zero count returns null instead of dividing by zero.
            if ((bitmap != null) && (count != 0))
            {
                // The width is divided as a float, so a width not divisible by count yields
                // fractional tile edges.
                float tileWidth = (float)bitmap.Width / count;
                float tileHeight = bitmap.Height;
                RectangleF tile = new RectangleF(new PointF(tileWidth * (index - 1), 0f), new SizeF(tileWidth, tileHeight));
                return bitmap.Clone(tile, bitmap.PixelFormat);
            }
            return null;
        }

        /// <summary>
        /// Draws bitmap into bounds as a nine-part box. The four corners come from the bitmap's
        /// quadrants at natural size, cropped when bounds is too small, and the edges and center
        /// are stretched from thin strips around the bitmap's middle row and column. Each edge's
        /// target is derived from the corner rectangles drawn before it, so the order of the steps
        /// below matters. Left and top pieces are placed from x = 0 and y = 0, while right and
        /// bottom pieces are anchored to bounds.Right and bounds.Bottom.
        /// </summary>
        public static void DrawNineGrid(Bitmap bitmap, Graphics graphics, Rectangle bounds)
        {
            // An inverted rectangle draws nothing.
            if (bounds.Bottom < bounds.Top)
            {
                return;
            }
            Rectangle source = new Rectangle();
            // A null bitmap throws on Width here; the catch turns that into a silent return with
            // nothing drawn.
            try
            {
                source = Rectangle.FromLTRB(0, 0, bitmap.Width / 2, bitmap.Height / 2);
            }
            catch (Exception)
            {
                return;
            }
            int width = bounds.Width;
            int height = bounds.Height;
            // Corner rectangles start empty and are set only when their corner is actually drawn;
            // the edge steps later read them, so an undrawn corner collapses the neighbouring edge
            // toward zero.
            Rectangle bottomLeft = new Rectangle(0, 0, 0, 0);
            Rectangle topLeft = bottomLeft;
            Rectangle topRight = bottomLeft;
            Rectangle bottomRight = bottomLeft;
            // Top-left corner: the piece is the smaller of half the bitmap and half the target.
            // Example with a 21x21 bitmap and a 100x60 target: the source is 10x10 and the target
            // half is 50x30, so a 10x10 piece goes to (0, 0).
            Rectangle target = Rectangle.FromLTRB(0, 0, width / 2, height / 2);
            int partWidth = Math.Min(source.Width, target.Width);
            // Math.Min can go negative when bounds has a negative size; clamping to zero makes the
            // non-zero check below skip the drawing.
            if (partWidth < 0)
            {
                partWidth = 0;
            }
            int partHeight = Math.Min(source.Height, target.Height);
            if (partHeight < 0)
            {
                partHeight = 0;
            }
            if ((partWidth != 0) && (partHeight != 0))
            {
                // Cropping shrinks the width and height from the right and bottom, so the outer
                // top-left pixels of the corner are the ones kept.
                if (partWidth < source.Width)
                {
                    source.Width = partWidth;
                }
                if (partHeight < source.Height)
                {
                    source.Height = partHeight;
                }
                Rectangle destRect = new Rectangle(0, 0, partWidth, partHeight);
                graphics.DrawImage(bitmap, destRect, source, GraphicsUnit.Pixel);
                topLeft = new Rectangle(0, 0, partWidth, partHeight);
            }
            // Bottom-left corner from the lower half of the bitmap, starting one row past its
            // midpoint. With the 21x21 bitmap and a 60-pixel height, the source spans rows 12 to
            // 21 (9 rows) and the target half spans rows 31 to 60, so a 10x9 piece lands at
            // bounds.Bottom - 9.
            source = Rectangle.FromLTRB(0, (bitmap.Height - (bitmap.Height / 2)) + 1, bitmap.Width / 2, bitmap.Height);
            target = Rectangle.FromLTRB(0, (height - (height / 2)) + 1, width / 2, height);
            // The lower target has height height/2 - 1, so a bounds height of 2 or less stops
            // here, and none of the right-hand pieces or middle strips are drawn.
            if (target.Bottom <= target.Top)
            {
                return;
            }
            partWidth = Math.Min(source.Width, target.Width);
            if (partWidth < 0)
            {
                partWidth = 0;
            }
            partHeight = Math.Min(source.Height, target.Height);
            if (partHeight < 0)
            {
                partHeight = 0;
            }
            if ((partWidth != 0) && (partHeight != 0))
            {
                // When cropping, the source top moves down so the bottom rows, the outer edge of
                // the corner, are the ones kept.
                if (partHeight < source.Height)
                {
                    source.Y = source.Y + (source.Height - partHeight);
                    source.Height = partHeight;
                }
                if (partWidth < source.Width)
                {
                    source.Width = partWidth;
                }
                Rectangle destRect = new Rectangle(0, bounds.Bottom - partHeight, partWidth, partHeight);
                graphics.DrawImage(bitmap, destRect, source, GraphicsUnit.Pixel);
                bottomLeft = new Rectangle(0, bounds.Bottom - partHeight, partWidth, partHeight);
            }
            // Left edge: a strip from rows Height/2 to Height - Height/2 of the left half (one row
            // for an odd height) is stretched over the gap between the top-left and bottom-left
            // corners.
            source = Rectangle.FromLTRB(0, bitmap.Height / 2, bitmap.Width / 2, bitmap.Height - (bitmap.Height / 2));
            target = Rectangle.FromLTRB(0, topLeft.Bottom, topLeft.Right, bottomLeft.Top);
            if (target.Bottom > target.Top)
            {
                partWidth = target.Width;
                partHeight = target.Height;
                if ((partWidth != 0) && (partHeight != 0))
                {
                    // Only the width is limited; DrawImage stretches the height to fill the
                    // target.
                    if (partWidth < source.Width)
                    {
                        source.Width = partWidth;
                    }
                    graphics.DrawImage(bitmap, target, source, GraphicsUnit.Pixel);
                }
            }
            // Top-right corner from the right half, starting one column past the midpoint; its
            // target has height height/2, so a bounds height below 2 returns here.
            source = Rectangle.FromLTRB((bitmap.Width - (bitmap.Width / 2)) + 1, 0, bitmap.Width, bitmap.Height / 2);
            target = Rectangle.FromLTRB((width - (width / 2)) + 1, 0, width, height / 2);
            if (target.Bottom <= target.Top)
            {
                return;
            }
            partWidth = Math.Min(source.Width, target.Width);
            if (partWidth < 0)
            {
                partWidth = 0;
            }
            partHeight = Math.Min(source.Height, target.Height);
            if (partHeight < 0)
            {
                partHeight = 0;
            }
            if ((partHeight != 0) && (partWidth != 0))
            {
                // The source left edge moves right so the outermost right columns of the corner
                // survive the crop.
                if (partWidth < source.Width)
                {
                    source.X = source.X + (source.Width - partWidth);
                    source.Width = partWidth;
                }
                if (partHeight < source.Height)
                {
                    source.Height = partHeight;
                }
                Rectangle destRect = new Rectangle(bounds.Right - partWidth, 0, partWidth, partHeight);
                graphics.DrawImage(bitmap, destRect, source, GraphicsUnit.Pixel);
                topRight = new Rectangle(bounds.Right - partWidth, 0, partWidth, partHeight);
            }
            // Bottom-right corner, cropped toward its bottom-right so both outer edges are kept.
            source = Rectangle.FromLTRB((bitmap.Width - (bitmap.Width / 2)) + 1, (bitmap.Height - (bitmap.Height / 2)) + 1, bitmap.Width, bitmap.Height);
            target = Rectangle.FromLTRB((width - (width / 2)) + 1, (height - (height / 2)) + 1, width, height);
            if (target.Bottom <= target.Top)
            {
                return;
            }
            partWidth = Math.Min(source.Width, target.Width);
            if (partWidth < 0)
            {
                partWidth = 0;
            }
            partHeight = Math.Min(source.Height, target.Height);
            if (partHeight < 0)
            {
                partHeight = 0;
            }
            if ((partWidth != 0) && (partHeight != 0))
            {
                if (partWidth < source.Width)
                {
                    source.X = source.X + (source.Width - partWidth);
                    source.Width = partWidth;
                }
                if (partHeight < source.Height)
                {
                    source.Y = source.Y + (source.Height - partHeight);
                    source.Height = partHeight;
                }
                Rectangle destRect = new Rectangle(bounds.Right - partWidth, bounds.Bottom - partHeight, partWidth, partHeight);
                graphics.DrawImage(bitmap, destRect, source, GraphicsUnit.Pixel);
                bottomRight = new Rectangle(bounds.Right - partWidth, bounds.Bottom - partHeight, partWidth, partHeight);
            }
            // Right edge: a strip beside the vertical midpoint of the right half, stretched
            // between the top-right and bottom-right corners and cropped to keep its rightmost
            // columns.
            source = Rectangle.FromLTRB((bitmap.Width - (bitmap.Width / 2)) + 1, bitmap.Height - (bitmap.Height / 2), bitmap.Width, (bitmap.Height / 2) + 2);
            target = Rectangle.FromLTRB(topRight.Left, topRight.Bottom, topRight.Right, bottomRight.Top);
            if (target.Bottom > target.Top)
            {
                partWidth = target.Width;
                partHeight = target.Height;
                if ((partHeight != 0) && (partWidth != 0))
                {
                    if (partWidth < source.Width)
                    {
                        source.X = source.X + (source.Width - partWidth);
                        source.Width = partWidth;
                    }
                    graphics.DrawImage(bitmap, target, source, GraphicsUnit.Pixel);
                }
            }
            // Top edge: columns Width/2 to Width - Width/2 + 1 of the top half, stretched between
            // the two top corners; when the top corners are shorter than the source, the height is
            // cropped from the bottom.
            source = Rectangle.FromLTRB(bitmap.Width / 2, 0, (bitmap.Width - (bitmap.Width / 2)) + 1, bitmap.Height / 2);
            target = Rectangle.FromLTRB(topLeft.Right, 0, topRight.Left, topLeft.Bottom);
            if (target.Bottom > target.Top)
            {
                partWidth = target.Width;
                partHeight = target.Height;
                if ((partHeight != 0) && (partWidth != 0))
                {
                    if (partHeight < source.Height)
                    {
                        source.Height = partHeight;
                    }
                    graphics.DrawImage(bitmap, target, source, GraphicsUnit.Pixel);
                }
            }
            // Center: the middle strip is stretched over the area between the corners, ending one
            // pixel above the bottom-right corner.
            source = Rectangle.FromLTRB(bitmap.Width / 2, bitmap.Height / 2, (bitmap.Width - (bitmap.Width / 2)) + 1, bitmap.Height - (bitmap.Height / 2));
            target = Rectangle.FromLTRB(topLeft.Right, topLeft.Bottom, topRight.Left, bottomRight.Top - 1);
            if (target.Bottom > target.Top)
            {
                partWidth = target.Width;
                partHeight = target.Height;
                if ((partHeight != 0) && (partWidth != 0))
                {
                    graphics.DrawImage(bitmap, target, source, GraphicsUnit.Pixel);
                }
            }
            // Bottom edge: starts one pixel left of the top-left corner's right side and one pixel
            // above the bottom-left corner, so it overlaps its neighbours by a pixel; when the
            // source is taller than the target, its bottom rows are kept.
            source = Rectangle.FromLTRB(bitmap.Width / 2, bitmap.Height - (bitmap.Height / 2), (bitmap.Width - (bitmap.Width / 2)) + 1, bitmap.Height);
            target = Rectangle.FromLTRB(topLeft.Right - 1, bottomLeft.Top - 1, bottomRight.Left, bottomRight.Bottom);
            if (target.Bottom <= target.Top)
            {
                return;
            }
            partWidth = target.Width;
            partHeight = target.Height;
            if ((partWidth != 0) && (partHeight != 0))
            {
                if (partHeight < source.Height)
                {
                    source.Y = source.Y + (source.Height - partHeight);
                    source.Height = partHeight;
                }
                graphics.DrawImage(bitmap, target, source, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Draws a scroll bar thumb from the skin's slider pieces, or from a single stretchable
        /// bitmap, sized to fill bounds along the scrolling axis.
        /// </summary>
        public static void DrawScrollThumb(SkinEngine engine, Graphics graphics, Rectangle bounds, bool vertical)
        {
            Rectangle source;
            Bitmap part;
            int firstEdge;
            int middleStart;
            int middleEnd;
            int lastEdge;
            // Slider is indexed [row, piece]; row 0 holds the vertical pieces and row 1 the
            // horizontal ones. As used here, piece 0 is the leading cap, 4 the trailing cap, 2 the
            // centered grip, and 1 and 3 the fillers on either side of the grip.
            int row = vertical ? 0 : 1;
            if (vertical)
            {
                // With the IsMacOS flag set, a thumb longer than 16 pixels is drawn from the
                // SKIN2_SCROLLBAR bitmap as a three-part stretch; shorter thumbs still use the
                // Slider pieces below.
                if (engine.Res.ScrollBarRes.IsMacOS && (bounds.Height > 0x10))
                {
                    DrawVerticalStretch(engine.Res.Bitmaps.SKIN2_SCROLLBAR, graphics, bounds, false);
                }
                else
                {
                    part = engine.Res.ScrollBarRes.Slider[row, 0];
                    // Three cases by length, measured against the leading cap. If the thumb is no
                    // more than two caps long, each cap is squeezed into half of it. Up to two
                    // caps plus the grip, the caps keep their size and the grip is stretched
                    // between them. Longer than that, all five pieces are used.
                    if (bounds.Height <= (part.Height * 2))
                    {
                        source = new Rectangle(0, 0, part.Width, part.Height);
                        Rectangle target = new Rectangle(bounds.Left, bounds.Top, bounds.Width, bounds.Height / 2);
                        graphics.DrawImage(part, target, source, GraphicsUnit.Pixel);
                        part = engine.Res.ScrollBarRes.Slider[row, 4];
                        source = new Rectangle(0, 0, part.Width, part.Height);
                        target = Rectangle.FromLTRB(bounds.Left, target.Bottom, bounds.Right, bounds.Bottom);
                        graphics.DrawImage(part, target, source, GraphicsUnit.Pixel);
                    }
                    else if (bounds.Height <= ((part.Height * 2) + engine.Res.ScrollBarRes.Slider[row, 2].Height))
                    {
                        source = new Rectangle(0, 0, part.Width, part.Height);
                        Rectangle target = new Rectangle(bounds.Left, bounds.Top, bounds.Width, part.Height);
                        firstEdge = target.Bottom;
                        graphics.DrawImage(part, target, source, GraphicsUnit.Pixel);
                        part = engine.Res.ScrollBarRes.Slider[row, 4];
                        source = new Rectangle(0, 0, part.Width, part.Height);
                        target = new Rectangle(bounds.Left, bounds.Bottom - part.Height, bounds.Width, part.Height);
                        graphics.DrawImage(part, target, source, GraphicsUnit.Pixel);
                        lastEdge = target.Top;
                        part = engine.Res.ScrollBarRes.Slider[row, 2];
                        target = Rectangle.FromLTRB(bounds.Left, firstEdge, bounds.Right, lastEdge);
                        source = new Rectangle(0, 0, part.Width, part.Height);
                        graphics.DrawImage(part, target, source, GraphicsUnit.Pixel);
                    }
                    else
                    {
                        source = new Rectangle(0, 0, part.Width, part.Height);
                        Rectangle target = new Rectangle(bounds.Left, bounds.Top, bounds.Width, part.Height);
                        firstEdge = target.Bottom;
                        graphics.DrawImage(part, target, source, GraphicsUnit.Pixel);
                        part = engine.Res.ScrollBarRes.Slider[row, 2];
                        source = new Rectangle(0, 0, part.Width, part.Height);
                        // The grip keeps its own height and is centered. Example: 4-pixel caps, an
                        // 8-pixel grip and a 40-pixel thumb put the caps at 0-4 and 36-40 and the
                        // grip at (40 - 8) / 2 = 16 to 24, with fillers stretched over 4-16 and
                        // 24-36.
                        target = new Rectangle(bounds.Left, bounds.Top + ((bounds.Height - part.Height) / 2), bounds.Width, part.Height);
                        middleStart = target.Top;
                        middleEnd = target.Bottom;
                        graphics.DrawImage(part, target, source, GraphicsUnit.Pixel);
                        part = engine.Res.ScrollBarRes.Slider[row, 4];
                        source = new Rectangle(0, 0, part.Width, part.Height);
                        target = new Rectangle(bounds.Left, bounds.Bottom - part.Height, bounds.Width, part.Height);
                        lastEdge = target.Top;
                        graphics.DrawImage(part, target, source, GraphicsUnit.Pixel);
                        part = engine.Res.ScrollBarRes.Slider[row, 1];
                        source = new Rectangle(0, 0, part.Width, part.Height);
                        target = Rectangle.FromLTRB(bounds.Left, firstEdge, bounds.Right, middleStart);
                        // The fillers are stretched with the shared flip-Y wrap mode, which
                        // controls how pixels past the source edge are sampled while scaling.
                        graphics.DrawImage(part, target, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, TileFlipYAttributes);
                        part = engine.Res.ScrollBarRes.Slider[row, 3];
                        source = new Rectangle(0, 0, part.Width, part.Height);
                        target = Rectangle.FromLTRB(bounds.Left, middleEnd, bounds.Right, lastEdge);
                        graphics.DrawImage(part, target, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, TileFlipYAttributes);
                    }
                }
            }
            else if (engine.Res.ScrollBarRes.IsMacOS && (bounds.Width > 0x10))
            {
                DrawHorizontalStretch(engine.Res.Bitmaps.SKIN2_SCROLLBAR, graphics, bounds, false);
            }
            else
            {
                part = engine.Res.ScrollBarRes.Slider[row, 0];
                if (bounds.Width <= (part.Width * 2))
                {
                    source = new Rectangle(0, 0, part.Width, part.Height);
                    Rectangle target = new Rectangle(bounds.Left, bounds.Top, bounds.Width / 2, bounds.Height);
                    graphics.DrawImage(part, target, source, GraphicsUnit.Pixel);
                    part = engine.Res.ScrollBarRes.Slider[row, 4];
                    source = new Rectangle(0, 0, part.Width, part.Height);
                    target = Rectangle.FromLTRB(target.Right, bounds.Top, bounds.Right, bounds.Bottom);
                    graphics.DrawImage(part, target, source, GraphicsUnit.Pixel);
                }
                else if (bounds.Width <= ((part.Width * 2) + engine.Res.ScrollBarRes.Slider[row, 2].Width))
                {
                    source = new Rectangle(0, 0, part.Width, part.Height);
                    Rectangle target = new Rectangle(bounds.Left, bounds.Top, part.Width, bounds.Height);
                    firstEdge = target.Right;
                    graphics.DrawImage(part, target, source, GraphicsUnit.Pixel);
                    part = engine.Res.ScrollBarRes.Slider[row, 4];
                    source = new Rectangle(0, 0, part.Width, part.Height);
                    target = new Rectangle(bounds.Right - part.Width, bounds.Top, part.Width, bounds.Height);
                    graphics.DrawImage(part, target, source, GraphicsUnit.Pixel);
                    lastEdge = target.Left;
                    graphics.DrawImage(part, target, source, GraphicsUnit.Pixel);
                    part = engine.Res.ScrollBarRes.Slider[row, 2];
                    target = Rectangle.FromLTRB(firstEdge, bounds.Top, lastEdge, bounds.Bottom);
                    source = new Rectangle(0, 0, part.Width, part.Height);
                    graphics.DrawImage(part, target, source, GraphicsUnit.Pixel);
                }
                else
                {
                    source = new Rectangle(0, 0, part.Width, part.Height);
                    Rectangle target = new Rectangle(bounds.Left, bounds.Top, part.Width, bounds.Height);
                    firstEdge = target.Right;
                    graphics.DrawImage(part, target, source, GraphicsUnit.Pixel);
                    part = engine.Res.ScrollBarRes.Slider[row, 2];
                    source = new Rectangle(0, 0, part.Width, part.Height);
                    target = new Rectangle(bounds.Left + ((bounds.Width - part.Width) / 2), bounds.Top, part.Width, bounds.Height);
                    middleStart = target.Left;
                    middleEnd = target.Right;
                    graphics.DrawImage(part, target, source, GraphicsUnit.Pixel);
                    part = engine.Res.ScrollBarRes.Slider[row, 4];
                    source = new Rectangle(0, 0, part.Width, part.Height);
                    target = new Rectangle(bounds.Right - part.Width, bounds.Top, part.Width, bounds.Height);
                    lastEdge = target.Left;
                    graphics.DrawImage(part, target, source, GraphicsUnit.Pixel);
                    part = engine.Res.ScrollBarRes.Slider[row, 1];
                    source = new Rectangle(0, 0, part.Width, part.Height);
                    target = Rectangle.FromLTRB(firstEdge, bounds.Top, middleStart, bounds.Bottom);
                    graphics.DrawImage(part, target, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, TileFlipXAttributes);
                    part = engine.Res.ScrollBarRes.Slider[row, 3];
                    source = new Rectangle(0, 0, part.Width, part.Height);
                    target = Rectangle.FromLTRB(middleEnd, bounds.Top, lastEdge, bounds.Bottom);
                    graphics.DrawImage(part, target, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, TileFlipXAttributes);
                }
            }
        }

        /// <summary>
        /// Draws bitmap as three equal columns: the left and right thirds at natural width at each
        /// end of bounds, and the middle third stretched across the rest. Example: a 30-pixel-wide
        /// bitmap in a 100-pixel-wide bounds gives partWidth 10, a left cap at 0-10, source 10-20
        /// stretched over 10-90, and a right cap from source 20-30 at 90-100. When the width is not
        /// a multiple of three, the right cap is taken from the last partWidth columns, so the
        /// leftover columns just before it are not drawn.
        /// </summary>
        public static void DrawHorizontalStretch(Bitmap bitmap, Graphics graphics, Rectangle bounds, bool unused)
        {
            int partWidth = bitmap.Width / 3;
            Rectangle source;
            Rectangle target;
            // When one third is already wider than bounds, the whole bitmap is squeezed into
            // bounds, and then its last two columns are redrawn at natural width at the right edge
            // of bounds, starting at y = 0.
            if (partWidth > bounds.Width)
            {
                source = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                target = bounds;
                graphics.DrawImage(bitmap, target, source, GraphicsUnit.Pixel);
                source = new Rectangle(bitmap.Width - 2, 0, 2, bitmap.Height);
                target = new Rectangle(bounds.Right - 2, 0, 2, bitmap.Height);
                graphics.DrawImage(bitmap, target, source, GraphicsUnit.Pixel);
                return;
            }
            target = new Rectangle(bounds.X, bounds.Y, partWidth, bounds.Height);
            source = new Rectangle(0, 0, partWidth, bitmap.Height);
            graphics.DrawImage(bitmap, target, source, GraphicsUnit.Pixel);
            target = Rectangle.FromLTRB(bounds.X + partWidth, bounds.Y, bounds.Right - partWidth, bounds.Bottom);
            source = new Rectangle(partWidth, 0, partWidth, bitmap.Height);
            // The trailing null is the abort callback of this DrawImage overload; the flip-X wrap
            // mode governs edge sampling while the middle third is stretched.
            graphics.DrawImage(bitmap, target, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, TileFlipXAttributes, null);
            target = new Rectangle(bounds.Right - partWidth, bounds.Y, partWidth, bounds.Height);
            source = new Rectangle(bitmap.Width - partWidth, 0, partWidth, bitmap.Height);
            graphics.DrawImage(bitmap, target, source, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Vertical counterpart of DrawHorizontalStretch: the top and bottom thirds are drawn at
        /// natural height and the middle third is stretched. When a third is taller than bounds,
        /// the whole bitmap is squeezed in and its last two rows are redrawn at the bottom of
        /// bounds.
        /// </summary>
        public static void DrawVerticalStretch(Bitmap bitmap, Graphics graphics, Rectangle bounds, bool unused)
        {
            int partHeight = bitmap.Height / 3;
            Rectangle source;
            Rectangle target;
            if (partHeight > bounds.Height)
            {
                source = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                target = bounds;
                graphics.DrawImage(bitmap, target, source, GraphicsUnit.Pixel);
                source = new Rectangle(0, bitmap.Height - 2, bitmap.Width, 2);
                target = new Rectangle(bounds.Left, bounds.Bottom - 2, bounds.Width, 2);
                graphics.DrawImage(bitmap, target, source, GraphicsUnit.Pixel);
                return;
            }
            target = new Rectangle(bounds.X, bounds.Y, bounds.Width, partHeight);
            source = new Rectangle(0, 0, bitmap.Width, partHeight);
            graphics.DrawImage(bitmap, target, source, GraphicsUnit.Pixel);
            target = Rectangle.FromLTRB(bounds.X, bounds.Y + partHeight, bounds.Right, bounds.Bottom - partHeight);
            source = new Rectangle(0, partHeight, bitmap.Width, partHeight);
            graphics.DrawImage(bitmap, target, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, TileFlipYAttributes, null);
            target = new Rectangle(bounds.X, bounds.Bottom - partHeight, bounds.Width, partHeight);
            source = new Rectangle(0, bitmap.Height - partHeight, bitmap.Width, partHeight);
            graphics.DrawImage(bitmap, target, source, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Returns a new bitmap rotated 90 degrees counter-clockwise: pixel (x, y) moves to (y,
        /// Width - 1 - x), so in a 3x2 source the top-right pixel (2, 0) lands at (0, 0) and the
        /// top-left pixel (0, 0) lands at (0, 2). It copies one pixel at a time with GetPixel and
        /// SetPixel, so the cost grows with the pixel count; the source is left unchanged and the
        /// caller owns the result.
        /// </summary>
        public static Bitmap RotateBitmap90(Bitmap bitmap)
        {
            Bitmap rotated = new Bitmap(bitmap.Height, bitmap.Width);
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    rotated.SetPixel(y, (bitmap.Width - x) - 1, bitmap.GetPixel(x, y));
                }
            }
            return rotated;
        }

        /// <summary>
        /// Draws a small filled triangle pointing up, with its base on row y from x to x + 6 and
        /// its tip 3 pixels above. When disabled, a white copy is drawn first one pixel right and
        /// down and the gray arrow is drawn over it, giving an embossed look; enabled arrows are
        /// plain black.
        /// </summary>
        public static void DrawUpArrow(Graphics graphics, int x, int y, bool enabled)
        {
            Point[] points = new Point[3];
            Pen pen;
            Brush brush;
            if (!enabled)
            {
                pen = Pens.White;
                brush = Brushes.White;
                points[0] = new Point(x + 1, y + 1);
                points[1] = new Point(x + 7, y + 1);
                points[2] = new Point(x + 4, y - 2);
                graphics.DrawPolygon(pen, points);
                graphics.FillPolygon(brush, points);
                pen = Pens.Gray;
                brush = Brushes.Gray;
            }
            else
            {
                brush = Brushes.Black;
                pen = Pens.Black;
            }
            points[0] = new Point(x, y);
            points[1] = new Point(x + 6, y);
            points[2] = new Point(x + 3, y - 3);
            graphics.DrawPolygon(pen, points);
            graphics.FillPolygon(brush, points);
        }

        /// <summary>
        /// Same layout as DrawUpArrow, with the tip 3 pixels below the base; the disabled white
        /// shadow again sits one pixel right and down.
        /// </summary>
        public static void DrawDownArrow(Graphics graphics, int x, int y, bool enabled)
        {
            Point[] points = new Point[3];
            Pen pen;
            Brush brush;
            if (!enabled)
            {
                pen = Pens.White;
                brush = Brushes.White;
                points[0] = new Point(x + 1, y + 1);
                points[1] = new Point(x + 7, y + 1);
                points[2] = new Point(x + 4, y + 4);
                graphics.DrawPolygon(pen, points);
                graphics.FillPolygon(brush, points);
                pen = Pens.Gray;
                brush = Brushes.Gray;
            }
            else
            {
                brush = Brushes.Black;
                pen = Pens.Black;
            }
            points[0] = new Point(x, y);
            points[1] = new Point(x + 6, y);
            points[2] = new Point(x + 3, y + 3);
            graphics.DrawPolygon(pen, points);
            graphics.FillPolygon(brush, points);
        }

        /// <summary>
        /// Left arrow: tip at (x, y) and a vertical base 3 pixels to the right spanning y - 3 to y
        /// + 3. Unlike the up and down arrows it is only filled, with no outline pass.
        /// </summary>
        public static void DrawLeftArrow(Graphics graphics, int x, int y, bool enabled)
        {
            Point[] points = new Point[3];
            Brush brush;
            if (!enabled)
            {
                brush = Brushes.White;
                points[0] = new Point(x + 1, y + 1);
                points[1] = new Point(x + 4, y + 4);
                points[2] = new Point(x + 4, y - 2);
                graphics.FillPolygon(brush, points);
                brush = Brushes.Gray;
            }
            else
            {
                brush = Brushes.Black;
            }
            points[0] = new Point(x, y);
            points[1] = new Point(x + 3, y + 3);
            points[2] = new Point(x + 3, y - 3);
            graphics.FillPolygon(brush, points);
        }

        /// <summary>
        /// Right arrow: a vertical base at x from y to y + 6 and a tip at (x + 3, y + 3); only
        /// filled, with the disabled white shadow shifted one pixel right and down.
        /// </summary>
        public static void DrawRightArrow(Graphics graphics, int x, int y, bool enabled)
        {
            Point[] points = new Point[3];
            Brush brush;
            if (!enabled)
            {
                brush = Brushes.White;
                points[0] = new Point(x + 1, y + 1);
                points[1] = new Point(x + 1, y + 7);
                points[2] = new Point(x + 4, y + 4);
                graphics.FillPolygon(brush, points);
                brush = Brushes.Gray;
            }
            else
            {
                brush = Brushes.Black;
            }
            points[0] = new Point(x, y);
            points[1] = new Point(x, y + 6);
            points[2] = new Point(x + 3, y + 3);
            graphics.FillPolygon(brush, points);
        }

        /// <summary>
        /// Draws source into target in two bands: the top splitHeight rows are copied at their own
        /// height, and the rest of the source is stretched over the rest of the target. Example: a
        /// 20-row source, splitHeight 5 and a 50-pixel target put rows 0-5 in the top 5 pixels and
        /// scale rows 5-20 over the remaining 45.
        /// </summary>
        public static void DrawSplitVertical(Graphics graphics, Bitmap bitmap, Rectangle target, Rectangle source, int splitHeight)
        {
            Rectangle sourcePart = new Rectangle(source.X, source.Y, source.Width, splitHeight);
            Rectangle targetPart = new Rectangle(target.X, target.Y, target.Width, splitHeight);
            graphics.DrawImage(bitmap, targetPart, sourcePart, GraphicsUnit.Pixel);
            sourcePart = new Rectangle(source.X, source.Y + splitHeight, source.Width, source.Height - splitHeight);
            targetPart = new Rectangle(target.X, target.Y + splitHeight, target.Width, target.Height - splitHeight);
            graphics.DrawImage(bitmap, targetPart, sourcePart, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Repeats bitmap left to right at its own size from bounds.X while a whole copy still
        /// fits, then fills the leftover width with a clipped copy. Example: a 30-pixel bitmap over
        /// a 100-pixel-wide bounds at x 0 draws copies at 0, 30 and 60, then a 10-pixel slice at
        /// 90. The copies keep the bitmap's height; bounds.Height does not scale them.
        /// </summary>
        public static void TileImageHorizontally(Graphics graphics, Bitmap bitmap, Rectangle bounds)
        {
            int x = bounds.X;
            Rectangle tile = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            while ((x + bitmap.Width) <= bounds.Right)
            {
                graphics.DrawImage(bitmap, x, bounds.Y);
                x += tile.Width;
            }
            // Whatever is left after the last whole copy becomes the new bounds for the partial
            // slice.
            bounds = Rectangle.FromLTRB(x, bounds.Top, bounds.Right, bounds.Bottom);
            tile = new Rectangle(0, 0, bounds.Width, bitmap.Height);
            if (bounds.Width > 0)
            {
                // The slice is made by drawing the full bitmap into a temporary bitmap only as
                // wide as the gap, which clips it to its first bounds.Width columns; the using
                // blocks dispose both temporaries.
                using (Bitmap remainder = new Bitmap(tile.Width, tile.Height))
                {
                    using (Graphics remainderGraphics = Graphics.FromImage(remainder))
                    {
                        remainderGraphics.DrawImage(bitmap, 0, 0);
                    }
                    graphics.DrawImage(remainder, bounds.X, bounds.Y);
                }
            }
        }

        /// <summary>
        /// Unlike Rectangle.Contains, the right and bottom edges count as inside: for a 10x10
        /// rectangle at (0, 0), the point (10, 10) returns true.
        /// </summary>
        public static bool ContainsCoords(int x, int y, Rectangle rectangle)
        {
            return ((((x >= rectangle.Left) && (x <= rectangle.Right)) && (y >= rectangle.Top)) && (y <= rectangle.Bottom));
        }

        public static bool ContainsPoint(Point point, Rectangle rectangle)
        {
            return ((((point.X >= rectangle.Left) && (point.X <= rectangle.Right)) && (point.Y >= rectangle.Top)) && (point.Y <= rectangle.Bottom));
        }

        /// <summary>
        /// The same inclusive test against a native RECT's edge fields.
        /// </summary>
        public static bool ContainsPoint(Point point, NativeRect.RECT rect)
        {
            return ((((point.X >= rect.left) && (point.X <= rect.right)) && (point.Y >= rect.top)) && (point.Y <= rect.bottom));
        }

        /// <summary>
        /// Moves the rectangle in place through the ref parameter and leaves its size unchanged.
        /// </summary>
        public static void OffsetRectangle(ref Rectangle rectangle, int dx, int dy)
        {
            rectangle.X += dx;
            rectangle.Y += dy;
        }

        /// <summary>
        /// A RECT stores edges rather than a size, so all four edges move to keep its width and
        /// height.
        /// </summary>
        public static void OffsetNativeRect(ref NativeRect.RECT rect, int dx, int dy)
        {
            rect.left += dx;
            rect.right += dx;
            rect.top += dy;
            rect.bottom += dy;
        }

        /// <summary>
        /// These overloads fill in the margins before calling the full version: this one uses 0 for
        /// both, and the next uses its single margin for both axes.
        /// </summary>
        public static Rectangle AlignContent(ContentAlignment alignment, System.Windows.Forms.RightToLeft rightToLeft, Rectangle bounds, int width, int height)
        {
            return AlignContent(alignment, rightToLeft, bounds, width, height, 0);
        }

        public static Rectangle AlignContent(ContentAlignment alignment, System.Windows.Forms.RightToLeft rightToLeft, Rectangle bounds, int width, int height, int margin)
        {
            return AlignContent(alignment, rightToLeft, bounds, width, height, margin, margin);
        }

        /// <summary>
        /// Places a width x height box inside bounds according to alignment. Left and right cases
        /// are mirrored when rightToLeft has the Yes bit; Inherit lacks that bit and is laid out
        /// left-to-right. Edge-anchored sides use the bounds edges plus the margins, but a centered
        /// axis is computed as (bounds size - box size) / 2, without adding bounds.Left or
        /// bounds.Top and without margins. Example: bounds (10, 10, 100, 40), a 20x10 box and
        /// margin 4 give TopLeft (14, 14); with RTL it is (110 - 4 - 20, 14) = (86, 14); MiddleLeft
        /// gives y = (40 - 10) / 2 = 15.
        /// </summary>
        public static Rectangle AlignContent(ContentAlignment alignment, System.Windows.Forms.RightToLeft rightToLeft, Rectangle bounds, int width, int height, int horizontalMargin, int verticalMargin)
        {
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                    if ((rightToLeft & System.Windows.Forms.RightToLeft.Yes) == System.Windows.Forms.RightToLeft.Yes)
                    {
                        return new Rectangle((bounds.Right - horizontalMargin) - width, bounds.Top + verticalMargin, width, height);
                    }
                    return new Rectangle(bounds.Left + horizontalMargin, bounds.Top + verticalMargin, width, height);

                case ContentAlignment.TopCenter:
                    return new Rectangle((bounds.Width - width) / 2, bounds.Top + verticalMargin, width, height);

                case ContentAlignment.TopRight:
                    if ((rightToLeft & System.Windows.Forms.RightToLeft.Yes) == System.Windows.Forms.RightToLeft.Yes)
                    {
                        return new Rectangle(bounds.Left + horizontalMargin, bounds.Top + verticalMargin, width, height);
                    }
                    return new Rectangle((bounds.Right - horizontalMargin) - width, bounds.Top + verticalMargin, width, height);

                case ContentAlignment.MiddleLeft:
                    if ((rightToLeft & System.Windows.Forms.RightToLeft.Yes) == System.Windows.Forms.RightToLeft.Yes)
                    {
                        return new Rectangle((bounds.Right - horizontalMargin) - width, (bounds.Height - height) / 2, width, height);
                    }
                    return new Rectangle(bounds.Left + horizontalMargin, (bounds.Height - height) / 2, width, height);

                case ContentAlignment.MiddleRight:
                    if ((rightToLeft & System.Windows.Forms.RightToLeft.Yes) == System.Windows.Forms.RightToLeft.Yes)
                    {
                        return new Rectangle(bounds.Left + horizontalMargin, (bounds.Height - height) / 2, width, height);
                    }
                    return new Rectangle((bounds.Right - horizontalMargin) - width, (bounds.Height - height) / 2, width, height);

                case ContentAlignment.BottomLeft:
                    if ((rightToLeft & System.Windows.Forms.RightToLeft.Yes) == System.Windows.Forms.RightToLeft.Yes)
                    {
                        return new Rectangle((bounds.Right - horizontalMargin) - width, (bounds.Bottom - verticalMargin) - height, width, height);
                    }
                    return new Rectangle(bounds.Left + horizontalMargin, (bounds.Bottom - verticalMargin) - height, width, height);

                case ContentAlignment.BottomCenter:
                    return new Rectangle((bounds.Width - width) / 2, (bounds.Bottom - verticalMargin) - height, width, height);

                case ContentAlignment.BottomRight:
                    if ((rightToLeft & System.Windows.Forms.RightToLeft.Yes) == System.Windows.Forms.RightToLeft.Yes)
                    {
                        return new Rectangle(bounds.Left + horizontalMargin, (bounds.Bottom - verticalMargin) - height, width, height);
                    }
                    return new Rectangle((bounds.Right - horizontalMargin) - width, (bounds.Bottom - verticalMargin) - height, width, height);
            }
            // MiddleCenter and any unlisted value fall through to centering on both axes.
            return new Rectangle((bounds.Width - width) / 2, (bounds.Height - height) / 2, width, height);
        }

        /// <summary>
        /// Creates a new StringFormat for text aligned within bounds; the caller owns it and should
        /// dispose it, and textBounds is a copy of bounds. Only an exact RightToLeft.Yes sets the
        /// right-to-left direction, and HotkeyPrefix.Show makes an ampersand underline the next
        /// character instead of being drawn.
        /// </summary>
        public static void GetTextFormat(ContentAlignment alignment, Rectangle bounds, System.Windows.Forms.RightToLeft rightToLeft, out Rectangle textBounds, out StringFormat format)
        {
            format = new StringFormat();
            if (rightToLeft == System.Windows.Forms.RightToLeft.Yes)
            {
                format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            }
            format.HotkeyPrefix = HotkeyPrefix.Show;
            textBounds = Rectangle.FromLTRB(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom);
            // Alignment rows map to LineAlignment (Top to Near, Middle to Center, Bottom to Far)
            // and columns to Alignment (Left to Near, Center to Center, Right to Far);
            // MiddleCenter and unknown values reach the centered fallback after the switch.
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Near;
                    return;

                case ContentAlignment.TopCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Near;
                    return;

                case ContentAlignment.TopRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Near;
                    return;

                case ContentAlignment.MiddleLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    return;

                case ContentAlignment.MiddleRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Center;
                    return;

                case ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Far;
                    return;

                case ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Far;
                    return;

                case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Far;
                    return;
            }
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
        }

        /// <summary>
        /// Same as GetTextFormat, except that textBounds is first shrunk by padding. Example:
        /// padding (2, 3, 4, 5) on bounds (0, 0, 100, 30) gives left 2, top 3, right 96, bottom 25.
        /// </summary>
        public static void GetPaddedTextFormat(Padding padding, ContentAlignment alignment, Rectangle bounds, System.Windows.Forms.RightToLeft rightToLeft, out Rectangle textBounds, out StringFormat format)
        {
            format = new StringFormat();
            if (rightToLeft == System.Windows.Forms.RightToLeft.Yes)
            {
                format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            }
            format.HotkeyPrefix = HotkeyPrefix.Show;
            textBounds = Rectangle.FromLTRB(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom);
            // Padding.Empty leaves textBounds equal to bounds; padding larger than bounds produces
            // a negative width or height.
            if (padding != Padding.Empty)
            {
                textBounds = Rectangle.FromLTRB(bounds.Left + padding.Left, bounds.Top + padding.Top, bounds.Right - padding.Right, bounds.Bottom - padding.Bottom);
            }
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Near;
                    return;

                case ContentAlignment.TopCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Near;
                    return;

                case ContentAlignment.TopRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Near;
                    return;

                case ContentAlignment.MiddleLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    return;

                case ContentAlignment.MiddleRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Center;
                    return;

                case ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Far;
                    return;

                case ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Far;
                    return;

                case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Far;
                    return;
            }
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
        }

        /// <summary>
        /// Builds a new StringFormat from alignment with the same mapping as GetTextFormat, taking
        /// the reading direction from the control's RightToLeft property; the caller owns and
        /// disposes the result.
        /// </summary>
        public static StringFormat CreateStringFormat(ContentAlignment alignment, System.Windows.Forms.Control control)
        {
            StringFormat format = new StringFormat();
            if ((control.RightToLeft & System.Windows.Forms.RightToLeft.Yes) == System.Windows.Forms.RightToLeft.Yes)
            {
                format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            }
            format.HotkeyPrefix = HotkeyPrefix.Show;
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Near;
                    return format;

                case ContentAlignment.TopCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Near;
                    return format;

                case ContentAlignment.TopRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Near;
                    return format;

                case ContentAlignment.MiddleLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    return format;

                case ContentAlignment.MiddleRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Center;
                    return format;

                case ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Far;
                    return format;

                case ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Far;
                    return format;

                case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Far;
                    return format;
            }
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            return format;
        }

        /// <summary>
        /// Returns text unchanged when it measures strictly narrower than maxWidth. Otherwise it
        /// tries prefixes of 1, 2, 3 and more characters followed by an ellipsis and returns the
        /// first whose measured width reaches maxWidth, so the result can be as wide as maxWidth or
        /// slightly wider. If no prefix reaches it, or text has fewer than two characters, the
        /// original text is returned.
        /// </summary>
        public static string TruncateText(Graphics graphics, string text, Font font, int maxWidth)
        {
            // Widths are truncated to whole pixels before comparing.
            int width = (int)graphics.MeasureString(text, font).Width;
            if (maxWidth > width)
            {
                return text;
            }
            for (int i = 1; i < text.Length; i++)
            {
                string truncated = text.Substring(0, i) + "...";
                width = (int)graphics.MeasureString(truncated, font).Width;
                if (width >= maxWidth)
                {
                    return truncated;
                }
            }
            return text;
        }

        /// <summary>
        /// Returns the menu font as reported by SystemInformation.
        /// </summary>
        public static Font GetMenuFont()
        {
            return SystemInformation.MenuFont;
        }

        /// <summary>
        /// Returns a new bold font based on the menu font on each call; the caller owns it and
        /// should dispose it.
        /// </summary>
        public static Font CreateMenuBoldFont()
        {
            return new Font(SystemInformation.MenuFont, FontStyle.Bold);
        }

        /// <summary>
        /// Reads the version of the Windows Forms assembly, the one that defines CommonDialog, out
        /// of its full name. For a name of the form "Name, Version=a.b.c.d, Culture=...", the text
        /// between "Version=" and the next comma is returned. It returns null when no "Version="
        /// token is found or the substring fails.
        /// </summary>
        public static string GetFrameworkVersion()
        {
            // The flag is set before the result is known, and IsNewFrameworkVersion relies on it
            // to parse only once; calling this method directly first leaves the cached answer at
            // its initial false.
            frameworkVersionChecked = true;
            Assembly assembly = Assembly.GetAssembly(typeof(CommonDialog));
            string fullName = assembly.FullName;
            string version = null;
            int startIndex = fullName.IndexOf("Version=");
            if (startIndex != -1)
            {
                // 8 is the length of "Version=", so startIndex now points at the first character
                // of the version.
                startIndex += 8;
                int endIndex = fullName.IndexOf(",", startIndex);
                // Without a following comma, the version is taken up to the second-to-last
                // character of the name.
                if (endIndex == -1)
                {
                    endIndex = fullName.Length - 1;
                }
                try
                {
                    version = fullName.Substring(startIndex, endIndex - startIndex);
                }
                catch
                {
                }
            }
            return version;
        }

        /// <summary>
        /// Moves each channel halfway toward 255 with integer division; for example (100, 200, 0)
        /// becomes (178, 228, 128). Two specific input colors get fixed replacement values instead.
        /// The result is always opaque because the input alpha is ignored.
        /// </summary>
        public static Color LightenColor(Color color)
        {
            if (((color.R == 0xd4) && (color.G == 0xd0)) && (color.B == 200))
            {
                return Color.FromArgb(0xf7, 0xf3, 0xe9);
            }
            if (((color.R == 0xec) && (color.G == 0xe9)) && (color.B == 0xd8))
            {
                return Color.FromArgb(0xff, 0xfb, 0xe9);
            }
            int red = 0xff - ((0xff - color.R) / 2);
            int green = 0xff - ((0xff - color.G) / 2);
            int blue = 0xff - ((0xff - color.B) / 2);
            return Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// Mixes foreground over background, with alpha as the foreground weight on a 0 to 255
        /// scale; both colors' own alpha is replaced by 255 first. Each channel is fg * alpha / 255
        /// + bg * (255 - alpha) / 255, truncated to a byte. Example: foreground (200, 0, 0),
        /// background (0, 0, 100) and alpha 128 give red 100.39 and blue 49.8, so the result is
        /// (100, 0, 49).
        /// </summary>
        public static Color BlendColors(Color foreground, Color background, int alpha)
        {
            Color front = Color.FromArgb(0xff, foreground);
            Color back = Color.FromArgb(0xff, background);
            float frontRed = front.R;
            float frontGreen = front.G;
            float frontBlue = front.B;
            float backRed = back.R;
            float backGreen = back.G;
            float backBlue = back.B;
            float red = (frontRed * alpha) / 255f;
            float green = (frontGreen * alpha) / 255f;
            float blue = (frontBlue * alpha) / 255f;
            red += backRed * ((255 - alpha) / 255f);
            green += backGreen * ((255 - alpha) / 255f);
            blue += backBlue * ((255 - alpha) / 255f);
            byte redByte = (byte)red;
            byte greenByte = (byte)green;
            byte blueByte = (byte)blue;
            return Color.FromArgb(0xff, redByte, greenByte, blueByte);
        }

        /// <summary>
        /// Shortcut values share the Keys layout: the low 16 bits are the key code and the high
        /// bits are the Shift (0x10000), Control (0x20000) and Alt (0x40000) modifiers. For digit
        /// keys, whose codes equal the characters '0' to '9', the text is built by hand in the
        /// order Shift, Ctrl, Alt, so Ctrl+Shift+1 becomes "Shift+Ctrl+1". Every other shortcut is
        /// formatted by the Keys type converter.
        /// </summary>
        public static string ShortcutToString(Shortcut shortcut)
        {
            char ch = (char)(((int)shortcut) & 0xffff);
            if ((ch >= '0') && (ch <= '9'))
            {
                string text = "";
                // -65536 is 0xFFFF0000, which keeps only the modifier bits.
                int modifiers = ((int)shortcut) & -65536;
                if ((modifiers & 0x10000) != 0)
                {
                    text = text + "Shift+";
                }
                if ((modifiers & 0x20000) != 0)
                {
                    text = text + "Ctrl+";
                }
                if ((modifiers & 0x40000) != 0)
                {
                    text = text + "Alt+";
                }
                return (text + ch.ToString());
            }
            return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)shortcut);
        }

        /// <summary>
        /// Splits a packed value into its low word as X and its high word as Y, each read as an
        /// unsigned 16-bit number: 0x00640032 gives (50, 100), and a coordinate of -1 comes out as
        /// 65535. ToInt32 throws OverflowException if a 64-bit value does not fit in 32 bits.
        /// </summary>
        public static Point IntPtrToPoint(IntPtr value)
        {
            int number = value.ToInt32();
            return new Point(number & 0xffff, (number >> 16) & 0xffff);
        }

        /// <summary>
        /// Upper-cases value with the current culture and replaces '/', '+' and '=' with 'F', 'J'
        /// and 'Z', leaving every other character as is; for example "a+b/=" becomes "AJBFZ". The
        /// mapping cannot be reversed, because an existing F, J or Z looks the same as a replaced
        /// character.
        /// </summary>
        public static string EncodeKeyString(string value)
        {
            value = value.ToUpper();
            string str = "";
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '/':
                        str = str + "F";
                        break;

                    case '+':
                        str = str + "J";
                        break;

                    case '=':
                        str = str + "Z";
                        break;

                    default:
                        str = str + ch.ToString();
                        break;
                }
            }
            return str;
        }

        /// <summary>
        /// Removes every child of control. When the control sits on a form, a hidden temporary
        /// button is first added to the form and made its active control, so focus moves off the
        /// children before they go; the button is disposed and taken off the form afterwards. A
        /// null control, or one with no children, is left alone.
        /// </summary>
        public static void ClearControls(System.Windows.Forms.Control control)
        {
            if ((control != null) && (control.Controls.Count > 0))
            {
                System.Windows.Forms.Button button = null;
                System.Windows.Forms.Form form = control.FindForm();
                if (form != null)
                {
                    button = new System.Windows.Forms.Button();
                    button.Visible = false;
                    form.Controls.Add(button);
                    form.ActiveControl = button;
                }
                // ControlCollection.Clear only detaches the children; it does not dispose them.
                control.Controls.Clear();
                if (form != null)
                {
                    button.Dispose();
                    form.Controls.Remove(button);
                }
            }
        }

        /// <summary>
        /// Removes one control from controls, with the same focus-parking step as ClearControls;
        /// the form is found from the control being removed, and nothing happens if either argument
        /// is null.
        /// </summary>
        public static void RemoveControl(System.Windows.Forms.Control.ControlCollection controls, System.Windows.Forms.Control control)
        {
            if ((controls != null) && (control != null))
            {
                System.Windows.Forms.Button button = null;
                System.Windows.Forms.Form form = control.FindForm();
                if (form != null)
                {
                    button = new System.Windows.Forms.Button();
                    button.Visible = false;
                    form.Controls.Add(button);
                    form.ActiveControl = button;
                }
                controls.Remove(control);
                if (form != null)
                {
                    button.Dispose();
                    form.Controls.Remove(button);
                }
            }
        }

        /// <summary>
        /// Forwards to NativeMethods.MessageBox and returns its result unchanged; type carries the
        /// native message box style flags.
        /// </summary>
        public static int ShowMessageBox(nint handle, string text, string caption, uint type)
        {
            return NativeMethods.MessageBox(handle, text, caption, type);
        }

        public static void ShowRegistrationNotice()
        {
            string text = "您程序中包含一个未注册的IrisSkin，如果您喜欢它，请注册。\r\n";
            text = text + "http://www.sunisoft.example/irisskin/";
        }

        /// <summary>
        /// True only for an NT-platform OS that reports version 6.0; later versions such as 6.1
        /// return false.
        /// </summary>
        public static bool IsWindowsVista
        {
            get
            {
                return (Environment.OSVersion.Platform == PlatformID.Win32NT) && ((Environment.OSVersion.Version.Major == 6) && (Environment.OSVersion.Version.Minor == 0));
            }
        }

        /// <summary>
        /// Builds a new bold font on every read through CreateMenuBoldFont, so each read is a
        /// separate object to dispose.
        /// </summary>
        public static Font MenuBoldFont
        {
            get
            {
                return CreateMenuBoldFont();
            }
        }

        /// <summary>
        /// Parses the version once and then serves the cached answer. The two listed 1.0 builds
        /// count as old, and any other string, including null from a failed parse, counts as new.
        /// </summary>
        public static bool IsNewFrameworkVersion
        {
            get
            {
                if (!frameworkVersionChecked)
                {
                    string version = GetFrameworkVersion();
                    if ((version == "1.0.3300.0") || (version == "1.0.5000.0"))
                    {
                        newFrameworkVersion = false;
                    }
                    else
                    {
                        newFrameworkVersion = true;
                    }
                }
                return newFrameworkVersion;
            }
        }

        /// <summary>
        /// Centered on both axes with visible hotkey prefixes; this is one shared instance, so
        /// changing or disposing it affects every caller.
        /// </summary>
        public static StringFormat CenterFormat
        {
            get
            {
                return centerFormat;
            }
        }

        public static StringFormat LeftFormat
        {
            get
            {
                return leftFormat;
            }
        }

        /// <summary>
        /// Like LeftFormat, but with a right-to-left reading direction.
        /// </summary>
        public static StringFormat RtlLeftFormat
        {
            get
            {
                return rtlLeftFormat;
            }
        }

        /// <summary>
        /// Far-aligned and vertically centered; unlike the other shared formats it hides hotkey
        /// prefixes, so an ampersand is dropped without underlining.
        /// </summary>
        public static StringFormat RightFormat
        {
            get
            {
                return rightFormat;
            }
        }

        /// <summary>
        /// Shared wrap-mode attributes used by the stretch and scroll-thumb drawing above.
        /// </summary>
        public static ImageAttributes TileFlipXAttributes
        {
            get
            {
                return tileFlipXAttributes;
            }
        }

        public static ImageAttributes TileFlipYAttributes
        {
            get
            {
                return tileFlipYAttributes;
            }
        }

        /// <summary>
        /// Shared attributes with color adjustment turned off and TileFlipXY wrapping.
        /// </summary>
        public static ImageAttributes NoOpTileFlipXYAttributes
        {
            get
            {
                return noOpTileFlipXYAttributes;
            }
        }

        /// <summary>
        /// Shared one-pixel black pen with a dotted dash style.
        /// </summary>
        public static Pen DottedPen
        {
            get
            {
                return dottedPen;
            }
        }

        /// <summary>
        /// Opaque magenta (255, 0, 255), created once in the static constructor.
        /// </summary>
        public static Color TransparentKey
        {
            get
            {
                return transparentKey;
            }
        }
    }
}
