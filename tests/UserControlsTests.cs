/*
 * Tests for the NumKeyPad and KeyBoard controls that drive them as a user would. Each test hosts a
 * control in a shown form with X input focus, raises button clicks by name and pumps messages so
 * the controls react. NumKeyPad tests record every value its events send, in the order they
 * arrive. CloseMessageBoxes catches any message box the key presses open and returns its caption.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors.Mask;
using User_Controls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests in this collection run one at a time because they share the desktop's input focus and
    /// Application.OpenForms; a form from a parallel test would be taken for a message box.
    /// </summary>
    [CollectionDefinition("Desktop", DisableParallelization = true)]
    public class DesktopCollection
    {
    }

    [Collection("Desktop")]
    public class UserControlsTests
    {
        [DllImport("libX11")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11")]
        private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);

        [DllImport("libX11")]
        private static extern int XCloseDisplay(IntPtr display);

        /// <summary>
        /// Shows the control in a form and gives that window the X input focus, as a window
        /// manager would; SendKeys only types into the active window.
        /// </summary>
        private static Form Host(Control control)
        {
            var form = new Form();
            form.Controls.Add(control);
            form.Show();
            Pump();
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            XSetInputFocus(display, form.Handle, 1, IntPtr.Zero);
            XCloseDisplay(display);
            // The second pump lets the form handle the focus change before any test sends input.
            Pump();
            return form;
        }

        private static void Pump()
        {
            // 20 rounds of 5 ms give about 100 ms, so queued show, focus and timer messages are
            // handled before the caller goes on.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Runs the action while a timer closes each message box that it opens; returns their captions.
        /// </summary>
        internal static List<string> CloseMessageBoxes(Action action)
        {
            var captions = new List<string>();
            // The snapshot taken before the action lets each tick close only forms that opened
            // later; the caption is read before Close.
            List<Form> open = Application.OpenForms.Cast<Form>().ToList();
            // This WinForms timer ticks on the calling thread only while messages are pumped,
            // which a modal message box's own loop does. Disposing it at the end of the using
            // block stops it once the action returns.
            using (var closer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                closer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Except(open).ToList())
                    {
                        captions.Add(box.Text);
                        box.Close();
                    }
                };
                closer.Start();
                action();
            }
            return captions;
        }

        /// <summary>
        /// Clicks the named buttons in turn; they take no focus, so a mouse click only raises Click.
        /// </summary>
        private static void Click(Control parent, params string[] names)
        {
            // OnClick is protected on Control, so it is reached by reflection. The string indexer
            // searches only the direct children of parent.
            MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (string name in names)
            {
                onClick.Invoke(parent.Controls[name], new object[] { EventArgs.Empty });
                Pump();
            }
        }

        [Fact]
        public void NumKeyPadRaisesTheEventForTheKindOfEntry()
        {
            var pad = new NumKeyPad();
            var results = new List<object>();
            pad.OnEditFinished += value => results.Add(value);
            pad.OnDateTimeEditFinished += value => results.Add(value);
            pad.CloseEditFinished += value => results.Add(value);
            using (Host(pad))
            {
                // 1, 2, point, point, 5 and btnDengyu give 12.5m, so the second point adds
                // nothing. Four btn_cls presses and btnDengyu then give the string "No value
                // entered".
                Click(pad, "btn1", "btn2", "btnPoint", "btnPoint", "btn5", "btnDengyu", "btn_cls", "btn_cls", "btn_cls", "btn_cls", "btnDengyu");
                // 7, 5, btn_tosleV and btnDengyu give -75m. A second btn_tosleV and btnDengyu give
                // 75m, so the value is still held after btnDengyu.
                Click(pad, "btn7", "btn5", "btn_tosleV", "btnDengyu", "btn_tosleV", "btnDengyu");
                // With the DateTime mask, the text set below comes back as a DateTime.
                pad.SetExirMaskType = MaskType.DateTime;
                pad.EditTextValue = "2024/01/05";
                Click(pad, "btnDengyu");
            }

            Assert.Equal(new object[] { 12.5m, "No value entered", -75m, 75m, new DateTime(2024, 1, 5) }, results);
        }

        [Theory]
        [InlineData(200, new[] { "btn2", "btn5", "btn0" })]
        [InlineData(-50, new[] { "btn6", "btn0", "btn_tosleV" })]
        public void NumKeyPadWarnsAndRaisesNothingPastCustomerPoints(int customerPoints, string[] keys)
        {
            // With 200 points, the keys 2, 5, 0 make 250. With -50 points, the keys 6, 0 and
            // btn_tosleV make -60. In both rows, btnDengyu shows one box captioned "Warning" and
            // raises no OnEditFinished.
            var pad = new NumKeyPad { CustomerPoints = customerPoints };
            var results = new List<object>();
            List<string> captions;
            pad.OnEditFinished += value => results.Add(value);
            using (Host(pad))
            {
                captions = CloseMessageBoxes(() =>
                {
                    // The clicks run inside the action, so the timer can close the box that
                    // btnDengyu opens.
                    Click(pad, keys);
                    Click(pad, "btnDengyu");
                });
            }

            Assert.Empty(results);
            Assert.Equal(new[] { "Warning" }, captions);
        }

        [Fact]
        public void KeyBoardKeyTypesItsCaptionIntoTheFocusedField()
        {
            var keyBoard = new KeyBoard();
            var field = new TextBox { Top = 200 };
            using (Form host = Host(keyBoard))
            {
                // The field is added after Host, so the form already holds X focus. Because the
                // key buttons take no focus, the field stays focused while bt_ue and bt_p type
                // "ur".
                host.Controls.Add(field);
                field.Focus();
                Click(keyBoard, "bt_ue", "bt_p");
            }

            Assert.Equal("ur", field.Text);
        }
    }
}
