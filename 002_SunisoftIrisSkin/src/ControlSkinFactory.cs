/*
 * Chooses a skin object for a Windows Forms control by testing its runtime type against a fixed
 * chain of checks and returning the wrapper for the first match. Each wrapper is built with the
 * control and the shared SkinEngine. Because the first match wins, a derived control type must be
 * tested before its base type. A control that matches no check gets a BackColorlessSkin, and when
 * the engine allows third-party controls it is first handed to ThirdPartySkinner as well.
 */
namespace Sunisoft.IrisSkin
{
    using IrisSkin;
    using System.Windows.Forms;

    internal class ControlSkinFactory
    {
        /// <summary>
        /// Every path ends in a return, so the method never returns null. Text boxes are the one
        /// type whose wrapper also depends on the control's Tag.
        /// </summary>
        public static BaseControlSkin Create(Control control, SkinEngine engine)
        {
            if ((control is Label))
            {
                return new LabelSkin(control, engine);
            }
            if ((control is Button))
            {
                // Unlike the other wrappers, the button skin is built from the native handle, so
                // reading Handle here creates the window if it does not exist yet.
                return new SkinButton(control.Handle, engine);
            }
            if ((control is CheckBox))
            {
                return new CheckBoxSkin(control, engine);
            }
            if ((control is RadioButton))
            {
                return new RadioButtonSkin(control, engine);
            }
            if ((control is ScrollBar))
            {
                return new ScrollBarSkin(control, engine);
            }
            if ((control is TextBox))
            {
                // A TextBox whose Tag equals engine.DisableTag, either as an int or as its string
                // form, gets the plain BaseControlSkin without scroll-bar handling. If DisableTag
                // were 5, a Tag of 5 or "5" would disable it, while any other Tag, including null,
                // keeps the full skin.
                bool fullSkin = true;
                if ((control.Tag is int))
                {
                    fullSkin = ((int) control.Tag) != engine.DisableTag;
                }
                else if ((control.Tag is string))
                {
                    fullSkin = ((string) control.Tag) != engine.DisableTag.ToString();
                }
                if (fullSkin)
                {
                    return new NativeScrollHost(control, engine);
                }
                return new BaseControlSkin(control, engine);
            }
            // MaskedTextBox and RichTextBox derive from TextBoxBase, not TextBox, so the TextBox
            // test above does not catch them and they always get the full scroll-bar host.
            if ((control is MaskedTextBox))
            {
                return new NativeScrollHost(control, engine);
            }
            if ((control is RichTextBox))
            {
                return new NativeScrollHost(control, engine);
            }
            if ((control is TrackBar))
            {
                return new TrackBarSkin(control, engine);
            }
            if ((control is ProgressBar))
            {
                return new ProgressBarSkin(control, engine);
            }
            if ((control is NumericUpDown))
            {
                return new NumericUpDownSkin(control, engine);
            }
            // TabPage derives from Panel, so it must be tested before the Panel check or it would
            // get UnchangedBackColorSkin.
            if ((control is TabPage))
            {
                return new BaseControlSkin(control, engine);
            }
            if ((control is Panel))
            {
                return new UnchangedBackColorSkin(control, engine);
            }
            // CheckedListBox derives from ListBox and is therefore tested before it.
            if ((control is CheckedListBox))
            {
                return new CheckedListBoxSkin(control, engine);
            }
            // ListView and TreeView get only the scroll-bar handler, with no other skinning of
            // their content.
            if ((control is ListView))
            {
                return new ScrollBarHandler(control, engine);
            }
            if ((control is ComboBox))
            {
                return new ComboBoxSkin(control, engine);
            }
            if ((control is ListBox))
            {
                return new ListBoxSkin(control, engine);
            }
            if ((control is TabControl))
            {
                return new TabControlSkin(control, engine);
            }
            if ((control is DateTimePicker))
            {
                return new DateTimePickerSkin(control, engine);
            }
            if ((control is GroupBox))
            {
                return new GroupBoxSkin(control, engine);
            }
            if ((control is TreeView))
            {
                return new ScrollBarHandler(control, engine);
            }
            if ((control is DataGrid))
            {
                return new DataGridSkin(control, engine);
            }
            if ((control is DataGridView))
            {
                return new DataGridViewSkin(control, engine);
            }
            if ((control is ToolBar))
            {
                return new ToolBarSkin(control, engine);
            }
            if ((control is StatusBar))
            {
                return new StatusBarSkin(control, engine);
            }
            if ((control is ToolStripContainer))
            {
                return new ToolStripContainerSkin(control, engine);
            }
            // MenuStrip and StatusStrip derive from ToolStrip; all three map to the same skin
            // here.
            if ((control is MenuStrip))
            {
                return new ToolStripSkin(control, engine);
            }
            if ((control is StatusStrip))
            {
                return new ToolStripSkin(control, engine);
            }
            if ((control is ToolStrip))
            {
                return new ToolStripSkin(control, engine);
            }
            // Third-party attachment is an extra step, not a replacement: the control still
            // receives a BackColorlessSkin afterwards.
            if (engine.Enable3rdControl)
            {
                ThirdPartySkinner.AttachSkinToControl(control, engine);
            }
            return new BackColorlessSkin(control, engine);
        }
    }
}
