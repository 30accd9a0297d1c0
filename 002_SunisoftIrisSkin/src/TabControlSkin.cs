using System.Drawing;
using System.Windows.Forms;

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// A tab control's skin: after the control has painted, the band of a top row of tabs takes its
	/// parent's colour and each tab is drawn over in the skin's colours, the selected one in the
	/// control colour of its page and the others in the form colour, with a border and the caption
	/// in the skin's font colour.
	/// </summary>
	internal class TabControlSkin : BaseControlSkin
	{
		public TabControlSkin(Control control, SkinEngine engine)
			: base(control, engine)
		{
		}

		protected override void PaintControl()
		{
			TabControl tabControl = (TabControl)this.control;
			if (!this.IsSkinActive || tabControl.TabCount == 0 || tabControl.Width <= 0 || tabControl.Height <= 0)
			{
				return;
			}
			using (Graphics graphics = Graphics.FromHwnd(tabControl.Handle))
			{
				// The band beside the tabs of a top row takes the colour of what lies behind.
				if (tabControl.Alignment == TabAlignment.Top && tabControl.Parent != null)
				{
					using (Brush parentBrush = new SolidBrush(tabControl.Parent.BackColor))
					{
						graphics.FillRectangle(parentBrush, 0, 0, tabControl.Width, tabControl.DisplayRectangle.Top - 2);
					}
				}
				for (int i = 0; i < tabControl.TabCount; i++)
				{
					this.DrawTab(graphics, tabControl, i);
				}
			}
		}

		private void DrawTab(Graphics graphics, TabControl tabControl, int index)
		{
			SkinRes res = this.skinEngine.Res;
			Rectangle rect = tabControl.GetTabRect(index);
			graphics.FillRectangle((index == tabControl.SelectedIndex) ? res.Brushes.SKIN2_CONTROLCOLOR : res.Brushes.SKIN2_FORMCOLOR, rect);
			using (Pen pen = new Pen(res.Brushes.SKIN2_CONTROLBORDERCOLOR, 1f))
			{
				graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
			}
			Brush fontBrush = tabControl.TabPages[index].Enabled ? res.Brushes.SKIN2_CONTROLFONTCOLOR : Brushes.Gray;
			graphics.DrawString(tabControl.TabPages[index].Text, tabControl.Font, fontBrush, rect, SkinHelper.CenterFormat);
		}
	}
}
