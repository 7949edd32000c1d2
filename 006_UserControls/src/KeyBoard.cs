/*
 * An on-screen keyboard that turns button clicks into simulated keystrokes for the focused
 * control; the designer makes every button unfocusable, so focus stays on the input being typed
 * into.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace User_Controls
{
    public sealed partial class KeyBoard : UserControl
    {
        public KeyBoard()
        {
            InitializeComponent();
        }

        private void bt_OnClick(object sender, EventArgs e)
        {
            SimpleButton button = (SimpleButton)sender;
            // The clicked button's caption is lowercased and sent as keystrokes, so a caption such
            // as "x1" types both characters.
            SendKeys.Send(button.Text.ToLower());
        }

        private void bt_space_OnClick(object sender, EventArgs e)
        {
            SendKeys.Send("");
        }

        private void bt_enter_OnClick(object sender, EventArgs e)
        {
            SendKeys.Send("");
        }

        private void bt_back_OnClick(object sender, EventArgs e)
        {
            SendKeys.Send("");
        }
    }
}
