/*
 * Draws a skinned TrackBar by composing it on off-screen bitmaps and copying the result to the
 * window. The layout is always computed as if the bar were horizontal: for vertical orientation,
 * width and height are swapped, and the finished bitmap is rotated 270 degrees. Repaints are
 * triggered by WM_ERASEBKGND, WM_KILLFOCUS and ValueChanged, while WM_PAINT is only validated.
 * With RightToLeft set, the thumb position is mirrored within the value range. With
 * RightToLeftLayout also set, PaintControl flips the output horizontally as well.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace Sunisoft.IrisSkin
{
    /// <summary>
    /// TrackBar控件皮肤
    /// </summary>
    internal class TrackBarSkin : ControlSkinBase
    {
        
        
        #region "属性"
        
        /// <summary>
        /// True only when RightToLeftLayout is set and RightToLeft includes Yes; PaintControl uses
        /// it to decide on the horizontal flip.
        /// </summary>
        private bool IsRightToLeftLayout 
        {
            get
            {
                TrackBar tb = (TrackBar)control ;
                return tb.RightToLeftLayout && ( tb.RightToLeft & RightToLeft.Yes ) == RightToLeft.Yes ;
            }
        }


        #endregion

        #region "构造函数"

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="control"></param>
        /// <param name="engine"></param>
        public TrackBarSkin(Control control, SkinEngine engine) : base(control, engine)
        {
        }

        #endregion

        #region "覆盖方法"

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void DoInit()
        {
            // Subscribing to ValueChanged makes every value change repaint straight away, without
            // waiting for a window message.
            base.DoInit();

            //值改变时重绘
            TrackBar trackBar = (TrackBar)control;

            trackBar.ValueChanged += OnValueChanged;
        }


        /// <summary>
        /// 覆盖 ControlSkinBase.BeforeWndProc(ref Message)
        /// </summary>
        /// <param name="m">WindowsMessage</param>
        /// <returns>若返回false,则系统不再响应系统消息</returns>
        protected override bool BeforeWndProc(ref Message m)
        {
            // Messages for any other window skip both this switch and the base handler; returning
            // true leaves them to normal processing.
            if (m.HWnd != control.Handle)
                return true;

            switch ((uint)m.Msg)
            {
            // Losing focus triggers a repaint so the dotted focus rectangle drawn by DrawTrackBar
            // disappears; the native handler is not run.
            case Win32Definitions.WM_KILLFOCUS:
                PaintControl();
                return false;

				// WM_PAINT only validates the update region and draws nothing, because the actual
				// drawing happens on WM_ERASEBKGND.
				case Win32Definitions.WM_PAINT:
					Win32Definitions.PAINTSTRUCT ps = new Win32Definitions.PAINTSTRUCT();

					NativeMethods.BeginPaint(control.Handle, out ps);
					NativeMethods.EndPaint(control.Handle, ref ps);
					m.Result = IntPtr.Zero;

					return false;

            // Returning 1 tells Windows the background has been erased; the skinned image is
            // painted in the same step.
            case Win32Definitions.WM_ERASEBKGND:
                m.Result = new System.IntPtr(1);
                PaintControl();
                return false;
                
            default:
                return base.BeforeWndProc(ref m);
            }
        }

 
 
        /// <summary>
        /// 绘制控件
        /// </summary>
        protected override void PaintControl()
        {
            if ( control.ClientRectangle.Width>0 && control.ClientRectangle.Height >0 )
            {
                if ( IsSkinActive ) //启用皮肤
                {
                    //使用临时变量防止闪烁
                    using ( Bitmap bitmap = new Bitmap(control.Width, control.Height) )
                    {
                        //创建图像
                        using ( Graphics bufferGraphics = Graphics.FromImage(bitmap) )
                        {
                            DrawTrackBar(bufferGraphics);
                        }

                        //输出图像
                        using ( Graphics graphics = Graphics.FromHwnd(Handle) )
                        {
                            // Only the final output is flipped; the value mirroring for
                            // RightToLeft has already been applied inside DrawTrackBar.
                            if ( IsRightToLeftLayout ) //RightToLeft
                            {
                                bitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
                            }

                            graphics.DrawImageUnscaled(bitmap, 0, 0);
                        }
                    }
                }
            }

            return;
        }
        

 
 
        #endregion


        #region "自定义方法"

        /// <summary>
        /// Draws into a horizontal-layout bitmap, where width is the length along the bar and
        /// height is across it, and copies that bitmap onto target. For a vertical bar, the bitmap
        /// is rotated first.
        /// </summary>
        private void DrawTrackBar(Graphics target)
        {
            if ( ! IsSkinActive )
                return ;
            
            const int tickSpace = 10;
            const int margin = 6;
            const int sliderHalfWidth = 7; //滑块宽度 / 2  
            const int sliderLength = 15; //滑块长度
            TrackBar trackBar = (TrackBar)control ;
            int trackValue = trackBar.Value ;
      
            // With RightToLeft the value is mirrored within the range, e.g. Minimum 0, Maximum 10
            // and Value 3 gives 7.
            if ((trackBar.RightToLeft & RightToLeft.Yes) == RightToLeft.Yes)
            {
                // Mirroring the value keeps it within Minimum..Maximum, so the thumb-position
                // formula below needs no special case.
                trackValue = trackBar.Maximum + trackBar.Minimum - trackBar.Value ;
            }
            
            int width;
            int height ;
            int top;
            
            // For a vertical bar the dimensions are swapped, so all coordinates below run along
            // the bar. The Rotate270 step then turns the bitmap back to the control's real shape.
            if (trackBar.Orientation == Orientation.Horizontal )
            {
                width = trackBar.Width ;
                height = trackBar.Height ;
            } else {
                width = trackBar.Height  ;
                height = trackBar.Width  ;
            }

            //临时图像，防止绘图闪烁
            using ( Bitmap bitmap = new Bitmap(width, height) ) 
            {
                Rectangle rectangle = new Rectangle(0, 0, width, height);
                
                using ( Graphics graphics = Graphics.FromImage(bitmap) )
                {
                    // The parent's BackColor is used when available so the control blends into its
                    // container; otherwise the skin's form colour is used.
                    if (control.Parent != null && control.Parent.BackColor != Color.Empty)
                    {
                        using ( Brush brush = new SolidBrush(control.Parent.BackColor))
                        {
                            graphics.FillRectangle(brush, new Rectangle(0, 0, width, height));
                        }
                    }
                    else
                    {
                        //绘制背景
                        graphics.FillRectangle(skinEngine.Res.Brushes.SKIN2_FORMCOLOR, new Rectangle(0, 0, width, height));
                    }

                    Bitmap image = skinEngine.Res.Bitmaps.SKIN2_TRACKBAR ;
                    
                    // Vertical position of the groove: when ticks sit on the top side (TopLeft or
                    // Both), the groove moves down by tickSpace. sliderLength / 2 is 7 under
                    // integer division, so TopLeft gives 17 and None gives 7.
                    switch (trackBar.TickStyle)
                    {
                    case TickStyle.None :
                        top = sliderLength / 2;
                        break;
                    case TickStyle.TopLeft :
                        top = tickSpace + sliderLength / 2;
                        break;
                    case TickStyle.BottomRight :
                        top = sliderLength / 2;
                        break;
                    default :
                        //TickStyle.Both
                        top = tickSpace + sliderLength / 2;
                        break;
                    }

                    //绘制TrakBar背景
                    rectangle = new Rectangle(margin, top, width - 2 * margin, image.Height);
                    // The groove is a three-slice draw: the left third and right third of the
                    // image are copied at their natural size, and the middle third is stretched to
                    // fill the gap between them.
                    Rectangle rectangle2 = new Rectangle(rectangle.Left, rectangle.Top, image.Width / 3, image.Height);
                    Rectangle srcRect = new Rectangle(0, 0, image.Width / 3, image.Height);
                    
                    graphics.DrawImage(image, rectangle2, srcRect, GraphicsUnit.Pixel);

                    rectangle2 = Rectangle.FromLTRB(rectangle.Right - (image.Width / 3), rectangle.Top, rectangle.Right, rectangle.Bottom);
                    srcRect = new Rectangle(image.Width - (image.Width / 3), 0, image.Width / 3, image.Height);
                    
                    graphics.DrawImage(image, rectangle2, srcRect, GraphicsUnit.Pixel);
                    
                    rectangle2 = Rectangle.FromLTRB(rectangle.Left + (image.Width / 3), rectangle.Top, rectangle.Right - (image.Width / 3), rectangle.Bottom);
                    srcRect = Rectangle.FromLTRB(image.Width / 3, 0, image.Width - (image.Width / 3), image.Height);

                    graphics.DrawImage(image, rectangle2, srcRect, GraphicsUnit.Pixel);

                    // The thumb image and its top depend on the tick side, so that the thumb sits
                    // level with the groove placed above.
                    switch (trackBar.TickStyle)
                    {
                    case TickStyle.None :

                        image = skinEngine.Res.Bitmaps.SKIN2_TRACKBARSLIDER ;
                        top = 0 ;
                        break ;
                    case TickStyle.TopLeft :

                        image = skinEngine.Res.Bitmaps.SKIN2_TRACKBARSLIDER_180;
                        top = tickSpace;
                        break ;
                    case TickStyle.BottomRight :

                        image = skinEngine.Res.Bitmaps.SKIN2_TRACKBARSLIDER;
                        top = 0;
                        break ;
                    default ://TickStyle.Both
                        image = skinEngine.Res.Bitmaps.SKIN2_TRACKBARSLIDER;
                        top = tickSpace;
                        break ;
                    }

                    // Skipped when Maximum equals Minimum, which avoids dividing by zero in both
                    // the thumb position and the tick step. Thumb example: with width 200, the
                    // travel is 200 - 12 - 14 = 174. For Minimum 0, Maximum 10 and value 5 that
                    // gives 87, and with a 15-pixel image the left edge is 87 - 7 + 13 = 93.
                    if (trackBar.Maximum != trackBar.Minimum)
                    {
                        //绘制uTrakBar滑块
						
						rectangle = new Rectangle( (int)( (float)( width - 2 * margin - 2 * sliderHalfWidth ) * ( trackValue - trackBar.Minimum ) / ( trackBar.Maximum - trackBar.Minimum ) ) - image.Width / 2 + margin + sliderHalfWidth  , top, image.Width, image.Height);
                        
                        rectangle2 = new Rectangle(0, 0, image.Width, image.Height);
                        
                        graphics.DrawImage(image, rectangle, rectangle2, GraphicsUnit.Pixel);
                        
                        using (Pen pen = new Pen(Color.Black, 1f)) 
                        {
                            //绘制刻度
                            float start = margin + sliderHalfWidth ;
                            float end = width - margin - sliderHalfWidth;
                            // step is the pixel distance per TickFrequency. For example, a travel
                            // of 174 with TickFrequency 1 and a range of 10 gives 17.4. A zero or
                            // negative step, from TickFrequency of 0 or less or from Maximum below
                            // Minimum, draws no ticks and so prevents an endless loop.
                            float step = (end - start) * trackBar.TickFrequency / (trackBar.Maximum - trackBar.Minimum);
                            
                            if (step > 0f)
                            {
                                switch (trackBar.TickStyle)
                                {
                                case TickStyle.None :
                                    break;
                                case TickStyle.TopLeft :

                                    // Each tick is 3 pixels long. The upper row runs from 6 to 9,
                                    // above the groove, and the lower row starts at sliderLength +
                                    // 7 (plus tickSpace for Both), below the thumb.
                                    top = tickSpace - 4;
                                    
                                    if (trackBar.Orientation == Orientation.Vertical)
                                    {
                                        // For a vertical bar, ticks are stepped back from end.
                                        // After the 270-degree rotation that end becomes the top,
                                        // so the even spacing is anchored there and any shorter
                                        // last gap falls at the other end.
                                        DrawTicksBackward(graphics, pen, top, top + 3, start, end, step);
                                    }
                                    else
                                    {
                                        DrawTicksForward(graphics, pen, top, top + 3, start, end, step);
                                    }
                
                                    break;
                                case TickStyle.BottomRight :

                                    top = sliderLength + 7;
                                    
                                    if (trackBar.Orientation == Orientation.Vertical)
                                    {
                                        DrawTicksBackward(graphics, pen, top, top + 3, start, end, step);
                                    }
                                    else
                                    {
                                        DrawTicksForward(graphics, pen, top, top + 3, start, end, step);
                                    }
                
                                    break;
                                default ://TickStyle.Both
                    
                                    top = tickSpace - 4;
                                    
                                    if (trackBar.Orientation == Orientation.Vertical)
                                    {
                                        DrawTicksBackward(graphics, pen, top, top + 3, start, end, step);
                                    }
                                    else
                                    {
                                        DrawTicksForward(graphics, pen, top, top + 3, start, end, step);
                                    }
                
                                    top = tickSpace + sliderLength  + 7;
                                    
                                    if (trackBar.Orientation == Orientation.Vertical)
                                    {
                                        DrawTicksBackward(graphics, pen, top, top + 3, start, end, step);
                                    }
                                    else
                                    {
                                        DrawTicksForward(graphics, pen, top, top + 3, start, end, step);
                                    }
                                
                                    break;
                                }
                            }
                        }
                    }

                    //绘制边框
                    if (trackBar.Focused)
                    {
                        // The dotted focus frame is inset 5 pixels from the left, right and bottom
                        // edges of the unrotated bitmap, so for a vertical bar it is rotated along
                        // with everything else.
                        rectangle = Rectangle.FromLTRB(5, 0, width - 5, height - 5);
                        graphics.DrawRectangle(SkinHelper.DottedPen, rectangle);
                    }

                    if (trackBar.Orientation == Orientation.Vertical)
                    {
                        bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    }

                }

                target.DrawImage(bitmap, 0, 0);
            }
            
        }


        /// <summary>
        /// Draws a tick at start, then one every step, and always ends with a tick exactly at end.
        /// For example, with start 13, end 187 and step 52.2, ticks fall at 13, 65.2, 117.4 and
        /// 169.6, and then at 187 once 221.8 passes end.
        /// </summary>
        private void DrawTicksForward(Graphics graphics, Pen pen, float top, float bottom, float start, float end, float step)
        {
            while (start < end )
            {
                graphics.DrawLine(pen, start, top, start, bottom) ;
                start += step ;
                if (start >= end)
                {
                    graphics.DrawLine(pen, end, top, end, bottom);
                }
            }
        }

        /// <summary>
        /// Mirror of DrawTicksForward: it steps down from end and always finishes with a tick
        /// exactly at start.
        /// </summary>
        private void DrawTicksBackward(Graphics graphics, Pen pen, float top, float bottom, float start, float end, float step)
        {
            while (end > start)
            {
                graphics.DrawLine(pen, end, top, end, bottom);
                end -= step;
                if (end <= start)
                {
                    graphics.DrawLine(pen, start, top, start, bottom);
                }
            }
        }

        #endregion

        #region "事件处理"
        
        /// <summary>
        /// Repaints directly, since value changes made through the property do not pass through the
        /// message handling above.
        /// </summary>
        private void OnValueChanged(object sender, EventArgs e)
        {
            PaintControl();            
        }
        
        #endregion
        
    }
}
