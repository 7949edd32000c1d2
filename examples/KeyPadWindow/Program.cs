using System;
using System.Drawing;
using System.Windows.Forms;
using User_Controls;

namespace KeyPadWindow
{
    /// <summary>
    /// A text box with the on-screen keyboard below it and the number pad beside it; a finished
    /// number or date entry is written into the text box.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var form = new Form { Text = "Key pad", ClientSize = new Size(750, 300) };
            var text = new TextBox { Location = new Point(4, 4), Width = 464 };
            var keyBoard = new KeyBoard { Location = new Point(4, 40) };
            var numKeyPad = new NumKeyPad { Location = new Point(480, 4), CustomerPoints = 1000 };
            numKeyPad.OnEditFinished += value => text.Text = value.ToString();
            numKeyPad.OnDateTimeEditFinished += value => text.Text = value.ToShortDateString();
            numKeyPad.CloseEditFinished += message => text.Text = message;
            form.Controls.AddRange(new Control[] { text, keyBoard, numKeyPad });
            Application.Run(form);
        }
    }
}
