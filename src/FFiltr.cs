/*
 * A dialog that turns the address text and the two optional dates into a DataView.RowFilter
 * expression in Dotaz when OK is clicked. Each filled field adds one condition and the conditions
 * are joined with AND, so an empty form leaves Dotaz empty. Storno leaves Dotaz as it was.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace Poslani
{
    /// <summary>
    /// Výběrový filtr archivu odeslané pošty
    /// </summary>
    public class FFiltr : System.Windows.Forms.Form
    {
        /// <summary>
        /// Podmínka pro DataView.RowFilter nad tabulkou Odeslane; prázdná vybere vše
        /// </summary>
        public string Dotaz = "";
        public System.Windows.Forms.TextBox textAdresa;
        public System.Windows.Forms.DateTimePicker datumOd;
        public System.Windows.Forms.DateTimePicker datumDo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.Button tlOK;
        private System.Windows.Forms.Button tlStorno;

        public FFiltr()
        {
            InitializeComponent();
        }

        private void SestavDotaz(object sender, EventArgs e)
        {
            List<string> Podminky = new List<string>();
            if (textAdresa.Text != "")
            {
                // Single quotes are doubled so that a text such as o'brien stays inside the
                // literal; firma gives adresa LIKE '%firma%'.
                Podminky.Add(string.Format("adresa LIKE '%{0}%'", textAdresa.Text.Replace("'", "''")));
            }
            if (datumOd.Checked)
            {
                // Dates are written as #MM/dd/yyyy# in the invariant culture, the literal form
                // RowFilter reads, whatever the user's culture is.
                Podminky.Add(string.Format(CultureInfo.InvariantCulture, "odeslano >= #{0:MM/dd/yyyy}#", datumOd.Value.Date));
            }
            if (datumDo.Checked)
            {
                // Včetně celého posledního dne
                Podminky.Add(string.Format(CultureInfo.InvariantCulture, "odeslano < #{0:MM/dd/yyyy}#", datumDo.Value.Date.AddDays(1)));
            }
            // With one condition Join returns it unchanged; with none it returns an empty string.
            Dotaz = string.Join(" AND ", Podminky);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textAdresa = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.datumOd = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.datumDo = new System.Windows.Forms.DateTimePicker();
            this.tlOK = new System.Windows.Forms.Button();
            this.tlStorno = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "E-mail obsahuje";
            // 
            // textAdresa
            // 
            this.textAdresa.Location = new System.Drawing.Point(135, 12);
            this.textAdresa.Name = "textAdresa";
            this.textAdresa.Size = new System.Drawing.Size(200, 20);
            this.textAdresa.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 44);
            this.label2.Name = "label2";
            this.label2.Text = "Odesláno od";
            // 
            // datumOd
            // 
            this.datumOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datumOd.Location = new System.Drawing.Point(135, 41);
            this.datumOd.Name = "datumOd";
            this.datumOd.ShowCheckBox = true;
            this.datumOd.Checked = false;
            this.datumOd.Size = new System.Drawing.Size(200, 20);
            this.datumOd.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 73);
            this.label3.Name = "label3";
            this.label3.Text = "Odesláno do";
            // 
            // datumDo
            // 
            this.datumDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datumDo.Location = new System.Drawing.Point(135, 70);
            this.datumDo.Name = "datumDo";
            this.datumDo.ShowCheckBox = true;
            this.datumDo.Checked = false;
            this.datumDo.Size = new System.Drawing.Size(200, 20);
            this.datumDo.TabIndex = 2;
            // 
            // tlOK
            // 
            this.tlOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.tlOK.Location = new System.Drawing.Point(179, 105);
            this.tlOK.Name = "tlOK";
            this.tlOK.Size = new System.Drawing.Size(75, 23);
            this.tlOK.TabIndex = 3;
            this.tlOK.Text = "OK";
            this.tlOK.Click += new System.EventHandler(this.SestavDotaz);
            // 
            // tlStorno
            // 
            this.tlStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.tlStorno.Location = new System.Drawing.Point(260, 105);
            this.tlStorno.Name = "tlStorno";
            this.tlStorno.Size = new System.Drawing.Size(75, 23);
            this.tlStorno.TabIndex = 4;
            this.tlStorno.Text = "Storno";
            // 
            // FFiltr
            // 
            this.AcceptButton = this.tlOK;
            this.CancelButton = this.tlStorno;
            this.ClientSize = new System.Drawing.Size(350, 140);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textAdresa);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.datumOd);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.datumDo);
            this.Controls.Add(this.tlOK);
            this.Controls.Add(this.tlStorno);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FFiltr";
            this.Text = "Filtr odeslané pošty";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
