using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Sunisoft.IrisSkin;
using Xunit;

/// <summary>
/// Skins that paint the window themselves or hand mouse input on, shown on screen.
/// </summary>
public class WindowPaintTests
{
	/// <summary>
	/// Shows the form skinned on a thread of its own and runs check once the message loop has
	/// turned for a while; fails when the loop stops answering.
	/// </summary>
	internal static void ShowSkinned(Func<Form> create, Action<Form, SkinEngine> check)
	{
		ExceptionDispatchInfo error = null;
		Thread ui = new Thread(delegate ()
		{
			Form form = create();
			form.StartPosition = FormStartPosition.Manual;
			form.Location = new Point(500, 300);
			SkinEngine engine = SkinEngineTests.Skin(form);
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 };
			int ticks = 0;
			timer.Tick += delegate
			{
				if (++ticks < 10)
					return;
				timer.Stop();
				try { check(form, engine); }
				catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
				form.Close();
			};
			form.Shown += delegate { timer.Start(); };
			Application.Run(form);
		});
		ui.IsBackground = true;
		ui.Start();
		Assert.True(ui.Join(TimeSpan.FromSeconds(30)), "the message loop stopped answering");
		error?.Throw();
	}

	[Fact]
	public void TrackBarThatAnswersItsOwnPaintShowsTheSkinsTrack()
	{
		ShowSkinned(delegate
		{
			Form form = new Form { ClientSize = new Size(220, 60) };
			form.Controls.Add(new TrackBar { Bounds = new Rectangle(10, 10, 200, 45) });
			return form;
		}, delegate (Form form, SkinEngine engine)
		{
			Bitmap trackBitmap = engine.Res.Bitmaps.SKIN2_TRACKBAR;
			int inside = trackBitmap.GetPixel(1, trackBitmap.Height / 2).ToArgb();
			Assert.True(Columns(form.Controls.OfType<TrackBar>().Single(), inside).Any(), "the skin's track is not on screen");
		});
	}

	/// <summary>
	/// The columns of the control, as the screen shows it, that hold a pixel of the colour.
	/// </summary>
	static int[] Columns(Control control, int argb)
	{
		using (Bitmap shot = new Bitmap(control.Width, control.Height))
		{
			using (Graphics graphics = Graphics.FromImage(shot))
			{
				graphics.CopyFromScreen(control.PointToScreen(Point.Empty), Point.Empty, control.Size);
			}
			return Enumerable.Range(0, shot.Width).Where(x => Enumerable.Range(0, shot.Height).Any(y => shot.GetPixel(x, y).ToArgb() == argb)).ToArray();
		}
	}

	/// <summary>
	/// Turns the message loop for a while.
	/// </summary>
	static void Wait(int milliseconds)
	{
		Stopwatch wait = Stopwatch.StartNew();
		while (wait.ElapsedMilliseconds < milliseconds)
		{
			Application.DoEvents();
			Thread.Sleep(10);
		}
	}

	[Fact]
	public void RightToLeftTrackBarShowsItsThumbMirroredWithinItsRange()
	{
		ShowSkinned(delegate
		{
			Form form = new Form { ClientSize = new Size(220, 60) };
			form.Controls.Add(new TrackBar { Bounds = new Rectangle(10, 10, 200, 45), Minimum = 10, Maximum = 20, Value = 12, RightToLeft = RightToLeft.Yes });
			return form;
		}, delegate (Form form, SkinEngine engine)
		{
			// The thumb's tip; 12 of 10..20 mirrored is 18, its centre 6 + 7 + 174 * 0.8 = 152.
			Bitmap slider = engine.Res.Bitmaps.SKIN2_TRACKBARSLIDER;
			int[] thumb = Columns(form.Controls.OfType<TrackBar>().Single(), slider.GetPixel(slider.Width / 2, slider.Height - 1).ToArgb());
			Assert.Equal(152, (thumb.Min() + thumb.Max()) / 2);
		});
	}

	[Fact]
	public void AButtonHeldDownUnderThePointerStaysPressed()
	{
		ShowSkinned(delegate
		{
			Form form = new Form { ClientSize = new Size(120, 40) };
			form.Controls.Add(new Button { Bounds = new Rectangle(10, 5, 100, 30) });
			return form;
		}, delegate (Form form, SkinEngine engine)
		{
			Button button = form.Controls.OfType<Button>().Single();
			Cursor.Position = button.PointToScreen(new Point(50, 25));
			NativeMethods.SendMessage(button.Handle, Win32Definitions.WM_LBUTTONDOWN, (int) Win32Definitions.MK_LBUTTON, (25 << 16) | 50);
			// The skin looks at the pointer every 138 ms.
			Wait(500);
			Bitmap pressed = engine.Res.SplitBitmaps.SKIN2_BUTTON[3];
			int face = pressed.GetPixel(pressed.Width / 2, pressed.Height - 2).ToArgb();
			Assert.NotEmpty(Columns(button, face));
			NativeMethods.SendMessage(button.Handle, Win32Definitions.WM_LBUTTONUP, 0, (25 << 16) | 50);
		});
	}

	[Fact]
	public void AMarqueeBarGoneWithItsFormStopsItsAnimation()
	{
		ShowSkinned(delegate
		{
			Form form = new Form();
			form.Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 20 });
			return form;
		}, delegate (Form form, SkinEngine engine)
		{
			form.Controls[0].Dispose();
			Wait(200);
		});
	}

	[Fact]
	public void ClickOnTheScrollBarsOverlayScrollsIt()
	{
		ShowSkinned(delegate
		{
			Form form = new Form { ClientSize = new Size(220, 40) };
			form.Controls.Add(new HScrollBar { Bounds = new Rectangle(10, 10, 200, 17), Maximum = 100 });
			return form;
		}, delegate (Form form, SkinEngine engine)
		{
			HScrollBar bar = form.Controls.OfType<HScrollBar>().Single();
			Control overlay = form.Controls.OfType<SkinnedScrollBar>().Single();
			// A press on the right arrow, in the overlay's own coordinates.
			int point = (8 << 16) | (overlay.Width - 8);
			NativeMethods.SendMessage(overlay.Handle, Win32Definitions.WM_LBUTTONDOWN, (int) Win32Definitions.MK_LBUTTON, point);
			// Mono's scroll bar takes its first step on a timer of its own.
			Stopwatch wait = Stopwatch.StartNew();
			while (bar.Value == 0 && wait.ElapsedMilliseconds < 3000)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Assert.True(bar.Value > 0);
		});
	}
}
