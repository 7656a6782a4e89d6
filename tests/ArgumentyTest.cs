/*
 * Tests of command-line startup. Most tests run Posilac.exe under mono as a separate process in
 * Slozka and find its windows with xdotool. When a Dotaz prompt is expected they press Return,
 * then they click Konec. Window ids that existed before the start are excluded, so only the new
 * process's windows are used. Afterwards posta2.xml is read back through its schema to check the
 * saved records. The last test instead calls Mailto in-process and checks which loading controls
 * it disables.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Poslani.Testy
{
    /// <summary>Spuštění s argumenty: Posilac.exe jako samostatný proces, ovládaný přes xdotool.</summary>
    public class ArgumentyTest : Zaklad
    {
        static string Xdotool(string argumenty)
        {
            // Each call runs under timeout 20, so a hung xdotool ends after 20 seconds. The output
            // is read in full before WaitForExit.
            Process p = Process.Start(new ProcessStartInfo("timeout", "20 xdotool " + argumenty) { UseShellExecute = false, RedirectStandardOutput = true });
            string vystup = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return vystup.Trim();
        }

        /// <summary>Čeká na okno s názvem, které není mezi pred (okna testů samotných).</summary>
        static string NoveOkno(string nazev, string[] pred)
        {
            for (int i = 0; i < 100; i++)
            {
                // search prints one id per line. Ids seen before the start are dropped, and the
                // empty string left by blank output is skipped.
                string okno = Xdotool("search --name " + nazev).Split('\n').Except(pred).FirstOrDefault(o => o != "");
                if (okno != null)
                {
                    // The found window gets a second before the caller sends keys or clicks to it.
                    Thread.Sleep(1000);
                    return okno;
                }
                Thread.Sleep(200);
            }
            // After 100 tries of at least 200 ms each, the wait gives up.
            throw new TimeoutException(nazev);
        }

        /// <summary>
        /// Spustí program s argumenty, na dotaz při načtení odpoví Ano (dotaz), stiskne Konec
        /// a vrátí uložené posta2.xml.
        /// </summary>
        DataSet SpustProgram(bool dotaz, params string[] argumenty)
        {
            // The pattern verze|Dotaz covers both window titles that are waited for later, so
            // neither matches a window of the tests themselves.
            string[] pred = Xdotool("search --name \"verze|Dotaz\"").Split('\n');
            // Each argument is wrapped in double quotes, so a path with spaces stays one argument.
            Process p = Process.Start(new ProcessStartInfo("mono", "Posilac.exe " + string.Join(" ", argumenty.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                WorkingDirectory = Slozka
            });
            try
            {
                if (dotaz)
                {
                    NoveOkno("Dotaz", pred);
                    Xdotool("key Return");
                }
                // tlačítko Konec na záložce K odeslání
                Xdotool("mousemove --window " + NoveOkno("verze", pred) + " 607 504 click 1");
                // The click must end the process within 20 s. Otherwise the assert fails and the
                // finally block kills the process.
                Assert.True(p.WaitForExit(20000));
            }
            finally
            {
                if (!p.HasExited)
                {
                    p.Kill();
                }
            }
            DataSet ds = new DataSet();
            // The schema is read first, so the columns get types and Cislo and Poslat come back as
            // a number and a bool, not text.
            ds.ReadXmlSchema(Path.Combine(Slozka, "posta2.dtd"));
            ds.ReadXml(Path.Combine(Slozka, "posta2.xml"));
            return ds;
        }

        [Fact]
        public void SouborXmlZUcto()
        {
            string pdf = Path.Combine(Pracovni, "pdf");
            Directory.CreateDirectory(pdf);
            File.WriteAllText(Path.Combine(pdf, "a.pdf"), "%PDF a");
            string xml = Path.Combine(Pracovni, "ucto.xml");
            File.WriteAllText(xml, "<faktury><faktura><cisfakt>FV1234</cisfakt><email>odberatel@firma.example</email><jmsouboru>a.pdf</jmsouboru></faktura></faktury>");
            string nastaveni = Path.Combine(Slozka, "posta2.xml");
            // The settings file is edited so that the PDF and Archiv folder values point to the
            // test's pdf folder and to Pracovni.
            File.WriteAllText(nastaveni, File.ReadAllText(nastaveni).Replace(">PDF<", ">" + pdf + "<").Replace(">Archiv<", ">" + Pracovni + "<"));
            // Loading an XML file raises the Dotaz prompt, which is answered with Return.
            DataSet ds = SpustProgram(true, xml);
            DataRow r = ds.Tables["Posta"].Rows.Cast<DataRow>().Single();
            // FV1234 yields number 1234 and an attachment copied as F1234.pdf into the archive
            // folder.
            Assert.Equal(1234, r["Cislo"]);
            Assert.Equal(Path.Combine(Pracovni, "F1234.pdf"), r["Priloha"]);
            Assert.True((bool)r["Poslat"]);
            Assert.True(File.Exists(Path.Combine(Pracovni, "F1234.pdf")));
        }

        [Fact]
        public void PrikazovySoubor()
        {
            string prikazy = Path.Combine(Pracovni, "zprava.txt");
            // The command file is in code page 1250: address, subject, an empty line, attachment,
            // then body lines.
            File.WriteAllText(prikazy, "odberatel@firma.example\r\nVěc zprávy\r\n\r\nc:\\faktura.pdf\r\nPrvní řádek\r\nDruhý řádek\r\n", Encoding.GetEncoding(1250));
            // A leading ~ marks the argument as a command file.
            DataSet ds = SpustProgram(false, "~" + prikazy);
            DataRow r = ds.Tables["Posta"].Rows.Cast<DataRow>().Single();
            Assert.Equal(1, r["Cislo"]);
            Assert.Equal("odberatel@firma.example", r["Adresa"]);
            Assert.Equal("c:\\faktura.pdf", r["Priloha"]);
            // Body lines are joined without any separator.
            Assert.Equal("První řádekDruhý řádek", r["Text"]);
            // Věc se v tomto režimu neukládá.
            Assert.Equal("Faktura č. {6}", ds.Tables["Params"].Rows[0]["Vec"]);
        }

        [Fact]
        public void ViceArgumentuPripraviPrazdnouZpravu()
        {
            // Two plain arguments leave one empty record numbered 1.
            DataSet ds = SpustProgram(false, "a", "b");
            DataRow r = ds.Tables["Posta"].Rows.Cast<DataRow>().Single();
            Assert.Equal(1, r["Cislo"]);
            Assert.Equal("", r["Adresa"]);
        }

        [Fact]
        public void ZpravaZPrikazuZakazeNacteni()
        {
            Otevri();
            // Mailto receives one string array: address, subject, attachment, then text lines.
            Volej("Mailto", new object[] { new[] { "odberatel@firma.example", "Věc", "c:\\a.pdf", "řádek 1", "řádek 2" } });
            // Once a message comes from a command, the loading menu items and the source box are
            // disabled.
            Assert.False(Prvek<ToolStripMenuItem>("NacteniItem").Enabled);
            Assert.False(Prvek<ToolStripMenuItem>("FandItem").Enabled);
            Assert.False(Prvek<TextBox>("textOdkud").Enabled);
            Assert.Equal("Věc", Prvek<TextBox>("textVec").Text);
            Assert.Equal("odberatel@firma.example", Prvek<TextBox>("textAdresat").Text);
            Assert.Equal("řádek 1řádek 2", Prvek<RichTextBox>("textZprava").Text);
        }
    }
}
