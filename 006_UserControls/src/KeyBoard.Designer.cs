namespace User_Controls
{
    sealed partial class KeyBoard
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.bt_1 = new DevExpress.XtraEditors.SimpleButton();
            this.bt_2 = new DevExpress.XtraEditors.SimpleButton();
            this.bt_3 = new DevExpress.XtraEditors.SimpleButton();
            this.bt_4 = new DevExpress.XtraEditors.SimpleButton();
            this.bt_5 = new DevExpress.XtraEditors.SimpleButton();
            this.bt_6 = new DevExpress.XtraEditors.SimpleButton();
            this.bt_7 = new DevExpress.XtraEditors.SimpleButton();
            this.bt_8 = new DevExpress.XtraEditors.SimpleButton();
            this.bt_9 = new DevExpress.XtraEditors.SimpleButton();
            this.bt_0 = new DevExpress.XtraEditors.SimpleButton();
            this.bt_sz = new DevExpress.XtraEditors.SimpleButton();
            this.bt_dach = new DevExpress.XtraEditors.SimpleButton();
            this.bt_q = new DevExpress.XtraEditors.SimpleButton();
            this.bt_w = new DevExpress.XtraEditors.SimpleButton();
            this.bt_e = new DevExpress.XtraEditors.SimpleButton();
            this.bt_r = new DevExpress.XtraEditors.SimpleButton();
            this.bt_t = new DevExpress.XtraEditors.SimpleButton();
            this.bt_z = new DevExpress.XtraEditors.SimpleButton();
            this.bt_u = new DevExpress.XtraEditors.SimpleButton();
            this.bt_i = new DevExpress.XtraEditors.SimpleButton();
            this.bt_o = new DevExpress.XtraEditors.SimpleButton();
            this.bt_p = new DevExpress.XtraEditors.SimpleButton();
            this.bt_ue = new DevExpress.XtraEditors.SimpleButton();
            this.bt_plus = new DevExpress.XtraEditors.SimpleButton();
            this.bt_gg = new DevExpress.XtraEditors.SimpleButton();
            this.bt_a = new DevExpress.XtraEditors.SimpleButton();
            this.bt_s = new DevExpress.XtraEditors.SimpleButton();
            this.bt_d = new DevExpress.XtraEditors.SimpleButton();
            this.bt_f = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // bt_1
            // 
            this.bt_1.AllowFocus = false;
            this.bt_1.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_1.Appearance.Options.UseFont = true;
            this.bt_1.Location = new System.Drawing.Point(3, 3);
            this.bt_1.Name = "bt_1";
            this.bt_1.Size = new System.Drawing.Size(40, 40);
            this.bt_1.TabIndex = 1;
            this.bt_1.Text = "1";
            this.bt_1.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_2
            // 
            this.bt_2.AllowFocus = false;
            this.bt_2.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_2.Appearance.Options.UseFont = true;
            this.bt_2.Location = new System.Drawing.Point(371, 49);
            this.bt_2.Name = "bt_2";
            this.bt_2.Size = new System.Drawing.Size(40, 40);
            this.bt_2.TabIndex = 2;
            this.bt_2.Text = "m";
            this.bt_2.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_3
            // 
            this.bt_3.AllowFocus = false;
            this.bt_3.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_3.Appearance.Options.UseFont = true;
            this.bt_3.Location = new System.Drawing.Point(325, 49);
            this.bt_3.Name = "bt_3";
            this.bt_3.Size = new System.Drawing.Size(40, 40);
            this.bt_3.TabIndex = 3;
            this.bt_3.Text = "n";
            this.bt_3.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_4
            // 
            this.bt_4.AllowFocus = false;
            this.bt_4.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_4.Appearance.Options.UseFont = true;
            this.bt_4.Location = new System.Drawing.Point(279, 49);
            this.bt_4.Name = "bt_4";
            this.bt_4.Size = new System.Drawing.Size(40, 40);
            this.bt_4.TabIndex = 4;
            this.bt_4.Text = "b";
            this.bt_4.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_5
            // 
            this.bt_5.AllowFocus = false;
            this.bt_5.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_5.Appearance.Options.UseFont = true;
            this.bt_5.Location = new System.Drawing.Point(233, 49);
            this.bt_5.Name = "bt_5";
            this.bt_5.Size = new System.Drawing.Size(40, 40);
            this.bt_5.TabIndex = 5;
            this.bt_5.Text = "v";
            this.bt_5.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_6
            // 
            this.bt_6.AllowFocus = false;
            this.bt_6.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_6.Appearance.Options.UseFont = true;
            this.bt_6.Location = new System.Drawing.Point(187, 49);
            this.bt_6.Name = "bt_6";
            this.bt_6.Size = new System.Drawing.Size(40, 40);
            this.bt_6.TabIndex = 6;
            this.bt_6.Text = "c";
            this.bt_6.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_7
            // 
            this.bt_7.AllowFocus = false;
            this.bt_7.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_7.Appearance.Options.UseFont = true;
            this.bt_7.Location = new System.Drawing.Point(141, 49);
            this.bt_7.Name = "bt_7";
            this.bt_7.Size = new System.Drawing.Size(40, 40);
            this.bt_7.TabIndex = 7;
            this.bt_7.Text = "x";
            this.bt_7.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_8
            // 
            this.bt_8.AllowFocus = false;
            this.bt_8.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_8.Appearance.Options.UseFont = true;
            this.bt_8.Location = new System.Drawing.Point(95, 49);
            this.bt_8.Name = "bt_8";
            this.bt_8.Size = new System.Drawing.Size(40, 40);
            this.bt_8.TabIndex = 8;
            this.bt_8.Text = "z";
            this.bt_8.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_9
            // 
            this.bt_9.AllowFocus = false;
            this.bt_9.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_9.Appearance.Options.UseFont = true;
            this.bt_9.Location = new System.Drawing.Point(49, 49);
            this.bt_9.Name = "bt_9";
            this.bt_9.Size = new System.Drawing.Size(40, 40);
            this.bt_9.TabIndex = 9;
            this.bt_9.Text = "y";
            this.bt_9.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_0
            // 
            this.bt_0.AllowFocus = false;
            this.bt_0.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_0.Appearance.Options.UseFont = true;
            this.bt_0.Location = new System.Drawing.Point(3, 49);
            this.bt_0.Name = "bt_0";
            this.bt_0.Size = new System.Drawing.Size(40, 40);
            this.bt_0.TabIndex = 10;
            this.bt_0.Text = "ß";
            this.bt_0.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_sz
            // 
            this.bt_sz.AllowFocus = false;
            this.bt_sz.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_sz.Appearance.Options.UseFont = true;
            this.bt_sz.Location = new System.Drawing.Point(419, 3);
            this.bt_sz.Name = "bt_sz";
            this.bt_sz.Size = new System.Drawing.Size(40, 40);
            this.bt_sz.TabIndex = 11;
            this.bt_sz.Text = "q";
            this.bt_sz.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_dach
            // 
            this.bt_dach.AllowFocus = false;
            this.bt_dach.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_dach.Appearance.Options.UseFont = true;
            this.bt_dach.Location = new System.Drawing.Point(373, 3);
            this.bt_dach.Name = "bt_dach";
            this.bt_dach.Size = new System.Drawing.Size(40, 40);
            this.bt_dach.TabIndex = 12;
            this.bt_dach.Text = "x1";
            this.bt_dach.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_q
            // 
            this.bt_q.AllowFocus = false;
            this.bt_q.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_q.Appearance.Options.UseFont = true;
            this.bt_q.Location = new System.Drawing.Point(327, 3);
            this.bt_q.Name = "bt_q";
            this.bt_q.Size = new System.Drawing.Size(40, 40);
            this.bt_q.TabIndex = 13;
            this.bt_q.Text = "1";
            this.bt_q.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_w
            // 
            this.bt_w.AllowFocus = false;
            this.bt_w.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_w.Appearance.Options.UseFont = true;
            this.bt_w.Location = new System.Drawing.Point(279, 3);
            this.bt_w.Name = "bt_w";
            this.bt_w.Size = new System.Drawing.Size(40, 40);
            this.bt_w.TabIndex = 14;
            this.bt_w.Text = "2";
            this.bt_w.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_e
            // 
            this.bt_e.AllowFocus = false;
            this.bt_e.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_e.Appearance.Options.UseFont = true;
            this.bt_e.Location = new System.Drawing.Point(233, 3);
            this.bt_e.Name = "bt_e";
            this.bt_e.Size = new System.Drawing.Size(40, 40);
            this.bt_e.TabIndex = 15;
            this.bt_e.Text = "3";
            this.bt_e.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_r
            // 
            this.bt_r.AllowFocus = false;
            this.bt_r.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_r.Appearance.Options.UseFont = true;
            this.bt_r.Location = new System.Drawing.Point(187, 3);
            this.bt_r.Name = "bt_r";
            this.bt_r.Size = new System.Drawing.Size(40, 40);
            this.bt_r.TabIndex = 16;
            this.bt_r.Text = "4";
            this.bt_r.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_t
            // 
            this.bt_t.AllowFocus = false;
            this.bt_t.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_t.Appearance.Options.UseFont = true;
            this.bt_t.Location = new System.Drawing.Point(141, 3);
            this.bt_t.Name = "bt_t";
            this.bt_t.Size = new System.Drawing.Size(40, 40);
            this.bt_t.TabIndex = 17;
            this.bt_t.Text = "5";
            this.bt_t.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_z
            // 
            this.bt_z.AllowFocus = false;
            this.bt_z.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_z.Appearance.Options.UseFont = true;
            this.bt_z.Location = new System.Drawing.Point(95, 3);
            this.bt_z.Name = "bt_z";
            this.bt_z.Size = new System.Drawing.Size(40, 40);
            this.bt_z.TabIndex = 18;
            this.bt_z.Text = "6";
            this.bt_z.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_u
            // 
            this.bt_u.AllowFocus = false;
            this.bt_u.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_u.Appearance.Options.UseFont = true;
            this.bt_u.Location = new System.Drawing.Point(49, 3);
            this.bt_u.Name = "bt_u";
            this.bt_u.Size = new System.Drawing.Size(40, 40);
            this.bt_u.TabIndex = 19;
            this.bt_u.Text = "7";
            this.bt_u.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_i
            // 
            this.bt_i.AllowFocus = false;
            this.bt_i.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_i.Appearance.Options.UseFont = true;
            this.bt_i.Location = new System.Drawing.Point(281, 95);
            this.bt_i.Name = "bt_i";
            this.bt_i.Size = new System.Drawing.Size(40, 40);
            this.bt_i.TabIndex = 20;
            this.bt_i.Text = "t";
            this.bt_i.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_o
            // 
            this.bt_o.AllowFocus = false;
            this.bt_o.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_o.Appearance.Options.UseFont = true;
            this.bt_o.Location = new System.Drawing.Point(235, 95);
            this.bt_o.Name = "bt_o";
            this.bt_o.Size = new System.Drawing.Size(40, 40);
            this.bt_o.TabIndex = 21;
            this.bt_o.Text = "s";
            this.bt_o.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_p
            // 
            this.bt_p.AllowFocus = false;
            this.bt_p.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_p.Appearance.Options.UseFont = true;
            this.bt_p.Location = new System.Drawing.Point(189, 95);
            this.bt_p.Name = "bt_p";
            this.bt_p.Size = new System.Drawing.Size(40, 40);
            this.bt_p.TabIndex = 22;
            this.bt_p.Text = "r";
            this.bt_p.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_ue
            // 
            this.bt_ue.AllowFocus = false;
            this.bt_ue.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_ue.Appearance.Options.UseFont = true;
            this.bt_ue.Location = new System.Drawing.Point(143, 95);
            this.bt_ue.Name = "bt_ue";
            this.bt_ue.Size = new System.Drawing.Size(40, 40);
            this.bt_ue.TabIndex = 23;
            this.bt_ue.Text = "u";
            this.bt_ue.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_plus
            // 
            this.bt_plus.AllowFocus = false;
            this.bt_plus.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_plus.Appearance.Options.UseFont = true;
            this.bt_plus.Location = new System.Drawing.Point(97, 95);
            this.bt_plus.Name = "bt_plus";
            this.bt_plus.Size = new System.Drawing.Size(40, 40);
            this.bt_plus.TabIndex = 24;
            this.bt_plus.Text = "8";
            this.bt_plus.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_gg
            // 
            this.bt_gg.AllowFocus = false;
            this.bt_gg.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_gg.Appearance.Options.UseFont = true;
            this.bt_gg.Location = new System.Drawing.Point(51, 95);
            this.bt_gg.Name = "bt_gg";
            this.bt_gg.Size = new System.Drawing.Size(40, 40);
            this.bt_gg.TabIndex = 25;
            this.bt_gg.Text = "9";
            this.bt_gg.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_a
            // 
            this.bt_a.AllowFocus = false;
            this.bt_a.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_a.Appearance.Options.UseFont = true;
            this.bt_a.Location = new System.Drawing.Point(5, 95);
            this.bt_a.Name = "bt_a";
            this.bt_a.Size = new System.Drawing.Size(40, 40);
            this.bt_a.TabIndex = 26;
            this.bt_a.Text = "0";
            this.bt_a.Click += new System.EventHandler(this.bt_OnClick);
            // 
            // bt_s
            // 
            this.bt_s.AllowFocus = false;
            this.bt_s.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_s.Appearance.Options.UseFont = true;
            this.bt_s.Location = new System.Drawing.Point(3, 141);
            this.bt_s.Name = "bt_s";
            this.bt_s.Size = new System.Drawing.Size(456, 40);
            this.bt_s.TabIndex = 27;
            this.bt_s.Text = "space";
            this.bt_s.Click += new System.EventHandler(this.bt_space_OnClick);
            // 
            // bt_d
            // 
            this.bt_d.AllowFocus = false;
            this.bt_d.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_d.Appearance.Options.UseFont = true;
            this.bt_d.Location = new System.Drawing.Point(327, 95);
            this.bt_d.Name = "bt_d";
            this.bt_d.Size = new System.Drawing.Size(132, 40);
            this.bt_d.TabIndex = 28;
            this.bt_d.Text = "enter";
            this.bt_d.Click += new System.EventHandler(this.bt_enter_OnClick);
            // 
            // bt_f
            // 
            this.bt_f.AllowFocus = false;
            this.bt_f.Appearance.Font = new System.Drawing.Font("English", 24F, System.Drawing.FontStyle.Bold);
            this.bt_f.Appearance.Options.UseFont = true;
            this.bt_f.Image = global::User_Controls.Resource1.arrow_left_blue1;
            this.bt_f.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.bt_f.Location = new System.Drawing.Point(417, 49);
            this.bt_f.Name = "bt_f";
            this.bt_f.Size = new System.Drawing.Size(40, 40);
            this.bt_f.TabIndex = 29;
            this.bt_f.Click += new System.EventHandler(this.bt_back_OnClick);
            // 
            // KeyBoard
            // 
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.bt_f);
            this.Controls.Add(this.bt_d);
            this.Controls.Add(this.bt_s);
            this.Controls.Add(this.bt_a);
            this.Controls.Add(this.bt_gg);
            this.Controls.Add(this.bt_plus);
            this.Controls.Add(this.bt_ue);
            this.Controls.Add(this.bt_p);
            this.Controls.Add(this.bt_o);
            this.Controls.Add(this.bt_i);
            this.Controls.Add(this.bt_u);
            this.Controls.Add(this.bt_z);
            this.Controls.Add(this.bt_t);
            this.Controls.Add(this.bt_r);
            this.Controls.Add(this.bt_e);
            this.Controls.Add(this.bt_w);
            this.Controls.Add(this.bt_q);
            this.Controls.Add(this.bt_dach);
            this.Controls.Add(this.bt_sz);
            this.Controls.Add(this.bt_0);
            this.Controls.Add(this.bt_9);
            this.Controls.Add(this.bt_8);
            this.Controls.Add(this.bt_7);
            this.Controls.Add(this.bt_6);
            this.Controls.Add(this.bt_5);
            this.Controls.Add(this.bt_4);
            this.Controls.Add(this.bt_3);
            this.Controls.Add(this.bt_2);
            this.Controls.Add(this.bt_1);
            this.Name = "KeyBoard";
            this.Size = new System.Drawing.Size(464, 185);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton bt_1;
        private DevExpress.XtraEditors.SimpleButton bt_2;
        private DevExpress.XtraEditors.SimpleButton bt_3;
        private DevExpress.XtraEditors.SimpleButton bt_4;
        private DevExpress.XtraEditors.SimpleButton bt_5;
        private DevExpress.XtraEditors.SimpleButton bt_6;
        private DevExpress.XtraEditors.SimpleButton bt_7;
        private DevExpress.XtraEditors.SimpleButton bt_8;
        private DevExpress.XtraEditors.SimpleButton bt_9;
        private DevExpress.XtraEditors.SimpleButton bt_0;
        private DevExpress.XtraEditors.SimpleButton bt_sz;
        private DevExpress.XtraEditors.SimpleButton bt_dach;
        private DevExpress.XtraEditors.SimpleButton bt_q;
        private DevExpress.XtraEditors.SimpleButton bt_w;
        private DevExpress.XtraEditors.SimpleButton bt_e;
        private DevExpress.XtraEditors.SimpleButton bt_r;
        private DevExpress.XtraEditors.SimpleButton bt_t;
        private DevExpress.XtraEditors.SimpleButton bt_z;
        private DevExpress.XtraEditors.SimpleButton bt_u;
        private DevExpress.XtraEditors.SimpleButton bt_i;
        private DevExpress.XtraEditors.SimpleButton bt_o;
        private DevExpress.XtraEditors.SimpleButton bt_p;
        private DevExpress.XtraEditors.SimpleButton bt_ue;
        private DevExpress.XtraEditors.SimpleButton bt_plus;
        private DevExpress.XtraEditors.SimpleButton bt_gg;
        private DevExpress.XtraEditors.SimpleButton bt_a;
        private DevExpress.XtraEditors.SimpleButton bt_s;
        private DevExpress.XtraEditors.SimpleButton bt_d;
        private DevExpress.XtraEditors.SimpleButton bt_f;
    }
}
