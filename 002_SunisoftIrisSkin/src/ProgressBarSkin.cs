/*
 * Draws a skinned WinForms ProgressBar by taking over WM_PAINT and assembling the bar from
 * skin-engine bitmaps on an off-screen bitmap, which is then copied to the window in one step.
 * Under right-to-left layout, the native WS_EX_LAYOUTRTL style is cleared while the skin is active
 * and set again when it becomes inactive. In that case PaintControl mirrors the finished bitmap
 * itself. Marquee style is animated by a timer that advances a shared offset and repaints on each
 * tick. DoInit wires the timer and starts it, and the timer is disposed with the control.
 * DrawProgressBar lays out a left cap and a right cap, then either a fill proportional to Value or
 * a moving 38-pixel block.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace Sunisoft.IrisSkin
{
    /// <summary>
    /// ProgressBar 控件皮肤
    /// </summary>
    internal class ProgressBarSkin  : ControlSkinBase
    {
        #region "字段定义"

        /// <summary>
        /// Drives the marquee animation. Only StartMarquee starts it, and only when Style is
        /// Marquee at initialisation. It is disposed together with the control.
        /// </summary>
        private Timer marqueeTimer = new Timer();

        /// <summary>
        /// Pixel offset of the marquee block; each tick adds 5 and wraps it to 0. DrawProgressBar
        /// places the block's left edge at marqueeOffset + leftEnd - 38, so an offset of 0 gives a
        /// block of zero visible width that ends exactly at the left cap.
        /// </summary>
        private int marqueeOffset = 0;
        
        #endregion


        #region "属性"
        
        /// <summary>
        /// Both conditions must hold: RightToLeftLayout on its own, or RightToLeft.Yes on its own,
        /// does not count. The result decides whether the native RTL style is cleared and whether
        /// the painted bitmap is flipped.
        /// </summary>
        private bool IsRightToLeftLayout
        {
            get 
            {
                ProgressBar item = (ProgressBar)control;

                return item.RightToLeftLayout && (item.RightToLeft & RightToLeft.Yes) == RightToLeft.Yes;
            }
        }

        #endregion

        #region "构造函数"
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="control"></param>
        /// <param name="engine"></param>
        public ProgressBarSkin(Control control, SkinEngine engine) : base (control, engine)
        {
            //RightToLeftLayout
            if ( IsRightToLeftLayout )
            {
                // The native mirroring is removed so the window paints unmirrored; PaintControl
                // then flips the finished bitmap instead, so the mirroring is applied only once.
                uint exStyle = NativeMethods.GetWindowLong(Handle, Win32Definitions.GWL_EXSTYLE);
                if ((exStyle & Win32Definitions.WS_EX_LAYOUTRTL) == Win32Definitions.WS_EX_LAYOUTRTL)
                {
                    // Subtracting WS_EX_LAYOUTRTL clears its bit; the test above makes sure the
                    // bit is set, so this cannot borrow from other bits.
                    exStyle = exStyle - Win32Definitions.WS_EX_LAYOUTRTL;
                }

                // Runs whether or not the bit was set; when it was already clear, the unchanged
                // style is simply written back.
                NativeMethods.SetWindowLong(Handle, Win32Definitions.GWL_EXSTYLE, exStyle);
            }
        }

        #endregion

        /// <summary>
        /// The Tick handler must be attached before StartMarquee starts the timer. StartMarquee is
        /// called only here, so the Style in effect at initialisation decides whether the marquee
        /// animates.
        /// </summary>
        protected override void DoInit()
        {
            marqueeTimer.Tick += OnMarqueeTimerTick ;
            // Disposing the timer together with the control stops further ticks from painting a
            // disposed window.
            control.Disposed += delegate { marqueeTimer.Dispose(); };

            StartMarquee(this, new EventArgs());
            
            base.DoInit() ;
        }

        
        /// <summary>
        /// MarqueeAnimationSpeed is re-read on every tick, so a speed change takes effect at the
        /// next tick. At a speed of zero or less, the offset is held at 0 and the timer keeps
        /// polling every 100 ms without repainting.
        /// </summary>
        private void OnMarqueeTimerTick(object sender, EventArgs e)
        {
            ProgressBar item = (ProgressBar)control;
            if (item.MarqueeAnimationSpeed > 0)
            {
                marqueeTimer.Interval = item.MarqueeAnimationSpeed;
                marqueeOffset += 5;
                // The limit is the track width between the caps plus the 38-pixel block width,
                // which is the offset at which the block has fully passed rightStart. For example,
                // with width 200 and caps of 5 each the limit is 228: offsets run 0, 5, …, 225,
                // and the next value, 230, resets to 0.
                if (marqueeOffset >= ((item.Width - skinEngine.Res.Bitmaps.SKIN2_PROGRESSBAR1.Width) - skinEngine.Res.Bitmaps.SKIN2_PROGRESSBAR4.Width + 38))
                {
                    marqueeOffset = 0;
                }
                PaintControl();
            }
            else
            {
                marqueeOffset = 0;
                marqueeTimer.Interval = 100;
            }
        }

        
        // Methods
        private void StartMarquee(object sender, EventArgs e)
        {
            ProgressBar item = (ProgressBar)control;
            
            // Other styles never start the timer, so OnMarqueeTimerTick runs only for a marquee
            // bar.
            if ( item.Style == ProgressBarStyle.Marquee) 
            {
                if (item.MarqueeAnimationSpeed > 0)
                {
                    marqueeTimer.Interval = item.MarqueeAnimationSpeed;
                }
                else
                {
                    marqueeTimer.Interval = 100 ;
                }
                
                marqueeTimer.Start();
                PaintControl();
            }
        }

        /// <summary>
        /// 当前皮肤改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnCurrentSkinChanged(object sender, SkinChangedEventArgs e)
        {
            base.OnCurrentSkinChanged(sender, e);

            if ( ! IsSkinActive )
            {
                if ( IsRightToLeftLayout )
                {
                    uint exStyle = NativeMethods.GetWindowLong(Handle, Win32Definitions.GWL_EXSTYLE);
                    exStyle |= Win32Definitions.WS_EX_LAYOUTRTL;
                    NativeMethods.SetWindowLong(Handle, Win32Definitions.GWL_EXSTYLE, exStyle);

                }
            }
            else
            {
                //RightToLeftLayout
                if (IsRightToLeftLayout)
                {
                    uint exStyle = NativeMethods.GetWindowLong(Handle, Win32Definitions.GWL_EXSTYLE);
                    if ((exStyle & Win32Definitions.WS_EX_LAYOUTRTL) == Win32Definitions.WS_EX_LAYOUTRTL)
                    {
                        exStyle = exStyle - Win32Definitions.WS_EX_LAYOUTRTL;
                    }
                    NativeMethods.SetWindowLong(Handle, Win32Definitions.GWL_EXSTYLE, exStyle);
                }
                
            }
        }

        /// <summary>
        /// 绘制控件
        /// </summary>
        protected override void PaintControl()
        {
            // new Bitmap throws on a zero width or height, so minimised or collapsed controls are
            // skipped.
            if (control.ClientRectangle.Width > 0 && control.ClientRectangle.Height > 0)
            {
                // When the skin is inactive nothing is drawn here.
                if (IsSkinActive)
                {
                    //使用临时变量防止闪烁
                    using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
                    {
                        using (Graphics bufferGraphics = Graphics.FromImage(bitmap))
                        {
                            DrawProgressBar(bufferGraphics);
                        }

                        using (Graphics graphics = Graphics.FromHwnd(Handle))
                        {
                            // The only difference between the branches is the horizontal flip,
                            // which makes the mirrored layout appear, for example with the fill
                            // growing from the right edge.
                            if (IsRightToLeftLayout)
                            {
                                bitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
                                graphics.DrawImageUnscaled(bitmap, 0, 0);
                            }
                            else
                            {
                                graphics.DrawImageUnscaled(bitmap, 0, 0);
                            }
                        }
                    }
                }
            }
        }

        
        // Methods
        private void DrawProgressBar(Graphics graphics)
        {
            // Every piece is drawn in three bands: a 2-pixel top edge, a 2-pixel bottom edge, and
            // a middle band stretched to height - 4. This lets a skin bitmap of any height fit the
            // control without stretching its edges.
            ProgressBar item = (ProgressBar)control;
            
            Rectangle rectangle = item.ClientRectangle;
            
            int width = item.Width;
            int height = item.Height;
            int edge = 2;
            
            // leftEnd and rightStart bound the track between the two caps; both the fill and the
            // marquee block are confined to that span.
            Bitmap image = skinEngine.Res.Bitmaps.SKIN2_PROGRESSBAR1;
            int leftEnd = image.Width;

            Rectangle source = new Rectangle(0, 0, image.Width, edge);
            Rectangle dest = source;
            
            graphics.DrawImage(image, dest, source, GraphicsUnit.Pixel);
            
            source = new Rectangle(0, image.Height - edge, image.Width, edge);
            dest = new Rectangle(0, height - edge, image.Width, edge);
            
            graphics.DrawImage(image, dest, source, GraphicsUnit.Pixel);
            
            source = Rectangle.FromLTRB(0, edge, image.Width, image.Height - edge);
            dest = new Rectangle(0, edge, image.Width, height - 2 * edge);
            
            graphics.DrawImage(image, dest, source, GraphicsUnit.Pixel);
            
            image = skinEngine.Res.Bitmaps.SKIN2_PROGRESSBAR4;
            int rightStart = width - image.Width  ;
            
            source = new Rectangle(0, 0, image.Width, edge);
            dest = new Rectangle( width - image.Width, 0, image.Width, edge);

            graphics.DrawImage(image, dest, source, GraphicsUnit.Pixel);
           
            source = new Rectangle(0, image.Height - edge, image.Width, edge);
            dest = new Rectangle(width - image.Width, height - edge, image.Width, edge);
            
            graphics.DrawImage(image, dest, source, GraphicsUnit.Pixel);
            
            source = Rectangle.FromLTRB(0, edge, image.Width, image.Height - edge);
            dest = new Rectangle(width - image.Width, edge, image.Width, height - 2 * edge);
            
            graphics.DrawImage(image, dest, source, GraphicsUnit.Pixel);
            
            // Example for the proportional fill: with Minimum 0, Maximum 100, Value 40, leftEnd 5
            // and rightStart 195, the fill width is 40 * 190 / 100 = 76. The filled part then
            // spans 5 to 81 and the empty part spans 81 to 195. The long cast keeps the product
            // from overflowing int for large ranges.
            if (item.Style != ProgressBarStyle.Marquee)
            {
                // When Maximum equals Minimum, both segments are skipped to avoid dividing by
                // zero, and only the caps are drawn.
                if (item.Maximum != item.Minimum)
                {
                    rectangle = new Rectangle(leftEnd, 0, (int)(((long)(item.Value - item.Minimum) * (rightStart - leftEnd)) / (item.Maximum - item.Minimum)), height);
                    
                    image = skinEngine.Res.Bitmaps.SKIN2_PROGRESSBAR2;
                    source = new Rectangle(0, 0, image.Width, edge);
                    // The top band's bottom is simply edge because the rectangle always starts at
                    // y = 0.
                    dest = Rectangle.FromLTRB(rectangle.Left, rectangle.Top, rectangle.Right, edge);
                    
                    graphics.DrawImage(image, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipXAttributes);
                    
                    source = new Rectangle(0, image.Height - edge, image.Width, edge);
                    dest = Rectangle.FromLTRB(rectangle.Left, rectangle.Bottom - edge, rectangle.Right, rectangle.Bottom);

                    graphics.DrawImage(image, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipXAttributes);
                    
                    source = Rectangle.FromLTRB(0, edge, image.Width, image.Height - edge);
                    dest = Rectangle.FromLTRB(rectangle.Left, rectangle.Top + edge, rectangle.Right, rectangle.Bottom - edge);
                    
                    graphics.DrawImage(image, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipXAttributes);
                    
                    // The empty part starts where the fill ends, so together the two segments
                    // cover exactly leftEnd to rightStart.
                    rectangle = Rectangle.FromLTRB(rectangle.Right, rectangle.Top, rightStart, rectangle.Bottom);
                    
                    image = skinEngine.Res.Bitmaps.SKIN2_PROGRESSBAR3;
                    
                    source = new Rectangle(0, 0, image.Width, edge);
                    dest = Rectangle.FromLTRB(rectangle.Left, rectangle.Top, rectangle.Right, edge);
                    
                    graphics.DrawImage(image, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipXAttributes);
                    
                    source = new Rectangle(0, image.Height - edge, image.Width, edge);
                    dest = Rectangle.FromLTRB(rectangle.Left, rectangle.Bottom - edge, rectangle.Right, rectangle.Bottom);
                    
                    graphics.DrawImage(image, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipXAttributes);
                    
                    source = Rectangle.FromLTRB(0, edge, image.Width, image.Height - edge);
                    dest = Rectangle.FromLTRB(rectangle.Left, rectangle.Top + edge, rectangle.Right, rectangle.Bottom - edge);
                    
                    graphics.DrawImage(image, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipXAttributes);
                }
            }
            else
            {
                // The whole track is first painted as the empty background, and the block is drawn
                // over it.
                rectangle = Rectangle.FromLTRB(leftEnd, 0, rightStart, height);

                image = skinEngine.Res.Bitmaps.SKIN2_PROGRESSBAR3;
                source = new Rectangle(0, 0, image.Width, edge);
                dest = Rectangle.FromLTRB(rectangle.Left, rectangle.Top, rectangle.Right, edge);
                
                graphics.DrawImage(image, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipXAttributes);
                
                source = new Rectangle(0, image.Height - edge, image.Width, edge);
                dest = Rectangle.FromLTRB(rectangle.Left, rectangle.Bottom - edge, rectangle.Right, rectangle.Bottom);

                graphics.DrawImage(image, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipXAttributes);
                
                source = Rectangle.FromLTRB(0, edge, image.Width, image.Height - edge);
                dest = Rectangle.FromLTRB(rectangle.Left, rectangle.Top + edge, rectangle.Right, rectangle.Bottom - edge);
                
                graphics.DrawImage(image, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipXAttributes);
                
                image = skinEngine.Res.Bitmaps.SKIN2_PROGRESSBAR2;
                
                int blockLeft = marqueeOffset + leftEnd - 38;
                // Still entering: only the part past the left cap is drawn, e.g. a blockLeft of 10
                // pixels before leftEnd leaves 28 pixels from leftEnd.
                if (blockLeft < leftEnd)
                {
                    rectangle = new Rectangle(leftEnd, 0, 38 + blockLeft - leftEnd, height);
                    
                    image = skinEngine.Res.Bitmaps.SKIN2_PROGRESSBAR2;
                    source = new Rectangle(0, 0, image.Width, edge);
                    dest = Rectangle.FromLTRB(rectangle.Left, rectangle.Top, rectangle.Right, edge);
                    
                    graphics.DrawImage(image, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipXAttributes);
                    
                    source = new Rectangle(0, image.Height - edge, image.Width, edge);
                    dest = Rectangle.FromLTRB(rectangle.Left, rectangle.Bottom - edge, rectangle.Right, rectangle.Bottom);

                    graphics.DrawImage(image, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipXAttributes);
                    
                    source = Rectangle.FromLTRB(0, edge, image.Width, image.Height - edge);
                    dest = Rectangle.FromLTRB(rectangle.Left, rectangle.Top + edge, rectangle.Right, rectangle.Bottom - edge);
                    
                    graphics.DrawImage(image, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipXAttributes);
                }
                else
                {
                    // Near the right cap, the block is clipped at rightStart. For example, a
                    // blockLeft of 180 with rightStart 195 draws only 15 pixels.
                    if ((rightStart - blockLeft) < 38)
                    {
                        rectangle = Rectangle.FromLTRB(blockLeft, 0, rightStart, height);
                        
                        image = skinEngine.Res.Bitmaps.SKIN2_PROGRESSBAR2;
                        source = new Rectangle(0, 0, image.Width, edge);
                        dest = Rectangle.FromLTRB(rectangle.Left, rectangle.Top, rectangle.Right, edge);
                        
                        graphics.DrawImage(image, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipXAttributes);
                        
                        source = new Rectangle(0, image.Height - edge, image.Width, edge);
                        dest = Rectangle.FromLTRB(rectangle.Left, rectangle.Bottom - edge, rectangle.Right, rectangle.Bottom);

                        graphics.DrawImage(image, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipXAttributes);
                        
                        source = Rectangle.FromLTRB(0, edge, image.Width, image.Height - edge);
                        dest = Rectangle.FromLTRB(rectangle.Left, rectangle.Top + edge, rectangle.Right, rectangle.Bottom - edge);
                                                
                        graphics.DrawImage(image, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipXAttributes);
                    }
                    else
                    {
                        // Fully inside the track, the block is drawn at its full 38-pixel width.
                        rectangle = new Rectangle(blockLeft, 0, 38, height);

                        image = skinEngine.Res.Bitmaps.SKIN2_PROGRESSBAR2;
                        source = new Rectangle(0, 0, image.Width, edge);
                        dest = Rectangle.FromLTRB(rectangle.Left, rectangle.Top, rectangle.Right, edge);
                        
                        graphics.DrawImage(image, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipXAttributes);
                        
                        source = new Rectangle(0, image.Height - edge, image.Width, edge);
                        dest = Rectangle.FromLTRB(rectangle.Left, rectangle.Bottom - edge, rectangle.Right, rectangle.Bottom);

                        graphics.DrawImage(image, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipXAttributes);
                        
                        source = Rectangle.FromLTRB(0, edge, image.Width, image.Height - edge);
                        dest = Rectangle.FromLTRB(rectangle.Left, rectangle.Top + edge, rectangle.Right, rectangle.Bottom - edge);
                                                
                        graphics.DrawImage(image, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipXAttributes);

                    }
                }
            }
        }
        
        #region "覆盖"
        
        /// <summary>
        /// WM_PAINT is handled here in full. BeginPaint and EndPaint validate the update region so
        /// Windows stops resending the message, PaintControl draws through its own Graphics, and
        /// returning false keeps the native painting from running. PBM_STEPIT repaints and then
        /// falls through to the base handler.
        /// </summary>
        protected override bool BeforeWndProc(ref Message m)
        {
            switch ((uint) m.Msg)
            {
                case Win32Definitions.WM_PAINT:
                    Win32Definitions.PAINTSTRUCT ps = new Win32Definitions.PAINTSTRUCT();

                    NativeMethods.BeginPaint(control.Handle, out ps);
                    PaintControl();
                    NativeMethods.EndPaint(control.Handle, ref ps);
                    m.Result = IntPtr.Zero;
                    
                    return false;

                case 0x0402 ://PBM_STEPIT                
                    PaintControl();
                    break;
            }
            
            return base.BeforeWndProc(ref m);
        }            		
		#endregion

    }
}
