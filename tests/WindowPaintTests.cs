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
			Control track = form.Controls.OfType<TrackBar>().Single();
			Bitmap trackBitmap = engine.Res.Bitmaps.SKIN2_TRACKBAR;
			int inside = trackBitmap.GetPixel(1, trackBitmap.Height / 2).ToArgb();
			using (Bitmap shot = new Bitmap(track.Width, track.Height))
			{
				using (Graphics graphics = Graphics.FromImage(shot))
				{
					graphics.CopyFromScreen(track.PointToScreen(Point.Empty), Point.Empty, track.Size);
				}
				bool shown = false;
				for (int y = 0; y < shot.Height && !shown; y++)
					for (int x = 0; x < shot.Width && !shown; x++)
						shown = shot.GetPixel(x, y).ToArgb() == inside;
				Assert.True(shown, "the skin's track is not on screen");
			}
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
			Control overlay = form.Controls.OfType<Control2>().Single();
			// WM_LBUTTONDOWN on the right arrow, in the overlay's own coordinates.
			int point = (8 << 16) | (overlay.Width - 8);
			NativeMethods.SendMessage(overlay.Handle, 0x0201, 1, point);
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
