/*
 * Gives native Win32 button and check box windows a skinned look, and hands controls to optional
 * add-in assemblies for further skinning. ThirdPartySkinner loads up to four add-in assemblies
 * once, when the type is first used. For each one that loaded, it creates a helper object that
 * receives the control and the engine. SkinButton and SkinCheckBox wrap a window handle through
 * SkinnedControlBase and override its message hooks to react to window messages. The button builds
 * its face off-screen from a bitmap chosen by its mouse mode and push state, and a timer polls the
 * cursor to keep that mode in step with the pointer; the check box paints only its glyph, chosen
 * from the BM_GETCHECK result.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace Sunisoft.IrisSkin
{
    #region internal class ThirdPartySkinner
    /// <summary>
    /// Tries each loaded add-in assembly in turn, so one control may be handed to several of them,
    /// and an assembly that failed to load is simply skipped.
    /// </summary>
    internal class ThirdPartySkinner
    {
        /// <summary>
        /// Each of these fields stays null when its assembly could not be loaded, and
        /// AttachSkinToControl tests for null before using it.
        /// </summary>
        private static Assembly netAdvantage53Assembly;

        private static Assembly netAdvantage63Assembly;

        private static Assembly netAdvantage2008Assembly;

        private static Assembly componentOneAssembly;

        /// <summary>
        /// Runs once before the type is first used. Each load sits in its own try block, so one
        /// missing assembly does not stop the others from loading, and any load failure is
        /// swallowed.
        /// </summary>
        static ThirdPartySkinner()
        {
            try
            {
                netAdvantage53Assembly = Assembly.Load("IrisSkin2_NetAdvantage53Win");
            }
            catch { }

            try
            {
                netAdvantage63Assembly = Assembly.Load("IrisSkin_NetAdvantage63Win");
            }
            catch { }

            try
            {
                netAdvantage2008Assembly = Assembly.Load("IrisSkin_NetAdvantage2008Win");
            }
            catch { }

            try
            {
                componentOneAssembly = Assembly.Load("IrisSkin_C1Win");
            }
            catch { }
        }

        /// <summary>
        /// Creates the type named Implement3rdControl in each loaded assembly, passing the control
        /// and the engine to its constructor, and discards the object, so any effect comes from
        /// that constructor. The true argument makes the type lookup ignore case, and a type that
        /// is not found gives null, which is ignored. A constructor that throws is written to the
        /// console, and the next assembly is still tried.
        /// </summary>
        public static void AttachSkinToControl(Control control, SkinEngine engine)
        {
            try
            {
                if (netAdvantage53Assembly != null)
                {
                    netAdvantage53Assembly.CreateInstance("IrisSkinNetAdvantage53Win.Implement3rdControl", true, BindingFlags.CreateInstance, null, new object[] { control, engine }, CultureInfo.CurrentCulture, null);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            try
            {
                if (netAdvantage63Assembly != null)
                {
                    netAdvantage63Assembly.CreateInstance("IrisSkinNetAdvantage63Win.Implement3rdControl", true, BindingFlags.CreateInstance, null, new object[] { control, engine }, CultureInfo.CurrentCulture, null);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            try
            {
                if (netAdvantage2008Assembly != null)
                {
                    netAdvantage2008Assembly.CreateInstance("IrisSkinNetAdvantage2008Win.Implement3rdControl", true, BindingFlags.CreateInstance, null, new object[] { control, engine }, CultureInfo.CurrentCulture, null);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            try
            {
                if (componentOneAssembly != null)
                {
                    componentOneAssembly.CreateInstance("IrisSkinC1Win.Implement3rdControl", true, BindingFlags.CreateInstance, null, new object[] { control, engine }, CultureInfo.CurrentCulture, null);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }
    #endregion

    #region internal class SkinButton
    /// <summary>
    /// Owner-drawn push button. The mode in renderMode tracks normal, hover and pressed, and
    /// buttonState holds the last BM_SETSTATE value, 1 while the button is pushed.
    /// </summary>
    internal class SkinButton : SkinnedControlBase
    {
        /// <summary>
        /// Polls the cursor every 138 ms for as long as the object lives, and its first tick also
        /// does the first paint.
        /// </summary>
        private System.Windows.Forms.Timer paintTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Set after the first timer tick has painted, so that forced paint happens only once.
        /// </summary>
        private bool initialPaintDone;

        /// <summary>
        /// Read by the key-up and button-up handlers and by both text and face drawing; any value
        /// other than 1 counts as not pushed.
        /// </summary>
        private int buttonState;

        public SkinButton(IntPtr handle, SkinEngine engine)
            : base(handle, engine)
        {
            paintTimer.Interval = 138;
            paintTimer.Tick += new EventHandler(OnPaintTimerTick);
            paintTimer.Start();
        }

        /// <summary>
        /// Compares the cursor with the window rectangle, both in screen coordinates, picks the
        /// mode, and repaints only when the mode changes; if GetCursorPos fails, only the first
        /// paint happens. Example: left 100, top 50, right 175, bottom 73 gives a 75 by 23
        /// rectangle, so a cursor at (120, 60) selects Second unless the mode is already Third.
        /// </summary>
        private void OnPaintTimerTick(object sender, EventArgs e)
        {
            if (!initialPaintDone)
            {
                PaintControl();
                initialPaintDone = true;
            }
            Point cursorPosition = new Point(0, 0);
            NativeRect.RECT windowRect = default(NativeRect.RECT);
            if (NativeMethods.GetCursorPos(ref cursorPosition)) 
            {
                NativeMethods.GetWindowRect(Handle, ref windowRect);
                RenderMode newState; 
                // A press under the pointer keeps its pressed look; leaving drops it.
                if (SkinHelper.ContainsPoint(cursorPosition, new Rectangle(windowRect.left, windowRect.top, windowRect.right - windowRect.left, windowRect.bottom - windowRect.top)))
                {
                    newState = renderMode == RenderMode.Third ? RenderMode.Third : RenderMode.Second;
                }
                else
                {
                    newState = RenderMode.First;
                }
                if (renderMode != newState)
                {
                    renderMode = newState;
                    PaintControl();
                }
            }
        }

        #region BeforeWndProc
        /// <summary>
        /// WM_PAINT and BM_SETSTATE return false straight away without reaching base.BeforeWndProc,
        /// while the key-up and button-up cases fall through to it after their side effect.
        /// </summary>
        protected override bool BeforeWndProc(ref Message m)
        {
            switch ((uint)m.Msg)
            {
                // BeginPaint and EndPaint bracket the drawing so the update region is validated;
                // without them WM_PAINT would keep arriving. The drawing itself goes through its
                // own Graphics from the handle, not the paint DC.
                case Win32Definitions.WM_PAINT:
                    Win32Definitions.PAINTSTRUCT paintStruct = new Win32Definitions.PAINTSTRUCT();
                    NativeMethods.BeginPaint(Handle, out paintStruct);
                    PaintControl();
                    NativeMethods.EndPaint(Handle, ref paintStruct);
                    return false;
                case Win32Definitions.BM_SETSTATE:
                    // The wParam is nonzero to push and zero to release. It is stored as given and
                    // causes no repaint here.
                    buttonState = m.WParam.ToInt32();
                    return false;
                case Win32Definitions.WM_KEYUP:
                    {
                        // State 1 is pushed. Here a Space key-up posts WM_COMMAND to the parent.
                        // The wParam is the control ID with a zero high word (BN_CLICKED), and the
                        // lParam is this button's handle.
                        if (buttonState == 1)
                        {
                            if (m.WParam.ToInt32() == Win32Definitions.VK_SPACE)
                            {
                                NativeMethods.PostMessage(NativeMethods.GetParent(Handle), Win32Definitions.WM_COMMAND, new IntPtr(NativeMethods.GetDlgCtrlID(Handle)), Handle);
                            }
                        }
                    }
                    break;
                case Win32Definitions.WM_LBUTTONUP:
                    {
                        // A mouse release on a pushed button reports the click in the same way.
                        // The pressed visual is cleared afterwards in AfterWndProc.
                        if (buttonState == 1)
                        {
                            NativeMethods.PostMessage(NativeMethods.GetParent(Handle), Win32Definitions.WM_COMMAND, new IntPtr(NativeMethods.GetDlgCtrlID(Handle)), Handle);
                        }
                    }
                    break;
            }
            return base.BeforeWndProc(ref m);
        }
        #endregion

        #region AfterWndProc
        /// <summary>
        /// Applies mode changes after the message has been handled, repainting after each. A mouse
        /// move never lowers Third, so moving over a pressed button keeps the pressed look, while
        /// button up and mouse leave both reset the mode to First.
        /// </summary>
        protected override void AfterWndProc(ref Message m)
        {
            switch ((uint)m.Msg)
            {
                // Repaints so the bitmap index and text colour follow the new enabled state.
                case Win32Definitions.WM_ENABLE:
                    PaintControl();
                    return;
                case Win32Definitions.WM_MOUSEMOVE:
                    {
                        if (renderMode != RenderMode.Third)
                        {
                            renderMode = RenderMode.Second;
                        }
                        PaintControl();
                    }
                    return;
                case Win32Definitions.WM_LBUTTONDOWN:
                    renderMode = RenderMode.Third;
                    PaintControl();
                    return;
                case Win32Definitions.WM_LBUTTONUP:
                    renderMode = RenderMode.First;
                    PaintControl();
                    return;
                case Win32Definitions.WM_MOUSELEAVE:
                    renderMode = RenderMode.First;
                    PaintControl();
                    return;
                default:
                    return;
            }
        }
        #endregion

        /// <summary>
        /// Skips drawing when the base reports it cannot paint, and when either size is zero or
        /// less, since new Bitmap(Width, Height) in DrawButton throws for a zero size.
        /// </summary>
        protected override void PaintControl()
        {
            if (!CanPaint)
            {
                return;
            }
            if (Width > 0 && Height > 0)
            {
                using (Graphics graphics = Graphics.FromHwnd(Handle))
                {
                    DrawButton(graphics);
                }
            }
        }

        #region DrawButton
        /// <summary>
        /// Builds the whole face in an off-screen bitmap the size of the control and copies it to
        /// the window in one draw. The layers go in order: form colour fill, then the nine-grid
        /// skin bitmap, then the text, then the focus rectangle on top.
        /// </summary>
        private void DrawButton(Graphics targetGraphics)
        {
            // The bitmap index comes from the mode value. The pushed state forces index 3, and
            // the disabled check comes last so index 1 always wins when disabled.
            int index = (int)renderMode;
            if (buttonState == 1)
            {
                index = 3;
            }
            if (!Enabled)
            {
                index = 1;
            }
            Bitmap bitmap = skinEngine.Res.SplitBitmaps.SKIN2_BUTTON[index];

            using (Bitmap image = new Bitmap(Width, Height))
            {
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    graphics.FillRectangle(skinEngine.Res.Brushes.SKIN2_FORMCOLOR, ClientRectangle);
                    SkinHelper.DrawNineGrid(bitmap, graphics, ClientRectangle);
                    string text = Text;
                    if (text != null && text != "")
                    {
                        DrawButtonText(graphics, text);
                    }
                    if (Focused)
                    {
                        // The focus rectangle is inset 4 pixels at the left and top and 5 at the
                        // right and bottom. For a 75 by 23 client area that spans (4, 4) to (70,
                        // 18), and in Third mode it moves one pixel right and down.
                        Rectangle focusRect = Rectangle.FromLTRB(ClientRectangle.Left + 4, ClientRectangle.Top + 4, ClientRectangle.Right - 5, ClientRectangle.Bottom - 5);
                        if (renderMode == RenderMode.Third)
                        {
                            SkinHelper.OffsetRectangle(ref focusRect, 1, 1);
                        }
                        graphics.DrawRectangle(SkinHelper.DottedPen, focusRect);
                    }
                    // DrawBitmap copies at the same client coordinates, so the window receives the
                    // finished image unscaled.
                    DrawBitmap(targetGraphics, image);
                }
            }
        }
        #endregion

        #region DrawButtonText
        /// <summary>
        /// Gets a centred layout from SkinHelper.GetTextFormat, passing RightToLeft so the layout
        /// can follow it, then shifts it when the button is pushed. Disabled buttons draw in plain
        /// gray instead of the skin's button font colour.
        /// </summary>
        private void DrawButtonText(Graphics graphics, string text)
        {
            SkinHelper.GetTextFormat(ContentAlignment.MiddleCenter, ClientRectangle, RightToLeft, out Rectangle rectangle, out StringFormat stringFormat);
            if (buttonState == 1)
            {
                // buttonState is 1 inside this branch, so the text moves one pixel right and down.
                SkinHelper.OffsetRectangle(ref rectangle, buttonState, buttonState);
            }

            Brush textBrush;
            if (Enabled)
            {
                textBrush = skinEngine.Res.Brushes.SKIN2_BUTTONFONTCOLOR;
            }
            else
            {
                textBrush = Brushes.Gray;
            }
            graphics.DrawString(text, Font, textBrush, rectangle, stringFormat);
        }
        #endregion

        #region DrawImageWithText
        private void DrawImageWithText(Graphics graphics, Bitmap bitmap, string text, Font font, Rectangle textRectangle)
        {
            Brush brush = null;
            graphics.DrawImage(bitmap, ClientRectangle, ClientRectangle, GraphicsUnit.Pixel);
            if (text != null && text != "")
            {
                if (!Enabled)
                {
                    brush = Brushes.Gray;
                }
                else
                {
                    brush = new SolidBrush(ForeColor);
                }
                if (renderMode == RenderMode.Third)
                {
                    SkinHelper.OffsetRectangle(ref textRectangle, 1, 1);
                }
                graphics.DrawString(text, font, brush, textRectangle);
            }
            if (brush != null && Enabled)
            {
                brush.Dispose();
            }
        }
        #endregion

        #region DrawBitmap
        /// <summary>
        /// Uses the same source and destination rectangle, so no scaling takes place. The bitmap
        /// must cover the client area, which DrawButton meets by making it Width by Height.
        /// </summary>
        private void DrawBitmap(Graphics graphics, Bitmap bitmap)
        {
            graphics.DrawImage(bitmap, ClientRectangle, ClientRectangle, GraphicsUnit.Pixel);
        }
        #endregion
    }
    #endregion

    #region internal class SkinCheckBox
    /// <summary>
    /// Draws only the check glyph at the window's top-left corner; no text is drawn here.
    /// </summary>
    internal class SkinCheckBox : SkinnedControlBase
    {
        public SkinCheckBox(IntPtr handle, SkinEngine engine) : base(handle, engine)
        {
           
        }

        protected override void PaintControl()
        {
            // A result of neither BST_CHECKED nor BST_INDETERMINATE is treated as unchecked.
            // Disabled states use the enabled index plus 3.
            uint checkState = (uint)(int)NativeMethods.SendMessage(Handle, Win32Definitions.BM_GETCHECK, IntPtr.Zero, IntPtr.Zero);
            int index;
            if (checkState == Win32Definitions.BST_CHECKED)
            {
                if (Enabled)
                {
                    index = 1;
                }
                else
                {
                    index = 4;
                }
            }
            else if (checkState == Win32Definitions.BST_INDETERMINATE)
            {
                if (Enabled)
                {
                    index = 2;
                }
                else
                {
                    index = 5;
                }
            }
            else if (Enabled)
            {
                index = 3;
            }
            else
            {
                index = 6;
            }
            // The index picks from the split check box bitmaps: 1 to 3 when enabled and 4 to 6
            // when disabled, so index 0 is never used here.
            Bitmap bitmap = skinEngine.Res.SplitBitmaps.SKIN2_CHECKBOX[index];
            int width = bitmap.Width;
            int height = bitmap.Height;
            // Clamps the drawn size to 14 or 15 pixels each way, and the bitmap is scaled to fit.
            // Example: a 13 by 16 bitmap becomes 14 by 15, stretched one pixel wider and squeezed
            // one pixel shorter, while a 15 by 15 bitmap is drawn as is.
            if (width < 14)
            {
                width = 14;
            }
            else if (width > 15)
            {
                width = 15;
            }
            if (height < 14)
            {
                height = 14;
            }
            else if (height > 15)
            {
                height = 15;
            }
            // Puts the glyph on a form-colour background first, so transparent pixels in the skin
            // bitmap show the form colour rather than whatever is already on the window.
            using (Bitmap image = new Bitmap(width, height))
            {
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    graphics.FillRectangle(skinEngine.Res.Brushes.SKIN2_FORMCOLOR, 0, 0, width, height);
                    Rectangle destRect = new Rectangle(0, 0, width, height);
                    Rectangle srcRect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                    graphics.DrawImage(bitmap, destRect, srcRect, GraphicsUnit.Pixel);
                }
                // The window DC has its origin at the window's top-left corner, border included.
                // It is released only after the Graphics is disposed, so drawing is finished
                // before the DC goes back.
                IntPtr windowDC = NativeMethods.GetWindowDC(Handle);
                using (Graphics graphics = Graphics.FromHdc(windowDC))
                {
                    Rectangle destRect = new Rectangle(0, 0, width, height);
                    graphics.DrawImage(image, destRect, destRect, GraphicsUnit.Pixel);
                }
                NativeMethods.ReleaseDC(Handle, windowDC);
            }
        }
    }
    #endregion
}
