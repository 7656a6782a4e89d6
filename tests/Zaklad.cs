/*
 * Gives each test fresh settings files, its own temporary folder and log path, and a timer that
 * answers modal windows. ShowDialog blocks the test thread but keeps pumping messages, so the
 * Forms timer still ticks on that thread and hands each new modal window the next answer queued by
 * Odpovez. Helpers reach private members of FHlavni by reflection and send keys through xdotool.
 * Tests run one at a time because they share the settings files, the current folder, the log
 * variable and the maildir.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Poslani.Testy
{
    /// <summary>
    /// Společný základ testů: hlavní okno, odpovědi na modální dialogy a výchozí soubory nastavení.
    /// </summary>
    public abstract class Zaklad : IDisposable
    {
        protected static readonly string Slozka = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Read once; the constructor writes them back over posta2.xml and posta2.dtd so settings
        /// saved by one test do not reach the next.
        /// </summary>
        static readonly string PuvodniXml = File.ReadAllText(Path.Combine(Slozka, "vychozi", "posta2.xml"));
        static readonly string PuvodniDtd = File.ReadAllText(Path.Combine(Slozka, "vychozi", "posta2.dtd"));
        protected FHlavni Okno;
        protected readonly string Pracovni;
        /// <summary>Sem náhrady ze stubs/bin zapisují, co měly otevřít.</summary>
        protected readonly string Log;
        /// <summary>Texty zobrazených MessageBoxů v pořadí</summary>
        protected readonly List<string> Hlasky = new List<string>();
        readonly Queue<Action<Form>> Odpovedi = new Queue<Action<Form>>();
        /// <summary>
        /// Windows already handled; a window can stay visible for a while after its answer, and
        /// without this set the next tick would hand it another one.
        /// </summary>
        readonly HashSet<Form> Vyrizene = new HashSet<Form>();
        readonly Timer Hlidac = new Timer { Interval = 50 };

        protected Zaklad()
        {
            File.WriteAllText(Path.Combine(Slozka, "posta2.xml"), PuvodniXml);
            File.WriteAllText(Path.Combine(Slozka, "posta2.dtd"), PuvodniDtd);
            Directory.SetCurrentDirectory(Slozka);
            // A new GUID per test keeps temporary folders apart; Dispose deletes the folder with
            // everything inside.
            Pracovni = Path.Combine(Path.GetTempPath(), "posilac-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Pracovni);
            Log = Path.Combine(Pracovni, "log");
            Environment.SetEnvironmentVariable("POSILAC_LOG", Log);
            Hlidac.Tick += Hlidej;
            Hlidac.Start();
        }

        public virtual void Dispose()
        {
            Hlidac.Stop();
            if (Okno != null)
            {
                Okno.Dispose();
            }
            Directory.Delete(Pracovni, true);
        }

        /// <summary>Otevře hlavní okno jako program (Load = OtevreniOkna).</summary>
        protected FHlavni Otevri()
        {
            // Reopening disposes the old window first, which is how tests reload saved settings.
            if (Okno != null)
            {
                Okno.Dispose();
            }
            Okno = new FHlavni();
            Okno.Show();
            // Show returns at once, unlike ShowDialog, so the test goes on; DoEvents processes the
            // messages queued while showing.
            Application.DoEvents();
            return Okno;
        }

        /// <summary>
        /// Otevře hlavní okno s archivem odeslané pošty: věty zapíše DoplnTable, uloží Konec (Zavri)
        /// a načte nové okno.
        /// </summary>
        protected FHlavni OtevriSArchivem(params string[] adresy)
        {
            Otevri();
            foreach (string a in adresy)
            {
                Cpi.Net.SecureMail.SecureMailMessage zprava = new Cpi.Net.SecureMail.SecureMailMessage { Subject = "Věc " + a, Body = "Text " + a };
                zprava.To.Add(new Cpi.Net.SecureMail.SecureMailAddress(a));
                // Each archived row gets Pracovni/<address>.pdf as its attachment path.
                Volej("DoplnTable", Okno.dsada.Tables["Odeslane"], zprava, Path.Combine(Pracovni, a + ".pdf"));
            }
            Volej("Zavri", null, null);
            return Otevri();
        }

        /// <summary>Další modální okna dostanou tyto odpovědi v pořadí; ostatní MessageBoxy OK.</summary>
        protected void Odpovez(params Action<Form>[] odpovedi)
        {
            foreach (Action<Form> o in odpovedi)
            {
                Odpovedi.Enqueue(o);
            }
        }

        void Hlidej(object sender, EventArgs e)
        {
            Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x.Visible && !Vyrizene.Contains(x));
            if (f == null)
            {
                return;
            }
            Vyrizene.Add(f);
            bool hlaska = f.GetType().Name == "MessageBoxForm";
            if (hlaska)
            {
                // The message text is read from a private field of the runtime's message-box form.
                Hlasky.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
            }
            // Answers go to modal windows strictly in order of appearance, message boxes included,
            // so a test must queue one for every modal window that opens before the one it
            // targets.
            if (Odpovedi.Count > 0)
            {
                Odpovedi.Dequeue()(f);
            }
            else if (hlaska)
            {
                f.DialogResult = DialogResult.OK;
            }
        }

        protected static Action<Form> Tlacitko(DialogResult r)
        {
            return f => f.DialogResult = r;
        }

        /// <summary>Odpověď dialogu pro výběr souboru: zapíše cestu a potvrdí.</summary>
        protected static Action<Form> Soubor(string cesta)
        {
            return f =>
            {
                // The exact-type check skips combo box subclasses, leaving the editable file-name
                // box.
                Prvky<ComboBox>(f).First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = cesta;
                Prvky<Button>(f).First(b => b.Text.Replace("&", "") == "Open").PerformClick();
            };
        }

        protected static IEnumerable<T> Prvky<T>(Control c) where T : Control
        {
            foreach (Control d in c.Controls)
            {
                if (d is T)
                {
                    yield return (T)d;
                }
                // Depth-first: each match is yielded before the matches inside it.
                foreach (T x in Prvky<T>(d))
                {
                    yield return x;
                }
            }
        }

        /// <summary>Stisk klávesy přes X server (xdotool), jako ho udělá uživatel.</summary>
        protected static void Klavesa(string klavesa)
        {
            System.Diagnostics.Process.Start("xdotool", "key " + klavesa).WaitForExit();
            // xdotool types into the focused X window, so callers focus the target control first;
            // the pause lets the key's handlers run.
            Pumpuj(1000);
        }

        protected static void Pumpuj(int ms)
        {
            // Runs ms / 50 rounds, rounded down: 300 gives six 50 ms sleeps, and anything below 50
            // gives none.
            for (int i = 0; i < ms / 50; i++)
            {
                System.Threading.Thread.Sleep(50);
                Application.DoEvents();
            }
        }

        /// <summary>Odpověď dialogu FDalsi: vybere testovací certifikát a potvrdí.</summary>
        protected static Action<Form> Podpis()
        {
            return f =>
            {
                ListView seznam = ((FDalsi)f).seznamPodpisu;
                // First throws if no listed certificate carries the test name.
                seznam.Items.Cast<ListViewItem>().First(i => i.Text.Contains("Posilac test")).Selected = true;
                ((FDalsi)f).tlOK.PerformClick();
            };
        }

        /// <summary>Maildir poštovního serveru (stubs/posta).</summary>
        protected static readonly string Posta = Path.Combine(Environment.GetEnvironmentVariable("POSILAC_POSTA") ?? "/tmp/posilac-posta", "new");

        /// <summary>Zprávy, které server přijal a nejsou v seznamu pred.</summary>
        protected static List<MimeKit.MimeMessage> NovaPosta(string[] pred)
        {
            // Full paths are compared with the listing taken before the send, so that snapshot
            // must come first.
            return Directory.GetFiles(Posta).Except(pred).Select(s => MimeKit.MimeMessage.Load(s)).ToList();
        }

        /// <summary>Jednostránkové PDF.</summary>
        protected static void VytvorPdf(string cesta)
        {
            iTextSharp.text.Document d = new iTextSharp.text.Document();
            using (FileStream fs = new FileStream(cesta, FileMode.Create))
            {
                iTextSharp.text.pdf.PdfWriter.GetInstance(d, fs);
                d.Open();
                d.Add(new iTextSharp.text.Paragraph("Faktura"));
                d.Close();
            }
        }

        /// <summary>Soukromý prvek formuláře podle jména.</summary>
        protected T Prvek<T>(string jmeno, object f = null)
        {
            f = f ?? Okno;
            // GetField returns null for an unknown name, so a misspelled name fails here with a
            // NullReferenceException.
            return (T)f.GetType().GetField(jmeno, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(f);
        }

        /// <summary>Zavolá soukromou metodu hlavního okna.</summary>
        protected object Volej(string metoda, params object[] args)
        {
            // Overloads are told apart only by parameter count, the first match wins, and
            // exceptions from the method arrive wrapped in TargetInvocationException.
            return typeof(FHlavni).GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .First(m => m.Name == metoda && m.GetParameters().Length == args.Length).Invoke(Okno, args);
        }
    }
}
