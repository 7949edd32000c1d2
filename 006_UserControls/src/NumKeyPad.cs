/*
 * An on-screen number pad whose buttons never take focus and instead type their keys through
 * SendKeys into one masked editor, so the editor's mask decides what input is accepted. Pressing
 * "=" or Return runs GetNumKeyBoardValue, which checks the text and raises one of three events: a
 * decimal result, a DateTime result when the mask type is DateTime, or the string event when the
 * text is empty. When CustomerPoints is set, it is a limit that is checked before any decimal or
 * DateTime event is raised. The host can change the mask type and mask through properties; the
 * default is a numeric "n2" mask.
 */
namespace User_Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Mask;
    using System.Windows.Forms;

    /// <summary>
    /// Number Key Pad User Control.
    /// </summary>
    public sealed class NumKeyPad : UserControl
    {
        #region DelegateAndEvent
        /// <summary>
        /// decimal Edit Finish
        /// </summary>
        public event EditFinished OnEditFinished;

        /// <summary>
        /// Date Time Edit Finished
        /// </summary>
        public event OnDateTimeEditFinished OnDateTimeEditFinished;

        /// <summary>
        /// Close Edit
        /// </summary>
        public event CloseEditFinished CloseEditFinished;

        /// <summary>
        /// EditFinished delegate.
        /// </summary>
        /// <param name="editResult">
        /// The edit result.
        /// </param>
        protected void EditFinished(decimal editResult)
        {
            // Raising an event that has no subscribers would throw a NullReferenceException, so
            // with no handler the result is quietly dropped.
            if (this.OnEditFinished != null)
            {
                this.OnEditFinished(editResult);
            }
        }

        /// <summary>
        /// EditFinished delegate.
        /// </summary>
        /// <param name="editResult">
        /// The edit result.
        /// </param>
        protected void EditFinished(DateTime editResult)
        {
            // Raised only from the DateTime branch of GetNumKeyBoardValue, after the text has
            // parsed.
            if (this.OnDateTimeEditFinished != null)
            {
                this.OnDateTimeEditFinished(editResult);
            }
        }

        /// <summary>
        /// EditFinished delegate.
        /// </summary>
        /// <param name="editResult">
        /// The edit result.
        /// </param>
        protected void EditFinished(string editResult)
        {
            // Raised only when the editor is empty; it carries a resource string instead of a
            // parsed value.
            if (this.CloseEditFinished != null)
            {
                this.CloseEditFinished(editResult);
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="NumKeyPad"/> class.
        /// </summary>
        public NumKeyPad()
        {
            this.InitializeComponent();
            // SendKeys types into whichever control has focus, so the editor takes focus, and
            // every button has AllowFocus false so that clicking one leaves the focus where it is.
            this.editKeyboardText.Focus();
        }

        #region Constructor

        /// <summary>
        /// Gets or sets Customer Points.
        /// </summary>
        public int? CustomerPoints { get; set; }

        /// <summary>
        /// Gets or sets Result.
        /// </summary>
        public decimal Result { get; set; }

        /// <summary>
        /// Sets a value indicating Nagative Enabled.
        /// </summary>
        public bool NagativeEnabled
        {
            // Write-only: it turns the sign button on or off without exposing its state.
            set { this.btn_tosleV.Enabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating Set Extain Mask Type.
        /// </summary>
        public MaskType SetExirMaskType
        {
            get
            {
                return this.editKeyboardText.Properties.Mask.MaskType;
            }

            set
            {
                // Setting this to DateTime switches GetNumKeyBoardValue from decimal parsing to
                // date parsing.
                this.editKeyboardText.Properties.Mask.MaskType = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating Set Edit Mask.
        /// </summary>
        public string SetEditMask
        {
            get
            {
                return this.editKeyboardText.Properties.Mask.EditMask;
            }

            set
            {
                // InitializeComponent sets this to "n2"; changing it changes what the editor
                // accepts.
                this.editKeyboardText.Properties.Mask.EditMask = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating Edit Text Value.
        /// </summary>
        public object EditTextValue
        {
            get
            {
                return this.editKeyboardText.EditValue;
            }

            set
            {
                // This uses the editor's EditValue and not its Text, so it reads and writes the
                // value without the display formatting.
                this.editKeyboardText.EditValue = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating IsEidtPoints.
        /// </summary>
        public bool IsEidtPoints { get; set; }
        #endregion

        /// <summary>
        /// The btn_Click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btn_Click(object sender, EventArgs e)
        {
            // The cast expects a SimpleButton; every digit button is wired to this handler, and
            // its caption is the key it types.
            var btn = (SimpleButton)sender;
            SendKeys.Send(btn.Text);
        }

        /// <summary>
        /// The btn point_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnPoint_Click(object sender, EventArgs e)
        {
            // The decimal key sends the current culture's number decimal separator rather than the
            // "." caption, so it matches what the numeric mask expects on that machine.
            SendKeys.Send(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }

        /// <summary>
        /// The btn dengyu_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnDengyu_Click(object sender, EventArgs e)
        {
            this.GetNumKeyBoardValue();
        }

        /// <summary>
        /// The get num key board value.
        /// </summary>
        private void GetNumKeyBoardValue()
        {
            // An empty text cannot be parsed as a number or a date, so the string event is raised
            // instead and nothing is parsed.
            if (string.IsNullOrEmpty(this.editKeyboardText.Text))
            {
                this.EditFinished(Resources.ClickNumKeyEditEmptySting);
                return;
            }

            // The limit check runs only when the host has given a value; a null value skips it.
            if (this.CustomerPoints != null)
            {
                bool outOfLimit = false;
                // A negative limit is a floor: with -50, an entry of -60 is out of limit. A limit
                // of zero or more is a ceiling, checked only when IsEidtPoints is false: with 100,
                // an entry of 120 is out of limit, but with IsEidtPoints true nothing is checked.
                if (this.CustomerPoints < 0)
                {
                    outOfLimit = decimal.Parse(this.editKeyboardText.Text) < (decimal)this.CustomerPoints;
                }
                else if (!this.IsEidtPoints)
                {
                    outOfLimit = decimal.Parse(this.editKeyboardText.Text) > (decimal)this.CustomerPoints;
                }
               
                if (outOfLimit)
                {
                    // The warning uses GreaterThan for a negative floor and LessThan for a
                    // ceiling, and formats the limit into the ValueCompare text.
                    var comparison = this.CustomerPoints < 0 ? Languages.GreaterThan : Languages.LessThan;
                    XtraMessageBox.Show(
                           String.Format(Languages.ValueCompare, comparison, this.CustomerPoints),
                            Languages.Warning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    // No event is raised, so the entry stays in the editor to be corrected.
                    return;
                }
            }

            // Every mask type other than DateTime goes down the decimal path, including any type
            // the host sets.
            if (this.editKeyboardText.Properties.Mask.MaskType != MaskType.DateTime)
            {
                this.EditFinished(decimal.Parse(this.editKeyboardText.Text));
            }
            else
            {
                try
                {
                    // Any "/" separator is replaced with "-" before DateTime.Parse reads the text.
                    if (this.editKeyboardText.Text.Contains('/'))
                    {
                        this.EditFinished(DateTime.Parse(this.editKeyboardText.Text.Replace('/', '-')));
                    }
                    else
                    {
                        this.EditFinished(DateTime.Parse(this.editKeyboardText.Text));
                    }
                }
                catch (Exception)
                {
                    // When the date will not parse, only a warning is shown and no event is
                    // raised.
                    XtraMessageBox.Show(
                            Languages.TimeFormate,
                            Languages.Warning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// The btn_cls_Click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btn_cls_Click(object sender, EventArgs e)
        {
            // Types the resource string as keystrokes into the focused editor, just as the digit
            // buttons do.
            SendKeys.Send(Resources.Delete2);
        }

        /// <summary>
        /// The editKeyboardText_KeyDown.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void editKeyboardText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Return in the editor does the same as the "=" button.
                this.GetNumKeyBoardValue();
            }
        }

        private void btn_tosleV_Click(object sender, EventArgs e)
        {
            // The sign key types a resource string into the editor; the host can turn it off
            // through NagativeEnabled.
            SendKeys.Send(Resources.Vcanel);
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Contained components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing)
            {
                // InitializeComponent never assigns components, so this check keeps Dispose from
                // dereferencing null.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Stays null unless something else assigns it; Dispose checks for that.
        /// </summary>
        private IContainer components;
        private SimpleButton btn7;
        private SimpleButton btn3;
        private SimpleButton btn0;
        private SimpleButton btn2;
        private SimpleButton btn1;
        private SimpleButton btn6;
        private SimpleButton btn5;
        private SimpleButton btn4;
        private SimpleButton btn9;
        private SimpleButton btn8;
        private SimpleButton btnPoint;
        private SimpleButton btnDengyu;
        private SimpleButton btn_cls;
        /// <summary>
        /// The only input field: all button keystrokes land here, and its Text is what
        /// GetNumKeyBoardValue parses.
        /// </summary>
        private TextEdit editKeyboardText;
        /// <summary>
        /// The "±" key, drawn in a larger font than the other buttons; NagativeEnabled controls
        /// whether it is enabled.
        /// </summary>
        private SimpleButton btn_tosleV;

        /// <summary>
        /// Builds the key pad layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn7 = new SimpleButton();
            this.btn3 = new SimpleButton();
            this.btn0 = new SimpleButton();
            this.btn2 = new SimpleButton();
            this.btn1 = new SimpleButton();
            this.btn6 = new SimpleButton();
            this.btn5 = new SimpleButton();
            this.btn4 = new SimpleButton();
            this.btn9 = new SimpleButton();
            this.btn8 = new SimpleButton();
            this.btnPoint = new SimpleButton();
            this.btnDengyu = new SimpleButton();
            this.btn_cls = new SimpleButton();
            this.editKeyboardText = new TextEdit();
            this.btn_tosleV = new SimpleButton();
            ((ISupportInitialize)this.editKeyboardText.Properties).BeginInit();
            this.SuspendLayout();

            // btn7
            this.btn7.AllowFocus = false;
            this.btn7.Appearance.Font = new Font("Tahoma", 24F, FontStyle.Bold);
            this.btn7.Appearance.Options.UseFont = true;
            this.btn7.Location = new Point(4, 48);
            this.btn7.Name = "btn7";
            this.btn7.Size = new Size(60, 55);
            this.btn7.TabIndex = 0;
            this.btn7.Text = "7";
            this.btn7.Click += new EventHandler(this.btn_Click);

            // btn3
            this.btn3.AllowFocus = false;
            this.btn3.Appearance.Font = new Font("Tahoma", 24F, FontStyle.Bold);
            this.btn3.Appearance.Options.UseFont = true;
            this.btn3.Location = new Point(136, 170);
            this.btn3.Name = "btn3";
            this.btn3.Size = new Size(60, 55);
            this.btn3.TabIndex = 1;
            this.btn3.Text = "3";
            this.btn3.Click += new EventHandler(this.btn_Click);

            // btn0
            this.btn0.AllowFocus = false;
            this.btn0.Appearance.Font = new Font("Tahoma", 24F, FontStyle.Bold);
            this.btn0.Appearance.Options.UseFont = true;
            this.btn0.Location = new Point(4, 231);
            this.btn0.Name = "btn0";
            this.btn0.Size = new Size(126, 55);
            this.btn0.TabIndex = 3;
            this.btn0.Text = "0";
            this.btn0.Click += new EventHandler(this.btn_Click);

            // btn2
            this.btn2.AllowFocus = false;
            this.btn2.Appearance.Font = new Font("Tahoma", 24F, FontStyle.Bold);
            this.btn2.Appearance.Options.UseFont = true;
            this.btn2.Location = new Point(70, 170);
            this.btn2.Name = "btn2";
            this.btn2.Size = new Size(60, 55);
            this.btn2.TabIndex = 4;
            this.btn2.Text = "2";
            this.btn2.Click += new EventHandler(this.btn_Click);

            // btn1
            this.btn1.AllowFocus = false;
            this.btn1.Appearance.Font = new Font("Tahoma", 24F, FontStyle.Bold);
            this.btn1.Appearance.Options.UseFont = true;
            this.btn1.Location = new Point(4, 170);
            this.btn1.Name = "btn1";
            this.btn1.Size = new Size(60, 55);
            this.btn1.TabIndex = 5;
            this.btn1.Text = "1";
            this.btn1.Click += new EventHandler(this.btn_Click);

            // btn6
            this.btn6.AllowFocus = false;
            this.btn6.Appearance.Font = new Font("Tahoma", 24F, FontStyle.Bold);
            this.btn6.Appearance.Options.UseFont = true;
            this.btn6.Location = new Point(136, 109);
            this.btn6.Name = "btn6";
            this.btn6.Size = new Size(60, 55);
            this.btn6.TabIndex = 6;
            this.btn6.Text = "6";
            this.btn6.Click += new EventHandler(this.btn_Click);

            // btn5
            this.btn5.AllowFocus = false;
            this.btn5.Appearance.Font = new Font("Tahoma", 24F, FontStyle.Bold);
            this.btn5.Appearance.Options.UseFont = true;
            this.btn5.Location = new Point(70, 109);
            this.btn5.Name = "btn5";
            this.btn5.Size = new Size(60, 55);
            this.btn5.TabIndex = 7;
            this.btn5.Text = "5";
            this.btn5.Click += new EventHandler(this.btn_Click);

            // btn4
            this.btn4.AllowFocus = false;
            this.btn4.Appearance.Font = new Font("Tahoma", 24F, FontStyle.Bold);
            this.btn4.Appearance.Options.UseFont = true;
            this.btn4.Location = new Point(4, 109);
            this.btn4.Name = "btn4";
            this.btn4.Size = new Size(60, 55);
            this.btn4.TabIndex = 8;
            this.btn4.Text = "4";
            this.btn4.Click += new EventHandler(this.btn_Click);

            // btn9
            this.btn9.AllowFocus = false;
            this.btn9.Appearance.Font = new Font("Tahoma", 24F, FontStyle.Bold);
            this.btn9.Appearance.Options.UseFont = true;
            this.btn9.Location = new Point(136, 48);
            this.btn9.Name = "btn9";
            this.btn9.Size = new Size(60, 55);
            this.btn9.TabIndex = 9;
            this.btn9.Text = "9";
            this.btn9.Click += new EventHandler(this.btn_Click);

            // btn8
            this.btn8.AllowFocus = false;
            this.btn8.Appearance.Font = new Font("Tahoma", 24F, FontStyle.Bold);
            this.btn8.Appearance.Options.UseFont = true;
            this.btn8.Location = new Point(70, 48);
            this.btn8.Name = "btn8";
            this.btn8.Size = new Size(60, 55);
            this.btn8.TabIndex = 10;
            this.btn8.Text = "8";
            this.btn8.Click += new EventHandler(this.btn_Click);

            // btnPoint
            this.btnPoint.AllowFocus = false;
            this.btnPoint.Appearance.Font = new Font("Tahoma", 24F, FontStyle.Bold);
            this.btnPoint.Appearance.Options.UseFont = true;
            this.btnPoint.Location = new Point(136, 231);
            this.btnPoint.Name = "btnPoint";
            this.btnPoint.Size = new Size(60, 55);
            this.btnPoint.TabIndex = 11;
            this.btnPoint.Text = ".";
            this.btnPoint.Click += new EventHandler(this.btnPoint_Click);

            // btnDengyu
            this.btnDengyu.AllowFocus = false;
            this.btnDengyu.Appearance.Font = new Font("Tahoma", 24F, FontStyle.Bold);
            this.btnDengyu.Appearance.Options.UseFont = true;
            this.btnDengyu.Location = new Point(202, 170);
            this.btnDengyu.Name = "btnDengyu";
            this.btnDengyu.Size = new Size(60, 116);
            this.btnDengyu.TabIndex = 12;
            this.btnDengyu.Text = "=";
            this.btnDengyu.Click += new EventHandler(this.btnDengyu_Click);

            // btn_cls
            this.btn_cls.AllowFocus = false;
            this.btn_cls.Appearance.Font = new Font("Tahoma", 24F, FontStyle.Bold);
            this.btn_cls.Appearance.Options.UseFont = true;
            this.btn_cls.Location = new Point(202, 48);
            this.btn_cls.Name = "btn_cls";
            this.btn_cls.Size = new Size(60, 55);
            this.btn_cls.TabIndex = 13;
            this.btn_cls.Text = "C";
            this.btn_cls.Click += new EventHandler(this.btn_cls_Click);

            // editKeyboardText
            this.editKeyboardText.Location = new Point(4, 1);
            this.editKeyboardText.Name = "editKeyboardText";
            this.editKeyboardText.Properties.Appearance.Font = new Font("Tahoma", 24F);
            this.editKeyboardText.Properties.Appearance.Options.UseFont = true;
            this.editKeyboardText.Properties.DisplayFormat.FormatString = "n2";
            this.editKeyboardText.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.editKeyboardText.Properties.EditFormat.FormatString = "n2";
            this.editKeyboardText.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.editKeyboardText.Properties.Mask.EditMask = "n2";
            this.editKeyboardText.Properties.Mask.MaskType = MaskType.Numeric;
            this.editKeyboardText.Size = new Size(258, 46);
            this.editKeyboardText.TabIndex = 14;
            this.editKeyboardText.KeyDown += new KeyEventHandler(this.editKeyboardText_KeyDown);

            // btn_tosleV
            this.btn_tosleV.AllowFocus = false;
            this.btn_tosleV.Appearance.Font = new Font("Tahoma", 32F, FontStyle.Bold);
            this.btn_tosleV.Appearance.Options.UseFont = true;
            this.btn_tosleV.Location = new Point(202, 109);
            this.btn_tosleV.Name = "btn_tosleV";
            this.btn_tosleV.Size = new Size(60, 55);
            this.btn_tosleV.TabIndex = 15;
            this.btn_tosleV.Text = "±";
            this.btn_tosleV.Click += new EventHandler(this.btn_tosleV_Click);

            // NumKeyPad
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.btn_tosleV);
            this.Controls.Add(this.editKeyboardText);
            this.Controls.Add(this.btn_cls);
            this.Controls.Add(this.btnDengyu);
            this.Controls.Add(this.btnPoint);
            this.Controls.Add(this.btn8);
            this.Controls.Add(this.btn9);
            this.Controls.Add(this.btn4);
            this.Controls.Add(this.btn5);
            this.Controls.Add(this.btn6);
            this.Controls.Add(this.btn1);
            this.Controls.Add(this.btn2);
            this.Controls.Add(this.btn0);
            this.Controls.Add(this.btn3);
            this.Controls.Add(this.btn7);
            this.Name = "NumKeyPad";
            this.Size = new Size(266, 289);
            ((ISupportInitialize)this.editKeyboardText.Properties).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
