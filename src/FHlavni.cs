/*
 * Holds the main window of a batch mail sender built around one DataSet, `dsada`. On Load it reads
 * `posta2.dtd` and `posta2.xml` from the executable's folder, fills the parameter fields from the
 * `Params` row and picks a start mode from the command line. The `Posta` table holds queued
 * messages shown in `mrizPosta`; it is filled by an XML import that matches PDF names in the
 * source folder, copies them under a masked name into the archive folder and marks those rows for
 * sending. Sending walks the marked rows and sends each over SMTP, signed when a certificate is
 * chosen, then appends every successful send to the `Odeslane` archive, which the second tab shows
 * through `Zdroj1`. `Zavri` writes the parameters back and saves the whole set to the same two
 * files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using Cpi.Net.SecureMail;
using iTextSharp.text.pdf;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Xsl;
using System.Diagnostics;
using Microsoft.Win32;







namespace Poslani
{
    public partial class FHlavni : Form
    {

        /// <summary>
        /// The one data store shared by every handler here and handed to each `FDalsi` dialog. It
        /// holds `Params` (row 0 only), `Posta` (the queue), `Odeslane` (the archive) and `Odber`.
        /// It stays null until `OtevreniOkna` runs on Load, so no handler can work before the form
        /// is shown.
        /// </summary>
        public DataSet dsada;

        /// <summary>
        /// The binding source behind the archive grid and its detail fields. `upravaMrizky1`
        /// creates it over the `Odeslane` table, and `Pohled` later swaps its data source to a
        /// filtered `DataView`. `TiskOdeslanych` tests for that swap.
        /// </summary>
        private BindingSource Zdroj1;

        /// <summary>
        /// These binding fields keep the bindings created in `upravaMrizky1` that tie each archive
        /// detail control to a column of `Zdroj1`.
        /// </summary>
        private Binding spAdresa1;

        private Binding spPriloha1;

        private Binding spObsah1;

        private Binding spPoslat1;

        private Binding spVec1;

        private Binding spVytvoreno1;

        private Binding spOdeslano1;

        /// <summary>
        /// The start mode set by `NactiArgumenty`. 0 means no argument, 1 means an XML file to
        /// import, 2 means several arguments, and 3 means a `~`-prefixed message file. `Zavri`
        /// saves folders, subject, text, mask and signing only in modes 0 and 1.
        /// </summary>
        public uint Spusteno;
            
        /// <summary>
        /// Only builds the controls. Data loading happens in the Load handler `OtevreniOkna`, so
        /// `dsada` stays null until the window is shown.
        /// </summary>
        public FHlavni()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Serves `button5` (queue tab), `button51` (archive tab) and the F10 key, and tells them
        /// apart by the sender button's `Name`. A sender that is not a `Button` does nothing.
        /// </summary>
        private void Pdf(object sender, EventArgs e)
        {
            if (sender is Button)
            {
                bool ver = false;
                string slp;
                string pdfod;
                
                // Opens the attachment of every selected queue row in turn. `OtevriPDF` waits for
                // the viewer to exit, so each file opens only after the previous viewer is closed.
                if ((sender as Button).Name == "button5")
                {
                    foreach (DataGridViewRow r in mrizPosta.Rows)
                    {
                        if (r.Selected)
                        {
                            slp = string.Format("{0}", r.Cells["Priloha"].Value);
                            OtevriPDF(slp);
                            ver = true;
                        }
                    }
                    // Returning here keeps the second, generic warning below from also showing
                    // when nothing was selected.
                    if (!ver)
                    {
                        MessageBox.Show("Musí být vybrán nějaký záznam!", "CHYBA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                else if ((sender as Button).Name == "button51")
                {
                        // The path comes from the detail field bound to `priloha` of the current
                        // `Zdroj1` row. An empty path is reported inside `OtevriPDF`, which is why
                        // `ver` is set unconditionally.
                        pdfod = textPrilohy1.Text;
                        OtevriPDF(pdfod);
                        ver = true;
                }
                // After the two branches above, this can fire only for a button with some other
                // name.
                if (!ver)
                {
                    MessageBox.Show("Pravděpodobně neplatné jméno souboru!", "CHYBA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Opens `FDalsi` in mode 0 as a modal dialog over the shared data set. Nothing is read
        /// back from it afterwards.
        /// </summary>
        private void PracesPodpisem(object sender, EventArgs e)
        {
            FDalsi fd = new FDalsi(0) { dsada = this.dsada };
            fd.ShowDialog();
        }

        /// <summary>
        /// Lets the user pick the folder that `NactiPDF` scans during an import. Cancelling leaves
        /// `textOdkud` unchanged.
        /// </summary>
        private void NajdiPDF(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            if (fd.ShowDialog() == DialogResult.OK)
            {
                textOdkud.Text = fd.SelectedPath;
            }
            
        }

        /// <summary>
        /// Picks the archive folder that `KopieSouboru` copies renamed PDFs into. Cancelling leaves
        /// `textKam` unchanged.
        /// </summary>
        private void NajdiOUT(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            if (fd.ShowDialog() == DialogResult.OK)
            {
                textKam.Text = fd.SelectedPath;
            }
        }

        /// <summary>
        /// Reshows the `Posta` rows as loaded from `posta2.xml`, or as last edited. `upravaMrizky`
        /// then replaces this direct data source with its own binding source.
        /// </summary>
        private void Sada(object sender, EventArgs e)
        {
            mrizPosta.DataSource = dsada.Tables["Posta"];
            upravaMrizky(mrizPosta);
        }

        /// <summary>
        /// Runs the interactive import (mode 0, with a file dialog), then rebinds the grid so new
        /// and changed rows appear.
        /// </summary>
        private void SpustFand(object sender, EventArgs e)
        {
            NaplnzFandu(0);
            mrizPosta.DataSource = dsada.Tables["Posta"];
            upravaMrizky(mrizPosta);
        }

        /// <summary>
        /// Builds the help file path in the executable's folder. `OtevriText` blocks until Notepad
        /// is closed.
        /// </summary>
        private void SpustText(object sender, EventArgs e)
        {
            string slozka;
            slozka = System.Windows.Forms.Application.ExecutablePath;
            slozka = Path.GetDirectoryName(slozka) + "\\";
            OtevriText(slozka + "Posílač návod.txt");
        }

        /// <summary>
        /// Asks once for a certificate through `FDalsi` mode 1, then signs each selected row's
        /// attachment in turn. A failure on one file is reported and the loop goes on to the next
        /// file.
        /// </summary>
        private void PodpisdoPDF(object sender, EventArgs e)
        {
            string slp = "";
            Cert zert = null;
            PDFEncryption pdfe = new PDFEncryption();
            PDFSignatureAP pdfsap = new PDFSignatureAP();
            // If the certificate dialog throws, nothing is signed. A cancelled dialog does not
            // throw; `NajdiCertifikat1` then returns null, and the loop runs with that null.
            try
            {
                zert = NajdiCertifikat1();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Nebyl načten elelktronický podpis. Chyba: {0}", ex.Message), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // `vyber` records whether any row was selected and `chyba` whether any file failed.
            // The success message needs both a selection and no failure.
            bool vyber = false;
            bool chyba = false;
            foreach (DataGridViewRow r in mrizPosta.Rows)
            {
                if (r.Selected)
                {
                    vyber = true;
                    slp = string.Format("{0}", r.Cells["Priloha"].Value);
                    if (File.Exists(slp))
                    {
                        try
                        {
                            // The original is opened here only so its document info can be copied
                            // into the `MetaData` handed to `PDFPodpis`.
                            PdfReader slPdfR = new PdfReader(slp);
                            // The overwrite flag lets each file in the loop replace the previous
                            // `WORK.PDF`. The relative name resolves against the current
                            // directory, not the executable's folder.
                            File.Copy(slp, "WORK.PDF", true);
                            MetaData mtd = new MetaData();
                            mtd.Info = slPdfR.Info;
                            // `PDFPodpis` gets the working copy and the original path together
                            // with the certificate and metadata. `Podepis` then runs with the
                            // shared signature appearance and encryption objects.
                            PDFPodpis im = new PDFPodpis("WORK.PDF", slp, zert, mtd);
                            im.Podepis(pdfsap, false, pdfe);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(string.Format("Vyskytla se výjimka. Chyba: {0}", ex.Message), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            chyba = true;
                        }
                    }
                    else
                    {
                        MessageBox.Show(string.Format("Soubor {0} neexistuje", slp), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        chyba = true;
                    }
                }
            }
            if (!vyber)
            {
                MessageBox.Show("Nebyl vybrán žádný soubor k podpisu", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (!chyba)
            {
                MessageBox.Show("Dokumenty byly úspěšně podepsány", "Dokončeno", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Sends one queued message and logs it in the archive. The subject comes from `textVec`
        /// and the body from `Obsah`, both passed through `MaskovanyText` with the row number and
        /// attachment file name. It returns true only when `SmtpClient.Send` succeeds.
        /// </summary>
        private bool PosliZpravu(string Adresat, string SoubPril, string Obsah, X509Certificate2 EPodpis, string Cislo, string JmSouboru)
        {
            bool ROk = false;
            // This check only requires an `@` somewhere in the address, so `x@` passes and the
            // SMTP client does any further validation.
            Regex re = new Regex("@");
            Match m = re.Match(Adresat);

            if (m.Success)
            {
                SmtpClient sc = new SmtpClient(textSMTP.Text);
                // What UseDefaultCredentials = true sets; Mono does not implement that property.
                sc.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;
                // Takes the file name of the whole attachment text for the `{5}` placeholder, e.g.
                // `C:\arch\F15.pdf` gives `F15.pdf`.
                string JRS = Path.GetFileName(SoubPril);
                string TextVecO = MaskovanyText(textVec.Text, Cislo, JRS);
                string TextZpraO = MaskovanyText(Obsah, Cislo, JRS);
                SecureMailMessage sm = new SecureMailMessage();
                // The certificate goes to both certificate parameters of the sender address, and
                // the sender address is taken from the parameter tab.
                sm.From = new SecureMailAddress(textOdesilatel.Text,"ELVOZO", EPodpis, EPodpis);
                sm.To.Add(new SecureMailAddress(Adresat));
                sm.Subject = TextVecO;
                sm.Body = TextZpraO;
                sm.IsBodyHtml = false;
                // Signing needs both the checkbox on the queue tab and a certificate object.
                sm.IsSigned = cbPodpis.Checked && (EPodpis != null);
                sm.IsEncrypted = false;
                // Attachment paths that do not exist are skipped silently, so a message can go out
                // with fewer attachments than listed.
                string[] sza = SeznamPriloh(SoubPril);

                if (sza.Length > 0)
                {
                    SecureAttachment att;
                    foreach (string priloha in sza)
                    {
                        if (File.Exists(priloha))
                        {
                            att = new SecureAttachment(priloha);
                            sm.Attachments.Add(att);
                        }
                    }
                }
                try
                {
                    sc.Send(sm);
                    ROk = true;
                    // Only messages the SMTP server accepted reach the archive table. A failed
                    // send leaves no archive row.
                    DoplnTable(dsada.Tables["Odeslane"], sm, SoubPril);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("Chyba při posílání: {0}", ex.Message));
                    ROk = false;
                }
            }
            else
            {
                MessageBox.Show(string.Format("Toto není platná adresa el. pošty: {0}", Adresat));
            }
            return ROk;
        }

        /// <summary>
        /// Serves `button2`, the `Odeslat` menu item and F7 on the first tab. It sends every row
        /// whose `poslat` is true and ignores `PosliZpravu`'s result, because each failure already
        /// shows its own message box.
        /// </summary>
        public void Poslani(object sender, EventArgs e)
        {
            X509Certificate2 Za1 = null;
            string SoubPril, AdS;
            string TextZpr, CJ, JS;
            // `DataRow.AcceptChanges` ends any edit still open on a row, so values typed into the
            // grid or bound fields count before the loop reads them.
            dsada.Tables["Posta"].AcceptChanges();
            if (cbPodpis.Checked)
            {
                // The certificate is chosen once and used for every message in the batch.
                Za1= NajdiCertifikat2();
            }
            FBavic fb = new FBavic();
            fb.FormBorderStyle = FormBorderStyle.None;
            fb.StartPosition = FormStartPosition.CenterScreen;
            fb.Show();
            // Maximum and the row count are both integers, so this is integer division. With
            // Maximum 100 and 10 rows, step is 10 and Step becomes 8, and each row then adds 2 + 8
            // = 10. An empty table is counted as one row, so it doesn't divide by zero.
            double step = (fb.Teplomer.Maximum / Math.Max(1, dsada.Tables[0].Rows.Count));
            fb.Teplomer.Step = (int)(Math.Floor(step)-2);
            try
            {
                // This loop walks the first table in the set, in the order the schema lists
                // tables, by index rather than by name.
                foreach (DataRow row in dsada.Tables[0].Rows)
                {
                    fb.Teplomer.Increment(2);
                    // Sending is synchronous on the UI thread, and these `DoEvents` calls let the
                    // progress window repaint between messages.
                    Application.DoEvents();
                    // A row with no value in `poslat` makes `Convert.ToBoolean` throw. That ends
                    // the loop, and the `finally` block still closes the progress window.
                    if (Convert.ToBoolean(row["poslat"]))
                    {
                        AdS = string.Format("{0}", row["adresa"]);
                        SoubPril = string.Format("{0}", row["priloha"]);
                        JS = Path.GetFileName(SoubPril);
                        TextZpr = string.Format("{0}", row["text"]);
                        CJ = string.Format("{0}", row["cislo"]);
                        PosliZpravu(AdS, SoubPril, TextZpr, Za1, CJ, JS);
                    }
                    fb.Teplomer.PerformStep();
                    Application.DoEvents();
                }

            }
            finally
            {
                // Runs even when the loop throws, so the progress window never stays open. The
                // closing message is shown in either case.
                fb.Close();
                MessageBox.Show("Odesílání vybraných zpráv ukončeno", "UKONČENÍ", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }



        /// <summary>
        /// Prepares a single-message mode. It disables the folder, mask and template fields and the
        /// import menu items, then builds one queue row from `Parametry`. Item 0 is the address,
        /// item 1 the subject, item 2 the attachment, and items 3 onward are body lines.
        /// </summary>
        private void Mailto(string[] Parametry)
        {
            textOdkud.Enabled = false;
            textKam.Enabled = false;
            tlKam.Enabled = false;
            tlOdkud.Enabled = false;
            textMaska.Enabled = false;
            Oznameni.Enabled = false;
            button1.Enabled = true;
            button4.Enabled = true;
            button5.Enabled = true;
            textZprava.Enabled = true;
            NacteniItem.Enabled = false;
            FandItem.Enabled = false;
            foreach (string par in Parametry)
            {
                par.Replace("\\", "");
            } //par
            if (Parametry.Length >= 2)
            {
                textVec.Text = Parametry[1];
            } //if
            StringBuilder StrB = new StringBuilder();
            // The body lines are joined with no separator, so `Line1` and `Line2` become
            // `Line1Line2`. An array of three items or fewer gives an empty body.
            for (int j = 3; j <= Parametry.Length - 1; j++)
            {
                StrB.Append(Parametry[j]);
            } //for
            textZprava.Text = StrB.ToString();
            // Clearing the queue first means a later F7 sends only this one message.
            dsada.Tables["Posta"].Clear();
            // The length checks guard arrays shorter than one or three items. The row is numbered
            // 1 and marked for sending by `PridejVetu`.
            PridejVetu(1, Parametry.Length > 0 ? Parametry[0] : "", Parametry.Length > 2 ? Parametry[2] : "", StrB.ToString());
            mrizPosta.DataSource = dsada.Tables["Posta"];
            upravaMrizky(mrizPosta);
        } //Mailto

        /// <summary>
        /// Reads the whole file into one byte array and decodes it as Windows code page 1250. The
        /// `finally` block closes the stream even when decoding throws.
        /// </summary>
        private string FileToString(string JmSouboru)
        {
            FileStream sr = new FileStream(JmSouboru, FileMode.Open, FileAccess.Read);

            try
            {
                byte[] buffer = new byte[sr.Length];
                sr.Read(buffer, 0, (int)sr.Length);
                System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(1250);
                string text = encoding.GetString(buffer);
                return text;
            }
            finally
            {
                sr.Close();
            }            
        }

        /// <summary>
        /// Returns full paths of the PDFs directly in the folder, not in subfolders. An empty or
        /// missing folder path makes `Directory.GetFiles` throw to the caller.
        /// </summary>
        private string[] NactiPDF(string slozka)
        {
            string[] SPDF;
            SPDF = Directory.GetFiles(slozka, "*.pdf");
            return SPDF;
        }

        /// <summary>
        /// Copies one source PDF into the archive folder under the masked name and returns the new
        /// full path. It returns an empty string after showing a message when any step throws, and
        /// the import uses that empty string to leave the row unmarked.
        /// </summary>
        private string KopieSouboru(string Zdroj, string Cislo)
        {
            try
            {
                string soubor = Path.GetFileNameWithoutExtension(Zdroj);
                // With mask `{6}_{5}`, source `C:\in\F15.pdf` and number `42`, the name becomes
                // `42_F15`. The next step adds `.pdf` to give `42_F15.pdf`.
                string jmeno_cislo = MaskovaneJmeno(soubor, Cislo);
                // A mask whose result already holds a dot, such as `{5}.x`, keeps that extension
                // and gets no `.pdf`.
                if (!Path.HasExtension(jmeno_cislo))
                {
                    jmeno_cislo = jmeno_cislo + ".pdf";
                }
                string Cil = Path.Combine(textKam.Text, jmeno_cislo);
                if (!Directory.Exists(textKam.Text))
                {
                    // The archive folder is created on demand, so the first import into a new path
                    // works.
                    Directory.CreateDirectory(textKam.Text);
                }
                // The overwrite flag means re-importing the same number and name replaces the
                // earlier copy.
                File.Copy(Zdroj, Cil, true);
                return Cil;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Chyba při kopírování: {0}", ex.Message));
                return "";
            }
        }

        /// <summary>
        /// Expands the rename mask. `{0}` is the four-digit year, `{1}` the month, `{2}` the day,
        /// `{3}` the 24-hour hour, `{4}` the minute, `{5}` the original name and `{6}` the number.
        /// An empty mask keeps the original name. `DateTime.Now` is read once per placeholder, so a
        /// mask used right on a minute boundary can mix two times.
        /// </summary>
        private string MaskovaneJmeno(string AJmeno, string Cislo)
        {
            string Vysledek;
            Vysledek = textMaska.Text;
            if (Vysledek != "")
            {
                Vysledek = Vysledek.Replace("{0}", Convert.ToString(DateTime.Now.Year));
                Vysledek = Vysledek.Replace("{1}", DateTime.Now.ToString("MM"));
                Vysledek = Vysledek.Replace("{2}", DateTime.Now.ToString("dd"));
                Vysledek = Vysledek.Replace("{3}", DateTime.Now.ToString("HH"));
                Vysledek = Vysledek.Replace("{4}", DateTime.Now.ToString("mm"));
                Vysledek = Vysledek.Replace("{5}", AJmeno);
                Vysledek = Vysledek.Replace("{6}", Cislo);
            }
            else
            {
                Vysledek = AJmeno;
            }

            return Vysledek;
        }

        /// <summary>
        /// Uses the same placeholders as `MaskovaneJmeno`, but `{5}` is the attachment file name.
        /// An empty text is returned as is. Subject and body both pass through here before sending.
        /// </summary>
        private string MaskovanyText(string AText,string Cislo, string JmSouboru)
        {
            string Vysledek;
            Vysledek = AText;
            if (Vysledek!= "")
            {
                Vysledek = Vysledek.Replace("{0}", Convert.ToString(DateTime.Now.Year));
                Vysledek = Vysledek.Replace("{1}", DateTime.Now.ToString("MM"));
                Vysledek = Vysledek.Replace("{2}", DateTime.Now.ToString("dd"));
                Vysledek = Vysledek.Replace("{3}", DateTime.Now.ToString("HH"));
                Vysledek = Vysledek.Replace("{4}", DateTime.Now.ToString("mm"));
                Vysledek = Vysledek.Replace("{5}", JmSouboru);
                Vysledek = Vysledek.Replace("{6}", Cislo);
            }
            return Vysledek;
        }

        /// <summary>
        /// Serves the three `Konec` buttons. It stores the current settings in `Params` row 0,
        /// saves the whole data set next to the executable, then closes the form.
        /// </summary>
        private void Zavri(object sender, EventArgs e)
        {
            DataRow dro = dsada.Tables["Params"].Rows[0];
            // Modes 2 and 3 disable and overwrite some of these fields for a single message, so
            // only the normal and import modes keep them.
            if ((this.Spusteno == 1)||(this.Spusteno == 0))
            {
                dro["SlozkaPDF"] = textOdkud.Text;
                dro["SlozkaOdes"] = textKam.Text;
                dro["Vec"] = textVec.Text;
                // The stored message template is the one from the parameter tab, not the current
                // message text.
                dro["TextZpr"] = Oznameni.Text;
                dro["Maska"] = textMaska.Text;
                if (cbPodpis.Checked)
                {
                    dro["Podpis"] = 1;
                }
                else
                {
                    dro["Podpis"] = 0;
                }

            }
            dro["SmtpAdr"] = textSMTP.Text;
            dro["Odes"] = textOdesilatel.Text;
            // Committing before writing leaves the saved file with no pending row states.
            dro.AcceptChanges();
            dsada.AcceptChanges();
            string Cesta;
            Cesta = System.Windows.Forms.Application.ExecutablePath;
            Cesta = Path.GetDirectoryName(Cesta) + "\\";
            // The data set and its schema go to the same two files `OtevreniOkna` reads. The
            // schema is written by `WriteXmlSchema` into the file named `posta2.dtd`.
            dsada.WriteXml(Cesta + "posta2.xml");
            dsada.WriteXmlSchema(Cesta + "posta2.dtd");
            this.Close();
        }

        /// <summary>
        /// The Load handler. It builds `dsada` from the files next to the executable and copies
        /// `Params` row 0 into the controls. It then sets tooltips, applies the command-line mode
        /// and binds the archive grid. A missing file makes the read throw here.
        /// </summary>
        private void OtevreniOkna(object sender, EventArgs e)
        {
            this.Text = string.Format("Posílač verze {0}", System.Windows.Forms.Application.ProductVersion);
            dsada = new DataSet();
            string slozka; 
            slozka = System.Windows.Forms.Application.ExecutablePath;
            slozka = Path.GetDirectoryName(slozka) + "\\";
            // The schema is read first so the tables get their declared column types instead of
            // types inferred from the data.
            dsada.ReadXmlSchema(slozka + "posta2.dtd");
            dsada.ReadXml(slozka + "posta2.xml");
            // Adds an empty archive table when the saved set has none, which `upravaMrizky1` needs
            // because it binds to `Odeslane` by name.
            TabulkaOdeslane("Odeslane");
            DataRow row = dsada.Tables["Params"].Rows[0];
            textOdkud.Text = string.Format("{0}",row["SlozkaPDF"]);
            textKam.Text = string.Format("{0}", row["SlozkaOdes"]);
            textVec.Text = string.Format("{0}", row["Vec"]);
            textSMTP.Text = string.Format("{0}", row["SmtpAdr"]);
            textOdesilatel.Text = string.Format("{0}", row["Odes"]);
            textMaska.Text = string.Format("{0}", row["Maska"]);
            Oznameni.Text = string.Format("{0}", row["TextZpr"]);
            // The cast needs `Podpis` to be a boolean column with a value. A null or different
            // type throws here.
            cbPodpis.Checked = (bool)row["Podpis"];
            ToolTip tt1 = new ToolTip();
            tt1.AutoPopDelay = 3000;
            tt1.InitialDelay = 500;
            tt1.SetToolTip(tlOdkud, "Adresář sestav v PDF");
            tt1.SetToolTip(tlKam, "Adresář s archivem PDF souborů");
            tt1.SetToolTip(button1, "Menu s dalšími akcemi - podpis PDF, načtení ad.");
            tt1.SetToolTip(button2, "Označené věty budou elektronicky odeslány (F7)");
            tt1.SetToolTip(button3, "Ukončení programu");
            tt1.SetToolTip(tlKonec1, "Ukončení programu");
            tt1.SetToolTip(tlKonec2, "Ukončení programu");
            tt1.SetToolTip(button4, "Detail označené věty (F12)");
            tt1.SetToolTip(button5, "Zobrazení vybraného PDF v Acrobat Readeru (F10)");
            tt1.SetToolTip(button51, "Zobrazení vybraného PDF z archívu v Acrobat Readeru (F10)");
            tt1.SetToolTip(button6, "Správa používaných elektronických podpisů");
            tt1.SetToolTip(button9, "Výběrový filtr pro výběr z archivu odeslané pošty");
            tt1.SetToolTip(button8, "Označené věty z archivu budou elektronicky odeslány (F7)");
            tt1.SetToolTip(button7, "Nápověda");
            tt1.SetToolTip(button10, "Vybrané záznamy na tiskárnu");
            // Argument handling runs after the parameter fields are filled, because the import it
            // can start reads the source folder, archive folder, mask and template from them.
            NactiArgumenty();
            upravaMrizky1(mrizOdeslane);
        }


        /// <summary>
        /// `GetCommandLineArgs` puts the executable path first, so a count of two means exactly one
        /// user argument. A `~`-prefixed argument names a message file (mode 3), any other single
        /// argument is an XML file to import (mode 1), more arguments open an empty message (mode
        /// 2), and none leaves the normal mode 0.
        /// </summary>
        private void NactiArgumenty()
        {
            string JmSoubKam;
            string JSoub;
            string[] Par;
            int i;
            Par = Environment.GetCommandLineArgs();
            i = Par.Length;
            if (i == 2)
            {
                JmSoubKam = Par[1];
                if (JmSoubKam.IndexOf("~")==0)
                {
                    JmSoubKam = JmSoubKam.Remove(0, 1);
                    JSoub = FileToString(JmSoubKam);
                    char[] split = { '\r', '\n' };
                    // Blank lines are dropped, so a file with an empty subject line shifts the
                    // attachment into the subject slot of `Mailto`.
                    string[] JednaVeta = JSoub.Split(split, StringSplitOptions.RemoveEmptyEntries);
                    this.Spusteno = 3;
                    Mailto(JednaVeta);
                }
                else
                {
                    this.Spusteno = 1;
                    NaplnzFandu(2);
                    mrizPosta.DataSource = dsada.Tables["Posta"];
                    upravaMrizky(mrizPosta);
                }
            }
            else if (i > 2)
            {
                this.Spusteno = 2;
                string[] prazdne = {"","","",""};
                // In mode 2 the actual arguments are not used. `Mailto` gets four empty strings
                // and builds one empty queue row.
                Mailto(prazdne);
            }
            else
            {
                this.Spusteno = 0;
            }
                
        }

        /// <summary>
        /// Opens `FDalsi` in mode 0 and returns its `PouzityPodpis` after OK. Otherwise it returns
        /// the newly constructed certificate object made at the start.
        /// </summary>
        private X509Certificate2 NajdiCertifikat2()
        {
            X509Certificate2 nalezeny = new X509Certificate2();
            FDalsi fd = new FDalsi(0) { dsada = this.dsada };
            if (fd.ShowDialog() == DialogResult.OK)
            {
                nalezeny = fd.PouzityPodpis;
            }

            return nalezeny;
        }

        /// <summary>
        /// Opens `FDalsi` in mode 1 and returns `PouzityCert` after OK, or null otherwise.
        /// </summary>
        private Cert NajdiCertifikat1()
        {
            Cert certifikat = null;
            FDalsi fd = new FDalsi(1) { dsada = this.dsada };
            if (fd.ShowDialog() == DialogResult.OK)
            {
                certifikat = fd.PouzityCert;
            }
            return certifikat;
        }


        /// <summary>
        /// Appends one queue row marked for sending. The caller rebinds the grid to show it.
        /// </summary>
        private void PridejVetu(int cislo, string adresa, string priloha, string text)
        {
            DataRow ndr = dsada.Tables["Posta"].NewRow();
            ndr["cislo"] = cislo;
            ndr["adresa"] = adresa;
            ndr["priloha"] = priloha;
            ndr["text"] = text;
            ndr["poslat"] = true;
            dsada.Tables["Posta"].Rows.Add(ndr);
        }

        /// <summary>
        /// Binds the queue grid and the queue tab's detail fields to one new binding source over
        /// `Posta`. Selecting a grid row therefore shows that row in the fields. It then sizes and
        /// titles the generated columns by their bound column name and adds a separate send
        /// checkbox column.
        /// </summary>
        private void upravaMrizky(DataGridView Mrizka)
        {
            // A fresh binding source starts at the first row, so reloading the queue resets the
            // current row.
            BindingSource bs = new BindingSource(dsada, "Posta");
            // Columns and bindings from an earlier call are removed first, so the set can be
            // reloaded.
            Mrizka.Columns.Clear();
            Mrizka.DataSource = bs;

            textAdresat.DataBindings.Clear();
            textPrilohy.DataBindings.Clear();
            textZprava.DataBindings.Clear();
            cbPoslat.DataBindings.Clear();
            // A second binding on the same property would throw, which is why the clears above
            // must come first. Formatting is enabled so non-string values display as text.
            textAdresat.DataBindings.Add("Text", bs, "Adresa", true);
            textPrilohy.DataBindings.Add("Text", bs, "Priloha", true);
            textZprava.DataBindings.Add("Text", bs, "Text", true);
            cbPoslat.DataBindings.Add("Checked", bs, "Poslat", true);

            foreach (DataGridViewColumn c in Mrizka.Columns)
            {
                // These comparisons are case-sensitive and must match the column names in the
                // loaded schema. Generated columns with other names keep their default look.
                if (c.DataPropertyName == "Cislo")
                {
                    c.Width = 35;
                    c.Frozen = true;
                    c.HeaderText = "Číslo";
                    c.Visible = true;
                }
                else if (c.DataPropertyName == "Adresa")
                {
                    c.Width = 100;
                    c.Frozen = true;
                    c.HeaderText = "e-mail";
                    c.Visible = true;
                }
                else if (c.DataPropertyName == "Priloha")
                {
                    c.Width = 180;
                    c.HeaderText = "Soubor s přílohou";
                    c.Visible = true;
                }
                else if (c.DataPropertyName == "Text")
                {
                    c.Width = 90;
                    c.HeaderText = "Zpráva";
                    c.Visible = true;
                }
                else if (c.DataPropertyName == "Poslat")
                {
                    // The generated `Poslat` column is hidden. The checkbox column added below is
                    // the visible one.
                    c.Width = c.MinimumWidth;
                    c.Visible = false;
                }
            }
            // This column is created in code as a strict two-state checkbox bound to `poslat` and
            // appended after the generated columns.
            DataGridViewCheckBoxColumn ckb = new DataGridViewCheckBoxColumn();
            ckb.Width = 25;
            ckb.Visible = true;
            ckb.TrueValue = true;
            ckb.FalseValue = false;
            ckb.DataPropertyName = "poslat";
            ckb.HeaderText = "Poslat";
            ckb.ThreeState = false;
            Mrizka.Columns.Add(ckb);
            // Each call builds a new one-item menu wired to `Detail` and replaces the grid's
            // previous menu.
            ContextMenuStrip cs = new ContextMenuStrip();
            cs.Items.Add("Detail F12");
            cs.Items[0].Click += new EventHandler(Detail);
            Mrizka.ContextMenuStrip = cs;
        }

        /// <summary>
        /// Binds the archive grid to `Zdroj1` over `Odeslane` and shows only `id`, address,
        /// subject, attachment, text and both dates. Every other column, and `odeslat`, is hidden.
        /// It then sorts newest first and binds the archive detail fields to the same source, so
        /// they follow the grid's current row.
        /// </summary>
        private void upravaMrizky1(DataGridView Mrizka)
        {
            this.Zdroj1 = new BindingSource(dsada, "Odeslane");

            mrizOdeslane.DataSource = this.Zdroj1;
            // Mono builds the generated columns again when the grid's handle is created, which on a
            // hidden tab happens only when it is shown, so the handle is created before the loop.
            IntPtr h = Mrizka.Handle;
            foreach (DataGridViewColumn c in Mrizka.Columns)
            {
                if (c.DataPropertyName == "id")
                {
                    c.Width = 25;
                    c.Frozen = true;
                    c.HeaderText = "id";
                    c.Visible = true;
                }
                else if (c.DataPropertyName == "adresa")
                {
                    c.Width = 100;
                    c.Frozen = true;
                    c.HeaderText = "E-mail";
                    c.Visible = true;
                }
                else if (c.DataPropertyName == "vec")
                {
                    c.Width = 85;
                    c.Frozen = false;
                    c.HeaderText = "Věc";
                    c.Visible = true;
                }
                else if (c.DataPropertyName == "priloha")
                {
                    c.Width = 180;
                    c.HeaderText = "Soubor s přílohou";
                    c.Visible = true;
                }
                else if (c.DataPropertyName == "zprava")
                {
                    c.Width = 90;
                    c.HeaderText = "Zpráva";
                    c.Visible = true;
                }
                else if (c.DataPropertyName == "odeslat")
                {
                    c.Width = c.MinimumWidth;
                    c.Visible = false;
                }
                else if (c.DataPropertyName == "vytvoreno")
                {
                    c.Width = 80;
                    c.Frozen = false;
                    c.HeaderText = "Datum vytvoření";
                    c.Visible = true;
                }
                else if (c.DataPropertyName == "odeslano")
                {
                    c.Width = 80;
                    c.Frozen = false;
                    c.HeaderText = "Datum odeslání";
                    c.Visible = true;
                }
                else
                {
                    c.Visible = false;
                }
            }
            DataGridViewCheckBoxColumn ckb = new DataGridViewCheckBoxColumn();
            ckb.Width = 25;
            ckb.Visible = true;
            ckb.TrueValue = true;
            ckb.FalseValue = false;
            ckb.DataPropertyName = "odeslat";
            ckb.HeaderText = "Poslat";
            ckb.ThreeState = false;
            Mrizka.Columns.Add(ckb);
            // Sorts on the first column, which is `id` in the layout `VytvorOdeslane` builds, so
            // the highest automatic number comes first.
            Mrizka.Sort(Mrizka.Columns[0], ListSortDirection.Descending);
            Mrizka.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
            // Mono makes a new archive row of the grid's new-row line when that line becomes
            // current, and so when the first row comes into an empty archive; sorted by id, the
            // row then moves and the grid breaks. The archive grid has no new-row line.
            Mrizka.AllowUserToAddRows = false;
            

            // Each detail field follows the current `Zdroj1` row. The checkbox `cbPodepsat1` is
            // bound to the `odeslat` column.
            spVec1 = textVec1.DataBindings.Add("Text", Zdroj1, "vec", true);
            spAdresa1 = textAdresa1.DataBindings.Add("Text", Zdroj1, "adresa", true);
            spPriloha1 = textPrilohy1.DataBindings.Add("Text", Zdroj1, "priloha", true);
            spVytvoreno1 = textVytvoreno.DataBindings.Add("Text", Zdroj1, "vytvoreno", true);
            spOdeslano1 = textOdeslano.DataBindings.Add("Text", Zdroj1, "odeslano", true);
            spObsah1 = richTextZprava1.DataBindings.Add("Text", Zdroj1, "zprava", true);
            spPoslat1 = cbPodepsat1.DataBindings.Add("Checked", Zdroj1, "odeslat", true);


        }

        /// <summary>
        /// Loads an external XML file into a fresh data set with DTD processing ignored and no
        /// resolver, so no DOCTYPE or external reference is fetched. With no schema, `ReadXml`
        /// infers tables from the elements, and callers read the first inferred table.
        /// </summary>
        private void NactiXml(DataSet ds, string JmSouboru)
        {
            XmlReaderSettings nastaveni = new XmlReaderSettings();
            nastaveni.DtdProcessing = DtdProcessing.Ignore;
            nastaveni.XmlResolver = null;
            using (XmlReader xr = XmlReader.Create(JmSouboru, nastaveni))
            {
                ds.ReadXml(xr);
            }
        }

        /// <summary>
        /// Imports rows from an XML file. `Co` 0 asks for the file and fills `Posta`, `Co` 1 asks
        /// for the file and fills `Odber`, and `Co` 2 takes the file from the first command-line
        /// argument and fills `Posta`. In every case Yes replaces the existing rows, No appends,
        /// and Cancel stops before reading.
        /// </summary>
        private bool NaplnzFandu(int Co)
        {
            bool navraceni = false;
            DataSet ds = new DataSet();
            OpenFileDialog fd = new OpenFileDialog();
            fd.Title = "Soubor XML z ÚČTO";
            DialogResult r;
            switch (Co)
            {
                case 0:
                    if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        r = MessageBox.Show("Přepsat stávající faktury (Ano=přepsat, Ne=doplnit, Strono=ukončit)?", "Dotaz", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if ((r == DialogResult.Yes) || (r == DialogResult.No))
                        {
                            if (r == DialogResult.Yes)
                            {
                                dsada.Tables["Posta"].Clear();
                            }
                            NactiXml(ds, fd.FileName);

                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                DataRow ndr;
                                string upravene;
                                ndr = dsada.Tables["Posta"].NewRow();
                                upravene = Convert.ToString(dr["cisfakt"]);
                                // The first two characters of `cisfakt` are dropped, so `FA123`
                                // becomes the number 123. A value shorter than two characters or
                                // with a non-numeric rest throws out of this method, keeping the
                                // rows added before it.
                                upravene = upravene.Remove(0, 2);
                                ndr["Cislo"] = Convert.ToInt32(upravene);
                                ndr["Adresa"] = Convert.ToString(dr["email"]);
                                ndr["Priloha"] = Convert.ToString(dr["jmsouboru"]);
                                ndr["text"] = this.Oznameni.Text;
                                // Imported rows start unselected. Only the matching pass below
                                // sets poslat to 1, and only for rows whose PDF was found in the
                                // source folder and copied to the archive.
                                ndr["poslat"] = 0;
                                dsada.Tables["Posta"].Rows.Add(ndr);
                            }

                            // The matching pass walks the whole queue, but it compares each row's
                            // trimmed attachment text with bare file names, case-sensitively. Rows
                            // kept on No whose `priloha` is already a full archive path therefore
                            // match nothing. For example, `F15.pdf` matches `C:\in\F15.pdf` and
                            // the row then gets the copied path.
                            string[] spdf;
                            spdf = NactiPDF(textOdkud.Text);
                            foreach (DataRow dr in dsada.Tables["Posta"].Rows)
                            {
                                string JmSouboru;
                                JmSouboru = string.Format("{0}", dr["Priloha"]);
                                JmSouboru = JmSouboru.Trim();
                                foreach (string s in spdf)
                                {
                                    string JmenoArch;
                                    string CestaSoub;
                                    JmenoArch = Path.GetFileName(s);
                                    CestaSoub = Path.GetFullPath(s);
                                    if (JmenoArch == JmSouboru)
                                    {
                                        string Cislo;
                                        string NovaCesta;
                                        Cislo = string.Format("{0}", dr["Cislo"]);
                                        NovaCesta = KopieSouboru(CestaSoub, Cislo);
                                        // A failed copy leaves the row unmarked, with its file name.
                                        if (NovaCesta != "")
                                        {
                                            dr["priloha"] = NovaCesta;
                                            dr["poslat"] = 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                // The address-book import takes `cislo`, `email`, `firma` and `misto` into `id`,
                // `adresa`, `nazev` and `text`. Every row is marked, and there is no PDF step.
                case 1:
                    if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        r = MessageBox.Show("Přepsat stávající adresář (Ano=přepsat, Ne=doplnit, Strono=ukončit)?", "Dotaz", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if ((r == DialogResult.Yes) || (r == DialogResult.No))
                        {
                            if (r == DialogResult.Yes)
                            {
                                dsada.Tables["Odber"].Clear();
                            }
                            NactiXml(ds, fd.FileName);

                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                DataRow ndr;
                                ndr = dsada.Tables["Odber"].NewRow();
                                ndr["id"] = Convert.ToInt32(dr["cislo"]);
                                ndr["adresa"] = Convert.ToString(dr["email"]);
                                ndr["nazev"] = Convert.ToString(dr["firma"]);
                                ndr["text"] = Convert.ToString(dr["misto"]);
                                ndr["poslat"] = 1;
                                dsada.Tables["Odber"].Rows.Add(ndr);
                            }
                        }
                    }
                    break;

                case 2:
                    string[] Par;
                    string jmnou;
                    Par = Environment.GetCommandLineArgs();
                    // Mode 1 is the only caller with `Co` 2, and it runs only with exactly one
                    // user argument, so index 1 exists. A path that does not exist skips the whole
                    // import without a message.
                    jmnou = Par[1];
                    if (File.Exists(jmnou))
                    {
                        r = MessageBox.Show("Přepsat stávající faktury (Ano=přepsat, Ne=doplnit, Strono=ukončit)?", "Dotaz", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if ((r == DialogResult.Yes) || (r == DialogResult.No))
                        {
                            if (r == DialogResult.Yes)
                            {
                                dsada.Tables["Posta"].Clear();
                            }
                            NactiXml(ds, jmnou);

                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                DataRow ndr;
                                string upravene;
                                ndr = dsada.Tables["Posta"].NewRow();
                                upravene = Convert.ToString(dr["cisfakt"]);
                                upravene = upravene.Remove(0, 2);
                                ndr["Cislo"] = Convert.ToInt32(upravene);
                                ndr["Adresa"] = Convert.ToString(dr["email"]);
                                ndr["Priloha"] = Convert.ToString(dr["jmsouboru"]);
                                ndr["text"] = this.Oznameni.Text;
                                ndr["poslat"] = 0;
                                dsada.Tables["Posta"].Rows.Add(ndr);
                            }

                            // Uses the same rule as the interactive import: only rows whose PDF is
                            // found and copied become marked for sending.
                            string[] spdf;
                            spdf = NactiPDF(textOdkud.Text);
                            foreach (DataRow dr in dsada.Tables["Posta"].Rows)
                            {
                                string JmSouboru;
                                JmSouboru = string.Format("{0}", dr["Priloha"]);
                                JmSouboru = JmSouboru.Trim();
                                foreach (string s in spdf)
                                {
                                    string JmenoArch;
                                    string CestaSoub;
                                    JmenoArch = Path.GetFileName(s);
                                    CestaSoub = Path.GetFullPath(s);
                                    if (JmenoArch == JmSouboru)
                                    {
                                        string Cislo;
                                        string NovaCesta;
                                        Cislo = string.Format("{0}", dr["Cislo"]);
                                        NovaCesta = KopieSouboru(CestaSoub, Cislo);
                                        if (NovaCesta != "")
                                        {
                                            dr["priloha"] = NovaCesta;
                                            dr["poslat"] = 1;
                                        }
                                    }
                                }
                            }

                        }
                    }
                    break;
            }
            return navraceni;
        }

        /// <summary>
        /// Finds a PDF viewer through the default value of the machine-wide registry open command
        /// for that document class and starts it with the quoted file name. The command text is cut
        /// down by removing `%1` and all quotes. For example, `"C:\V\viewer.exe" "%1"` becomes
        /// `C:\V\viewer.exe ` with a trailing space.
        /// </summary>
        private void OtevriPDF(string JmSouboru)
        {

            if (JmSouboru != "")
            {
                string reader;
                RegistryKey key = Registry.LocalMachine;
                key = key.OpenSubKey("SOFTWARE\\CLASSES\\AcroExch.Document\\shell\\open\\command");

                object k = null;
                // A missing key leaves `k` null, which formats to an empty string and leads to the
                // not-installed message.
                if (key != null)
                {
                    k = key.GetValue("");
                    key.Close();
                }
                reader = string.Format("{0}", k);
                if (reader != "")
                {
                    reader = reader.Replace("%1", "");
                    reader = reader.Replace("\"", "");
                    Process proc = new Process();

                    proc.StartInfo.FileName = reader;
                    proc.StartInfo.Arguments = "\"" + JmSouboru + "\"";
                    proc.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                    try
                    {
                        proc.Start();
                        // Blocks the UI thread until the viewer exits, and this makes multi-file
                        // opening in `Pdf` sequential.
                        proc.WaitForExit();
                    }
                    catch (Exception ex)
                    {

                        MessageBox.Show("Při vykonání programu došlo k chybě: " + ex.Message, "CHYBA", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                    }


                }
                else
                {
                    MessageBox.Show("Acrobat Reader není nainstalován", "CHYBA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else
            {
                MessageBox.Show("Záznam neobsahuje soubor přílohy", "CHYBA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens a text file in Notepad and waits for it to close. A start failure is shown as a
        /// message rather than thrown.
        /// </summary>
        private void OtevriText(string JmSouboru)
        {
            Process proc = new Process();
            proc.StartInfo.FileName = "notepad.exe";
            proc.StartInfo.Arguments = "\"" + JmSouboru + "\"";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            try
            {
                proc.Start();
                proc.WaitForExit();
            }
            catch (Exception ex)
            {

                MessageBox.Show("Při vykonání programu došlo k chybě: " + ex.Message, "CHYBA", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Edits the queue grid's current row in an `FDetail` dialog. It uses that row's data item,
        /// or a new binding source over `Posta` when no row is current. OK and Yes keep the edits,
        /// and Yes also has the dialog create an EML file. Any other result rolls them back.
        /// </summary>
        private void Detail(object sender, EventArgs e)
        {
            // Committing first sets the baseline that the `RejectChanges` call below returns to,
            // so cancelling drops only changes made while the dialog was open.
            dsada.AcceptChanges();
            FDetail fd = new FDetail();
            // The detail is bound to the row that is current in the grid.
            object bs = mrizPosta.CurrentRow?.DataBoundItem ?? new BindingSource(dsada, "Posta");
            fd.textAdresat.DataBindings.Add("Text", bs, "Adresa", true);
            fd.textPrilohy.DataBindings.Add("Text", bs, "Priloha", true);
            fd.Oznameni.DataBindings.Add("Text", bs, "Text", true);
            fd.cbPoslat.DataBindings.Add("Checked", bs, "Poslat", true);
            // The signing flag and subject are copied rather than bound, and only OK copies them
            // back.
            fd.cbPodpis.Checked = this.cbPodpis.Checked;
            fd.textVec.Text = textVec.Text;
            DialogResult r = fd.ShowDialog();

            if (r == DialogResult.OK)
            {
                dsada.AcceptChanges();
                cbPodpis.Checked = fd.cbPodpis.Checked;
                textVec.Text = fd.textVec.Text;
            }
            else if (r == DialogResult.Yes)
            {
                dsada.AcceptChanges();
                fd.VytvorEML();
            }
            else
            {
                // `RejectChanges` on the data set reverts every table's uncommitted changes, not
                // just the edited row.
                dsada.RejectChanges();
            }
        }

        /// <summary>
        /// Splits an attachment list. Text not starting with a quote splits on spaces, so `a.pdf
        /// b.pdf` gives two names while `C:\My Docs\a.pdf` gives `C:\My` and `Docs\a.pdf`. Quoted
        /// text splits on semicolons, and quotes and semicolons in each piece become spaces, not
        /// removed. For example, `"x.pdf";"y.pdf"` gives ` x.pdf ` and ` y.pdf `. Empty text gives
        /// an empty array.
        /// </summary>
        private string[] SeznamPriloh(string TextP)
        {
            string[] Prilohy = new string[0];
            if (TextP != "")
            {
                if (TextP.IndexOf("\"") != 0)
                {
                    char[] delimiter = new char[1];
                    delimiter[0] = ' ';
                    Prilohy = TextP.Split(delimiter);
                    for (int i = 0; i < Prilohy.Length; i++)
                    {
                        string s = Prilohy[i];
                        s = s.Replace('"', ' ');
                        s = s.Replace(';', ' ');
                        Prilohy[i] = s;
                    }
                }
                else if (TextP.IndexOf(";") != 0)
                {
                    char[] delimiter = new char[1];
                    delimiter[0] = ';';
                    Prilohy = TextP.Split(delimiter);
                    for (int i = 0; i < Prilohy.Length; i++)
                    {
                        string s = Prilohy[i];
                        s = s.Replace('"', ' ');
                        s = s.Replace(';', ' ');
                        Prilohy[i] = s;
                    }
                }
                else
                {
                    Prilohy = new string[1];
                    TextP = TextP.Replace('"', ' ');
                    TextP = TextP.Replace(';', ' ');
                    Prilohy[0] = TextP;
                }
            }
            return Prilohy;
        }

        /// <summary>
        /// Handles the title-bar help button. The bare file name is resolved by Notepad against the
        /// current directory, not the executable folder that `SpustText` uses.
        /// </summary>
        private void Napoveda(object sender, CancelEventArgs e)
        {
            OtevriText("Posílač návod.txt");
        }

        private void DetailFK(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            switch (key)
            {
                case Keys.F12:
                    Detail(sender, null);
                    break;
            }

        }

        /// <summary>
        /// Receives keys before the focused control because the form has `KeyPreview` set. F1 opens
        /// help and F7 sends: the whole queue on the first tab, or the current archive row on any
        /// other tab. F10 opens a PDF and F12 opens the queue detail. Other keys pass through
        /// untouched.
        /// </summary>
        private void FKlavesy(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            switch (key)
            {
                case Keys.F1:
                    SpustText(sender, null);
                    break;
                case Keys.F7:
                    if (tabControl1.SelectedIndex == 0)
                    {
                        this.Poslani(sender, null);
                    }
                    else{
                        Poslani1(sender, null);
                    }
                    break;
                case Keys.F10:
                    // The button of the tab that is shown opens its PDF.
                    Pdf(tabControl1.SelectedTab == strKOdeslani ? button5 : (tabControl1.SelectedTab == strOdeslane ? button51 : sender), null);
                    break;
                case Keys.F12:
                    Detail(sender, null);
                    break;
            }
        }

        /// <summary>
        /// Builds the archive table used when the saved set has none. `id` is an auto-increment
        /// long, which gives the newest-first order in `upravaMrizky1` and `Pohled`. The other
        /// columns hold address, subject, body, signing flags, attachment and the two dates.
        /// </summary>
        private DataTable VytvorOdeslane()
        {
            DataTable tab = new DataTable("Odeslane");
            DataColumn dc;
            dc = new DataColumn("id", typeof(long));
            dc.AutoIncrement = true;
            tab.Columns.Add(dc);
            dc = new DataColumn("adresa", typeof(string));
            tab.Columns.Add(dc);
            dc = new DataColumn("adresat", typeof(string));
            tab.Columns.Add(dc);
            dc = new DataColumn("vec", typeof(string));
            tab.Columns.Add(dc);
            dc = new DataColumn("zprava", typeof(string));
            tab.Columns.Add(dc);
            dc = new DataColumn("vytvoreno", typeof(DateTime));
            tab.Columns.Add(dc);
            dc = new DataColumn("odeslat", typeof(bool));
            tab.Columns.Add(dc);
            dc = new DataColumn("podepsat", typeof(bool));
            tab.Columns.Add(dc);
            dc = new DataColumn("podpis", typeof(string));
            tab.Columns.Add(dc);
            dc = new DataColumn("priloha", typeof(string));
            tab.Columns.Add(dc);
            dc = new DataColumn("odeslano", typeof(DateTime));
            tab.Columns.Add(dc);
            tab.AcceptChanges();

            return tab;
        }


        /// <summary>
        /// Appends one archive row for a sent message. All recipient addresses are joined with no
        /// separator; `PosliZpravu` adds one recipient, so one address is stored. Both dates get
        /// the current time.
        /// </summary>
        private void DoplnTable(DataTable tab, SecureMailMessage zprava, string SoubPril)
        {
            string Adre = "";
            DataRow nzp;
            foreach (SecureMailAddress am in zprava.To)
            {
                Adre = Adre + am.Address;
            }
            nzp = tab.NewRow();
            nzp["adresa"] = Adre;
            nzp["vec"] = zprava.Subject;
            nzp["zprava"] = zprava.Body;
            nzp["podepsat"] = zprava.IsSigned;
            nzp["odeslano"] = DateTime.Now;
            nzp["vytvoreno"] = DateTime.Now;
            nzp["priloha"] = SoubPril;
            tab.Rows.Add(nzp);
            // Committing the new row means a later `RejectChanges` in `Detail` does not remove
            // archive entries.
            tab.AcceptChanges();
        }

        /// <summary>
        /// Adds the archive table under the given name only when the loaded set lacks it. An
        /// existing table and its rows are kept.
        /// </summary>
        private bool TabulkaOdeslane(string Nazev)
        {
            if (!this.dsada.Tables.Contains(Nazev))
            {
                DataTable tab = VytvorOdeslane();
                tab.TableName = Nazev;
                this.dsada.Tables.Add(tab);
            }
            return true;
        }

        /// <summary>
        /// Resends the current archive row from the archive detail fields. It asks for a
        /// certificate only when the queue tab's signing box is checked. The progress bar moves 5,
        /// then one step of 95.
        /// </summary>
        public void Poslani1(object sender, EventArgs e)
        {
            X509Certificate2 Za1 = null;
            if (cbPodpis.Checked)
            {
                Za1 = NajdiCertifikat2();
            }
            FBavic fb = new FBavic();
            fb.FormBorderStyle = FormBorderStyle.None;
            fb.StartPosition = FormStartPosition.CenterScreen;
            fb.Show();
            fb.Teplomer.Step = 95;
            try
            {
                fb.Teplomer.Increment(5);
                Application.DoEvents();
                string AdS = textAdresa1.Text;
                string SoubPril = textPrilohy1.Text;
                string TextZpr = richTextZprava1.Text;
                // The four-argument overload takes subject and body unmasked and adds no new
                // archive row. On success it only writes the send time into `textOdeslano`.
                PosliZpravu(AdS, SoubPril, TextZpr, Za1);
                fb.Teplomer.PerformStep();
                Application.DoEvents();
            }
            finally
            {
                fb.Close();
                MessageBox.Show("Odesílání vybrané zprávy ukončeno", "UKONČENÍ", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Asks `FFiltr` for a filter expression and shows only the matching archive rows, newest
        /// first. An expression `DataView` cannot parse throws when it is assigned, before `Zdroj1`
        /// is touched.
        /// </summary>
        private void Pohled(object sender, EventArgs e)
        {
            FFiltr ff = new FFiltr();
            ff.ShowDialog();
            if (ff.DialogResult == DialogResult.OK)
            {
                DataView dv = new DataView(this.dsada.Tables["Odeslane"]);
                dv.RowFilter = ff.Dotaz;
                dv.Sort = "id DESC";
                // The grid and the archive detail fields both show Zdroj1, so they keep to one row.
                // Zdroj1 puts its own Filter on the view it is given, so it gets the same one. Mono
                // keeps a position past the rows the filter leaves, so the first row is made current.
                Zdroj1.Position = 0;
                Zdroj1.DataSource = dv;
                Zdroj1.Filter = ff.Dotaz;
            }
        }

        /// <summary>
        /// Resends one archive message. Unlike the six-argument overload, it reads subject and body
        /// straight from the archive detail fields with no placeholder expansion. On success it
        /// writes the time into the field bound to `odeslano`.
        /// </summary>
        private bool PosliZpravu(string Adresat, string SoubPril, string Obsah, X509Certificate2 EPodpis)
        {
            bool ROk = false;
            Regex re = new Regex("@");
            Match m = re.Match(Adresat);

            if (m.Success)
            {
                SmtpClient sc = new SmtpClient(textSMTP.Text);
                // What UseDefaultCredentials = true sets; Mono does not implement that property.
                sc.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;
                string TextVecO = textVec1.Text;
                string TextZpraO = richTextZprava1.Text;
                SecureMailMessage sm = new SecureMailMessage();
                sm.From = new SecureMailAddress(textOdesilatel.Text, "ELVOZO", EPodpis, EPodpis);
                sm.To.Add(new SecureMailAddress(Adresat));
                sm.Subject = TextVecO;
                sm.Body = TextZpraO;
                sm.IsBodyHtml = false;
                // Signing here also depends on the queue tab's checkbox, not on the archive tab's
                // checkbox.
                sm.IsSigned = cbPodpis.Checked && (EPodpis != null);
                sm.IsEncrypted = false;
                string[] sza = SeznamPriloh(SoubPril);

                if (sza.Length > 0)
                {
                    SecureAttachment att;
                    foreach (string priloha in sza)
                    {
                        if (File.Exists(priloha))
                        {
                            att = new SecureAttachment(priloha);
                            sm.Attachments.Add(att);
                        }
                    }
                }
                try
                {
                    sc.Send(sm);
                    ROk = true;

                    textOdeslano.Text = DateTime.Now.ToString();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("Chyba při posílání: {0}", ex.Message));
                    ROk = false;
                }
            }
            else
            {
                MessageBox.Show(string.Format("Toto není platná adresa el. pošty: {0}", Adresat));
            }
            return ROk;
        }

        /// <summary>
        /// Prints the filtered archive view through an XSL transform. The view is written to
        /// `pohled.xml` and transformed with `Sablona2.xsl`, both by relative path in the current
        /// directory. The resulting `pohled.html` goes to the executable's folder and is opened by
        /// starting `iexplore.exe` on it.
        /// </summary>
        private void TiskOdeslanych(object sender, EventArgs e)
        {
            // Printing works only after a filter has been applied, because only Pohled puts a
            // DataView into Zdroj1.
            if (Zdroj1.DataSource is DataView)
            {

                DataView dv = (DataView)Zdroj1.DataSource;
                // `ToTable` keeps the view's filter and `id DESC` order, and names the table so
                // the stylesheet sees the archive table name.
                DataTable dt =dv.ToTable("Odeslane");
                dt.WriteXml("pohled.xml");
                XslCompiledTransform XT = new XslCompiledTransform();
                XT.Load("Sablona2.xsl");
                string slozka;
                slozka = System.Windows.Forms.Application.ExecutablePath;
                slozka = Path.GetDirectoryName(slozka) + "\\";
                XT.Transform( "pohled.xml", slozka +  "pohled.html");
                System.Diagnostics.Process.Start("iexplore.exe", "\"" + slozka + "pohled.html" + "\"");
            }
            else
            {
                MessageBox.Show("Musí být zobrazen nějaký dotaz!");
            }
        }

        /// <summary>
        /// Shows the `Akce` menu attached to `button1` on a left click. The point is built from the
        /// button's `Left` and `Top` plus 5 pixels and is passed as coordinates relative to the
        /// form.
        /// </summary>
        private void UkazMenuAkce(object sender, EventArgs e)
        {
            button1.ContextMenuStrip.Show(this, button1.Left + 5, button1.Top + 5);
        }
    }
}
