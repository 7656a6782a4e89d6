/*
 * Builds a MIME multipart message from the form's recipient, subject, attachment path and text,
 * saves it as zprava.eml in the current working directory, and then asks the system to open it.
 * VytvorEML drives the work: it recreates the file and appends the header lines from Hlavicka1 and
 * the text part from TeloZpravy2. When an attachment path is given, it also appends the base64
 * part from Priloha3 and then the closing boundary. All the parts share one boundary string.
 * Prekodovani strips the recipient to ASCII and Bajty reads the attachment whole; OtevriForm runs
 * on Load and only sets tooltips.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Poslani
{
    /// <summary>
    /// Třída zprostředkující tvorbu zprávy
    /// </summary>
    public class FDetail : System.Windows.Forms.Form
    {
        /// <summary>
        /// Dispose checks this, but InitializeComponent never assigns it, so it stays null and only
        /// the base form's disposal runs.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button3;
        public System.Windows.Forms.CheckBox cbPodpis;
        /// <summary>
        /// These public controls are what VytvorEML reads: textAdresat, textVec, textPrilohy and
        /// Oznameni become the To, Subject, attachment and body of the message.
        /// </summary>
        public System.Windows.Forms.TextBox textVec;
        public System.Windows.Forms.TextBox textPrilohy;
        public System.Windows.Forms.TextBox textAdresat;
        public System.Windows.Forms.CheckBox cbPoslat;
        public System.Windows.Forms.RichTextBox Oznameni;
        private System.Windows.Forms.Button button1;

        public FDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Metoda ukládající informace z boxů do souboru eml a jeho následné otevření
        /// </summary>
        public void VytvorEML()
        {
            System.IO.Stream DSgener = null;
            string FileName = @"zprava.eml";
            // Both branches leave an empty zprava.eml in the working directory, so the appends
            // below always start from an empty file.
            if (!System.IO.File.Exists(FileName))
            {
                DSgener = System.IO.File.Create(FileName);
                DSgener.Close();
            }
            else
            {
                System.IO.File.Delete(FileName);
                DSgener = System.IO.File.Create(FileName);
                DSgener.Close();
            }
            // Parts open with "--" plus this value, and the message ends with "--", this value and
            // "--", so the header's boundary parameter must match it exactly.
            string Hranice = "----=_NextPart_000_0005_";
            // File.AppendText writes UTF-8, which matches the charset and 8bit encoding declared
            // for the text part.
            System.IO.StreamWriter sw1 = System.IO.File.AppendText(FileName);

            #region "Ukládání do souboru eml"
            // If any step throws, for example Bajty on a missing attachment file, finally still
            // closes the writer, and the exception skips VytvorBat and Spust.
            try
            {
                //Hlavicka
                string[] Hlavicka = Hlavicka1(Hranice);
                foreach (string s in Hlavicka)
                {
                    sw1.WriteLine(s);
                }
                //Tělo zprávy
                string[] Zprava = TeloZpravy2("--" + Hranice);
                foreach (string s in Zprava)
                {
                    sw1.WriteLine(s);
                }

                //Příloha
                if (textPrilohy.Text != "")
                {
                    // Any non-empty text counts as a file path; its file name goes into the
                    // headers and its full contents are read.
                    string[] Prilohy = Priloha3("--" + Hranice, textPrilohy.Text);
                    foreach (string s in Prilohy)
                    {
                        sw1.WriteLine(s);
                    }
                }
                // The closing delimiter ends the multipart body.
                sw1.WriteLine("--" + Hranice + "--");
            }
            finally
            {
                sw1.Close();
            }
            #endregion

            // This runs only after the writer is closed, so the file that gets opened is complete.
            VytvorBat(FileName);
            Spust(FileName);


        }



        #region "Hlavička zprávy"
        /// <summary>
        /// Metoda pro vytvoření hlavičky zprávy
        /// </summary>
        /// <param name="Hranice">Formát odděluících řádků mezi částmi</param>
        /// <returns>Pole stringů znázorňující řádky hlavičky zprávy</returns>
        private string[] Hlavicka1(string Hranice)
        {
            // The last entry is a NewLine passed to WriteLine, which produces the empty line that
            // ends the header block.
            string[] Hlavicka = new string[9];
            // Trailing spaces are trimmed and the recipient is reduced to ASCII by Prekodovani, so
            // "Novák" is written as "Novak".
            Hlavicka[0] = "To: \""+Prekodovani(textAdresat.Text.TrimEnd(' '))+"\"" ;
            // The subject's UTF-8 bytes are Q-encoded: ASCII letters and digits stay, every other
            // byte is written as "=XX".
            Hlavicka[1] = "Subject: =?utf-8?Q?" + string.Concat(Encoding.UTF8.GetBytes(this.textVec.Text).Select(b => b < 128 && char.IsLetterOrDigit((char)b) ? ((char)b).ToString() : "=" + b.ToString("X2"))) + "?=";
            Hlavicka[2] = "MIME-Version: 1.0";
            // Declares the boundary that the lines from TeloZpravy2 and Priloha3 use to start
            // their parts.
            Hlavicka[3] = "Content-Type: multipart/mixed; boundary=\"" + Hranice + "\"";
            Hlavicka[4] = "X-Priority: 3";
            Hlavicka[5] = "X-MSMail-Priority: Normal";
            Hlavicka[6] = "X-Unsent: 1";
            Hlavicka[7] = "X-MimeOLE: Produced By Microsoft MimeOLE V6.0.6001.18049";
            Hlavicka[8] = System.Environment.NewLine;
            return Hlavicka;
        }

        /// <summary>
        /// Metoda pro vytvoření těla zprávy
        /// </summary>
        /// <param name="Hranice">Formát odděluících řádků mezi částmi</param>
        /// <returns>Pole stringů znázorňující řádky těla zprávy</returns>
        private string[] TeloZpravy2(string Hranice)
        {
            // Index 6 is never set, and StreamWriter.WriteLine with a null string writes only a
            // line break, which gives the empty line between the part headers and the text at
            // index 7.
            string[] Zprava = new string[9];
            Zprava[0] = Hranice;
            Zprava[1] = "Content-Type: text/plain;";
            Zprava[2] = "    format = flowed;";
            Zprava[3] = "    charset = \"utf-8\";";
            Zprava[4] = "    reply-type = original";
            // The text at index 7 is written as is, with no encoding step, in the UTF-8 of the
            // writer.
            Zprava[5] = "Content-Transfer-Encoding: 8bit";
            Zprava[7] = Oznameni.Text;
            Zprava[8] = System.Environment.NewLine;
            return Zprava;
        }

        /// <summary>
        /// Metoda pro vytvoření přílohy
        /// </summary>
        /// <param name="Hranice">Formát odděluících řádků mezi částmi</param>
        /// <param name="JmSouboru">Cestu k souboru</param>
        /// <returns>Pole stringů znázorňující řádky přílohy</returns>
        private string[] Priloha3(string Hranice, string JmSouboru)
        {
            // Indexes 4, 6, 7 and 8 stay null and are written as empty lines; index 4 is the one
            // that separates the part headers from the base64 data.
            string[] Priloha = new string[9];
            Priloha[0] = Hranice;
            // Only the file name appears in the headers; the full path is used only to read the
            // bytes.
            string Jmeno = System.IO.Path.GetFileName(JmSouboru);
            Priloha[1] = "Content-Type: application/octet-stream;name=\"" + Jmeno + "\"";
            Priloha[2] = "Content-Transfer-Encoding: base64";
            Priloha[3] = "Content-Disposition: attachment;filename=\"" + Jmeno + "\"";
            string StrPriloha = Convert.ToBase64String(Bajty(JmSouboru));
            // Integer division: 200 characters give 2 full lines.
            int PocetK = StrPriloha.Length / 76;

            for (int a = 1; a <= PocetK; a++)
            {
                // Each inserted NewLine adds its length (two characters on Windows), so the a-th
                // 76-character boundary sits at 76a + NewLine.Length(a-1). When the length is an
                // exact multiple of 76, the last insert lands at the end and leaves a trailing
                // line break.
                int poz = 76 * a + (a - 1) * System.Environment.NewLine.Length;
                // For a 200-character string, the inserts go at 76 and 154, giving lines of 76, 76
                // and 48 characters.
                StrPriloha = StrPriloha.Insert(poz, System.Environment.NewLine);
            }
            Priloha[5] = StrPriloha;

            return Priloha;
        }
        #endregion
        #region "Práce se souborem"

        /// <summary>
        /// Metoda pro vytvoření dávky - zapsání jména souboru zprávy do souboru m.bat
        /// </summary>
        /// <param name="JmSouboru">Cesta k souboru zprávy</param>
        private void VytvorBat(string JmSouboru)
        {
            // The file is created in the working directory and overwritten on each call; it holds
            // only the message file name, with no line break after it.
            System.IO.StreamWriter Bat = new System.IO.StreamWriter("m.bat");
            Bat.Write(JmSouboru);
            Bat.Close();
        }

        private void Spust(string JmSouboru)
        {
            // Outside Unix, the .eml path itself is started as the process, relying on .NET
            // Framework's default shell execution to open it with its associated program.
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = JmSouboru;
            // Mono opens no document by its type ("Access denied"); on Unix xdg-open opens the file.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                proc.StartInfo.FileName = "xdg-open";
                proc.StartInfo.Arguments = "\"" + JmSouboru + "\"";
            }
            proc.Start();
        }
        #endregion
        #region "Převod z Unicodu do Ascii"

        /// <summary>
        /// Převod z Unicode do Ascii
        /// </summary>
        /// <param name="Vstup"> Vstupní řetěz</param>
        /// <returns>Vrací řetězec v podobě Ascii</returns>
        private string Prekodovani(string Vstup)
        {
            // FormD splits each letter from its diacritic and ASCII drops the diacritic, so 'č'
            // becomes 'c'. Other characters that ASCII cannot map are dropped too.
            System.Text.Encoding Puvodni = System.Text.Encoding.GetEncoding("us-ascii", new EncoderReplacementFallback(""), new DecoderReplacementFallback(""));
            byte[] unicode = Puvodni.GetBytes(Vstup.Normalize(NormalizationForm.FormD));
            // The ASCII encoding gives exactly one byte per kept character, so the array has one
            // char per byte.
            char[] Ascii = new char[unicode.Length];
            for (int a = 0; a <= unicode.Length - 1; a++)
            {
                // Each byte becomes the char with the same code (0–127).
                Ascii[a] = (char)unicode[a];
            }
            return new string(Ascii);
        }

        /// <summary>
        /// Metoda pro Čtení Souboru
        /// </summary>
        /// <param name="JmSouboru">Cesta k souboru</param>
        /// <returns>Vrací pole bajtů</returns>
        private byte[] Bajty(string JmSouboru)
        {
            System.IO.FileStream fStream = new System.IO.FileStream(JmSouboru, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            try
            {
                // The array is sized to the whole file, so the attachment is held in memory in one
                // piece before base64 conversion.
                byte[] bajty = new byte[fStream.Length];
                fStream.Read(bajty, 0, (int)fStream.Length);

                return bajty;
            }
            finally
            {
                fStream.Close();
            }
        }
        #endregion

        //Nastavení nápověd tlačítek
        private void OtevriForm(object sender, System.EventArgs e)
        {
            // A new ToolTip is created on each Load, shows after half a second and hides after
            // three seconds.
            System.Windows.Forms.ToolTip tt = new System.Windows.Forms.ToolTip();
            tt.AutoPopDelay = 3000;
            tt.InitialDelay = 500;
            tt.SetToolTip(button1, "Zobrazenou zprávu vložit do vašeho klienta el.pošty");
            tt.SetToolTip(button6, "Potvrzení");
            tt.SetToolTip(button3, "Odvolání");

        }
        #region "Generovaný kód"
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Poslani.FDetail));
            this.cbPodpis = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textVec = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.Oznameni = new System.Windows.Forms.RichTextBox();
            this.textPrilohy = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textAdresat = new System.Windows.Forms.TextBox();
            this.cbPoslat = new System.Windows.Forms.CheckBox();
            this.button6 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbPodpis
            // 
            this.cbPodpis.AutoSize = true;
            this.cbPodpis.BackColor = System.Drawing.Color.Transparent;
            this.cbPodpis.Location = new System.Drawing.Point(135, 97);
            this.cbPodpis.Name = "cbPodpis";
            this.cbPodpis.Size = new System.Drawing.Size(166, 17);
            this.cbPodpis.TabIndex = 29;
            this.cbPodpis.Text = "Podepsat zprávu elektronicky";
            this.cbPodpis.UseVisualStyleBackColor = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 67);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(26, 13);
            this.label7.TabIndex = 28;
            this.label7.Text = "Věc";
            // 
            // textVec
            // 
            this.textVec.Location = new System.Drawing.Point(135, 64);
            this.textVec.Name = "textVec";
            this.textVec.Size = new System.Drawing.Size(267, 20);
            this.textVec.TabIndex = 27;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 124);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 26;
            this.label4.Text = "Text zprávy";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Přílohy";
            // 
            // Oznameni
            // 
            this.Oznameni.Location = new System.Drawing.Point(44, 152);
            this.Oznameni.Name = "Oznameni";
            this.Oznameni.Size = new System.Drawing.Size(360, 103);
            this.Oznameni.TabIndex = 24;
            this.Oznameni.Text = "";
            // 
            // textPrilohy
            // 
            this.textPrilohy.Location = new System.Drawing.Point(135, 38);
            this.textPrilohy.Name = "textPrilohy";
            this.textPrilohy.Size = new System.Drawing.Size(267, 20);
            this.textPrilohy.TabIndex = 23;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 31;
            this.label1.Text = "Adresát";
            // 
            // textAdresat
            // 
            this.textAdresat.Location = new System.Drawing.Point(135, 12);
            this.textAdresat.Name = "textAdresat";
            this.textAdresat.Size = new System.Drawing.Size(267, 20);
            this.textAdresat.TabIndex = 30;
            // 
            // cbPoslat
            // 
            this.cbPoslat.AutoSize = true;
            this.cbPoslat.BackColor = System.Drawing.Color.Transparent;
            this.cbPoslat.Location = new System.Drawing.Point(135, 120);
            this.cbPoslat.Name = "cbPoslat";
            this.cbPoslat.Size = new System.Drawing.Size(100, 17);
            this.cbPoslat.TabIndex = 32;
            this.cbPoslat.Text = "Odeslat zprávu ";
            this.cbPoslat.UseVisualStyleBackColor = false;
            // 
            // button6
            // 
            this.button6.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button6.Location = new System.Drawing.Point(235, 281);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(75, 23);
            this.button6.TabIndex = 34;
            this.button6.Text = "OK";
            this.button6.UseVisualStyleBackColor = true;            
            // 
            // button3
            // 
            this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button3.Location = new System.Drawing.Point(327, 281);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 33;
            this.button3.Text = "Storno";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.button1.Location = new System.Drawing.Point(135, 281);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 35;
            this.button1.Text = "Klient pošty";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // FDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Posilac.Properties.Resources.Search;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(416, 316);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.cbPoslat);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textAdresat);
            this.Controls.Add(this.cbPodpis);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textVec);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.Oznameni);
            this.Controls.Add(this.textPrilohy);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FDetail";
            this.Text = "Detail zprávy";
            this.Load += new System.EventHandler(this.OtevriForm);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
