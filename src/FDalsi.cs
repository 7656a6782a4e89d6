/*
 * A dialog that lists the current user's personal certificates that have a private key and lets
 * the user pick one. On Load, NactiPodpisy fills the list and stores each X509Certificate2 in its
 * item's Tag. The OK button's Click handler, Potvrzeni, copies the selected certificate into
 * PouzityPodpis before the dialog closes with OK. In mode 1, PouzityCert then converts that choice
 * into a Cert for PDF signing; in any other mode it returns null.
 */
using System;
using System.Data;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace Poslani
{
    /// <summary>
    /// Správa používaných elektronických podpisů
    /// </summary>
    public class FDalsi : System.Windows.Forms.Form
    {
        public DataSet dsada;
        /// <summary>
        /// Vybraný certifikát po potvrzení (OK)
        /// </summary>
        public X509Certificate2 PouzityPodpis;
        private int Rezim;
        public System.Windows.Forms.ListView seznamPodpisu;
        private System.Windows.Forms.ColumnHeader sloupecKomu;
        private System.Windows.Forms.ColumnHeader sloupecVydal;
        private System.Windows.Forms.ColumnHeader sloupecPlatnost;
        public System.Windows.Forms.Button tlOK;
        private System.Windows.Forms.Button tlStorno;

        /// <summary>
        /// Režim 1 vrací podpis i jako Cert pro podpis PDF
        /// </summary>
        public FDalsi(int rezim)
        {
            Rezim = rezim;
            InitializeComponent();
        }

        /// <summary>
        /// Vybraný podpis pro iTextSharp (jen v režimu 1)
        /// </summary>
        public Cert PouzityCert
        {
            get
            {
                // Each read builds a new Cert, which rebuilds the chain and extracts the key
                // again.
                if ((Rezim == 1) && (PouzityPodpis != null))
                {
                    return new Cert(PouzityPodpis);
                }
                return null;
            }
        }

        private void NactiPodpisy(object sender, EventArgs e)
        {
            X509Store st = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            st.Open(OpenFlags.ReadOnly);
            foreach (X509Certificate2 c in st.Certificates)
            {
                // Certificates without a private key cannot sign, so they are left out of the
                // list.
                if (c.HasPrivateKey)
                {
                    ListViewItem li = new ListViewItem(c.Subject);
                    li.SubItems.Add(c.Issuer);
                    // The expiry date is shown in the current culture's short date format.
                    li.SubItems.Add(c.NotAfter.ToShortDateString());
                    li.Tag = c;
                    seznamPodpisu.Items.Add(li);
                }
            }
            st.Close();
        }

        private void Potvrzeni(object sender, EventArgs e)
        {
            // With nothing selected, PouzityPodpis keeps its earlier value (null on first use),
            // yet the dialog still closes with OK because the button's DialogResult is OK.
            if (seznamPodpisu.SelectedItems.Count > 0)
            {
                PouzityPodpis = (X509Certificate2)seznamPodpisu.SelectedItems[0].Tag;
            }
        }

        private void InitializeComponent()
        {
            this.seznamPodpisu = new System.Windows.Forms.ListView();
            this.sloupecKomu = new System.Windows.Forms.ColumnHeader();
            this.sloupecVydal = new System.Windows.Forms.ColumnHeader();
            this.sloupecPlatnost = new System.Windows.Forms.ColumnHeader();
            this.tlOK = new System.Windows.Forms.Button();
            this.tlStorno = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // seznamPodpisu
            // 
            this.seznamPodpisu.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.sloupecKomu,
            this.sloupecVydal,
            this.sloupecPlatnost});
            this.seznamPodpisu.FullRowSelect = true;
            this.seznamPodpisu.HideSelection = false;
            this.seznamPodpisu.Location = new System.Drawing.Point(12, 12);
            this.seznamPodpisu.MultiSelect = false;
            this.seznamPodpisu.Name = "seznamPodpisu";
            this.seznamPodpisu.Size = new System.Drawing.Size(460, 200);
            this.seznamPodpisu.TabIndex = 0;
            this.seznamPodpisu.View = System.Windows.Forms.View.Details;
            this.sloupecKomu.Text = "Vydáno pro";
            this.sloupecKomu.Width = 190;
            this.sloupecVydal.Text = "Vydavatel";
            this.sloupecVydal.Width = 190;
            this.sloupecPlatnost.Text = "Platnost do";
            this.sloupecPlatnost.Width = 75;
            // 
            // tlOK
            // 
            this.tlOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.tlOK.Location = new System.Drawing.Point(316, 222);
            this.tlOK.Name = "tlOK";
            this.tlOK.Size = new System.Drawing.Size(75, 23);
            this.tlOK.TabIndex = 1;
            this.tlOK.Text = "OK";
            this.tlOK.Click += new System.EventHandler(this.Potvrzeni);
            // 
            // tlStorno
            // 
            this.tlStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.tlStorno.Location = new System.Drawing.Point(397, 222);
            this.tlStorno.Name = "tlStorno";
            this.tlStorno.Size = new System.Drawing.Size(75, 23);
            this.tlStorno.TabIndex = 2;
            this.tlStorno.Text = "Storno";
            // 
            // FDalsi
            // 
            this.AcceptButton = this.tlOK;
            this.CancelButton = this.tlStorno;
            this.ClientSize = new System.Drawing.Size(484, 257);
            this.Controls.Add(this.seznamPodpisu);
            this.Controls.Add(this.tlOK);
            this.Controls.Add(this.tlStorno);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FDalsi";
            this.Text = "Správa používaných elektronických podpisů";
            this.Load += new System.EventHandler(this.NactiPodpisy);
            this.ResumeLayout(false);
        }
    }
}
