/*
 * Skins a ToolStripContainer by painting its four edge tool strip panels in the skin's form colour
 * and putting saved panel colours back when the skin goes off. DoInit saves the back colours of
 * all five panels before applying skin colours, so the saved set holds the container's own
 * colours. OnCurrentSkinChanged then switches between applying and restoring. The content panel is
 * saved and restored but never recoloured by ApplySkinColors.
 */
using System.Drawing;
using System.Windows.Forms;
namespace Sunisoft.IrisSkin
{
	internal class ToolStripContainerSkin : BaseControlSkin
	{
		private Color originalTopPanelColor;

		private Color originalContentPanelColor;

		private Color originalBottomPanelColor;

		private Color originalLeftPanelColor;

		private Color originalRightPanelColor;

		public ToolStripContainerSkin(Control control, SkinEngine engine)
			: base(control, engine)
		{
		}

		private void SaveOriginalColors()
		{
			ToolStripContainer toolStripContainer = (ToolStripContainer)this.control;
			this.originalTopPanelColor = toolStripContainer.TopToolStripPanel.BackColor;
			this.originalContentPanelColor = toolStripContainer.ContentPanel.BackColor;
			this.originalBottomPanelColor = toolStripContainer.BottomToolStripPanel.BackColor;
			this.originalLeftPanelColor = toolStripContainer.LeftToolStripPanel.BackColor;
			this.originalRightPanelColor = toolStripContainer.RightToolStripPanel.BackColor;
		}

		private void ApplySkinColors()
		{
			ToolStripContainer toolStripContainer = (ToolStripContainer)this.control;
			Color formColor = this.skinEngine.Res.Colors.SKIN2_FORMCOLOR;
			toolStripContainer.TopToolStripPanel.BackColor = formColor;
			toolStripContainer.RightToolStripPanel.BackColor = formColor;
			toolStripContainer.LeftToolStripPanel.BackColor = formColor;
			toolStripContainer.BottomToolStripPanel.BackColor = formColor;
		}

		private void RestoreOriginalColors()
		{
			ToolStripContainer toolStripContainer = (ToolStripContainer)this.control;
			toolStripContainer.TopToolStripPanel.BackColor = this.originalTopPanelColor;
			toolStripContainer.ContentPanel.BackColor = this.originalContentPanelColor;
			toolStripContainer.BottomToolStripPanel.BackColor = this.originalBottomPanelColor;
			toolStripContainer.LeftToolStripPanel.BackColor = this.originalLeftPanelColor;
			toolStripContainer.RightToolStripPanel.BackColor = this.originalRightPanelColor;
		}

		protected override void DoInit()
		{
			// Saving must come before ApplySkinColors, or the saved colours would already be the
			// form colour. There is no one-time guard, so each DoInit saves the panels again.
			this.SaveOriginalColors();
			this.ApplySkinColors();
			base.DoInit();
		}

		protected override void OnCurrentSkinChanged(object sender, SkinChangedEventArgs e)
		{
			base.OnCurrentSkinChanged(sender, e);
			if (this.IsSkinActive)
			{
				this.ApplySkinColors();
				return;
			}
			this.RestoreOriginalColors();
		}
	}
}
