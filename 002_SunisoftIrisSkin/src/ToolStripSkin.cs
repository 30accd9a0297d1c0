/*
 * Switches a ToolStrip between a skin renderer and the renderer it had before. DoInit stores the
 * original renderer and creates the skin renderer, and ApplyRenderer then makes the choice again
 * on every skin change.
 */
using System.Drawing;
using System.Windows.Forms;
using Sunisoft.IrisSkin;

namespace Sunisoft.IrisSkin
{
	internal class ToolStripSkin : BaseControlSkin
	{
		private static Brush grayBrush = new SolidBrush(Color.Gray);
		
		private ToolStripRenderer originalRenderer;
		private SkinToolStripRenderer skinRenderer;

		public ToolStripSkin (Control control, SkinEngine engine) : base(control, engine)
		{
		}

		protected override void DoInit()
		{
			ToolStrip toolStrip = (ToolStrip) control;
			// A SkinToolStripRenderer already on the strip is not kept as the original. A new
			// professional renderer takes its place, so turning the skin off never leaves a skin
			// renderer on the strip.
			if (toolStrip.Renderer is SkinToolStripRenderer)
				originalRenderer = new ToolStripProfessionalRenderer();
			else
				originalRenderer = toolStrip.Renderer;


			skinRenderer = new SkinToolStripRenderer(skinEngine);
			ApplyRenderer();
			base.DoInit ();
		}

		protected override void OnCurrentSkinChanged(object sender, SkinChangedEventArgs e)
		{
			ApplyRenderer();
		}
		
		/// <summary>
		/// Runs on init and on each skin change, and IsSkinActive picks the skin or the original
		/// renderer.
		/// </summary>
		private void ApplyRenderer()
		{			
			ToolStrip toolStrip = (ToolStrip) control;
			if (this.IsSkinActive)
				toolStrip.Renderer = skinRenderer;
			else
				toolStrip.Renderer = originalRenderer;
		}
	}
}
