/*
 * Exercises importing invoices from an accounting XML export into the Posta table, and the naming
 * mask applied when PDFs are copied to the archive. PripravImport builds the shared fixture: two
 * PDFs, an XML file listing two invoices, and source and archive folders typed into the settings
 * fields. Each import queues two answers before clicking FandItem: the XML path for the file
 * dialog, then Yes, No or Cancel for the question that follows. Zaklad hands queued answers to
 * modal windows in the order they open.
 */
using System;
using System.Data;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Poslani.Testy
{
    public class ImportTest : Zaklad
    {
        /// <summary>Adresář PDF se soubory, soubor XML z ÚČTO a nastavení adresářů v okně.</summary>
        protected string PripravImport()
        {
            string pdf = Path.Combine(Pracovni, "pdf");
            Directory.CreateDirectory(pdf);
            File.WriteAllText(Path.Combine(pdf, "a.pdf"), "%PDF a");
            File.WriteAllText(Path.Combine(pdf, "b.pdf"), "%PDF b");
            string xml = Path.Combine(Pracovni, "ucto.xml");
            // One file name is padded with spaces and the other is upper case, so both trimming
            // and letter case of the match are exercised; the invoice numbers keep their letter
            // prefix.
            File.WriteAllText(xml, "<faktury>"
                + "<faktura><cisfakt>FV1234</cisfakt><email>odberatel@firma.example</email><jmsouboru> a.pdf </jmsouboru></faktura>"
                + "<faktura><cisfakt>FV77</cisfakt><email>jiny@firma.example</email><jmsouboru>B.PDF</jmsouboru></faktura>"
                + "</faktury>");
            Prvek<TextBox>("textOdkud").Text = pdf;
            // The archive folder is not created here, so the import must create it before copying.
            Prvek<TextBox>("textKam").Text = Path.Combine(Pracovni, "archiv");
            return xml;
        }

        [Fact]
        public void NacteniFakturZUcto()
        {
            Otevri();
            string xml = PripravImport();
            Odpovez(Soubor(xml), Tlacitko(DialogResult.Yes));
            Prvek<ToolStripMenuItem>("FandItem").PerformClick();
            DataTable posta = Okno.dsada.Tables["Posta"];
            Assert.Equal(2, posta.Rows.Count);
            // Under the default mask F{6}, invoice FV1234 is expected as number 1234 and copied to
            // F1234.pdf.
            string archiv = Path.Combine(Pracovni, "archiv", "F1234.pdf");
            Assert.Equal(1234, posta.Rows[0]["Cislo"]);
            Assert.Equal("odberatel@firma.example", posta.Rows[0]["Adresa"]);
            Assert.Equal(archiv, posta.Rows[0]["Priloha"]);
            Assert.True((bool)posta.Rows[0]["Poslat"]);
            Assert.Equal("odberatel@firma.example", Prvek<TextBox>("textAdresat").Text);
            Assert.Equal("%PDF a", File.ReadAllText(archiv));
            // Jméno souboru se porovnává s ohledem na velikost písmen: B.PDF se nenajde.
            Assert.Equal("B.PDF", posta.Rows[1]["Priloha"]);
            Assert.False((bool)posta.Rows[1]["Poslat"]);
        }
    
        [Fact]
        public void ChybaKopirovaniVetuNeoznaci()
        {
            Otevri();
            string xml = PripravImport();
            // Archivní adresář je jméno existujícího souboru, takže se do něj kopírovat nedá.
            string kam = Path.Combine(Pracovni, "soubor");
            File.WriteAllText(kam, "");
            Prvek<TextBox>("textKam").Text = kam;
            Odpovez(Soubor(xml), Tlacitko(DialogResult.Yes));
            Prvek<ToolStripMenuItem>("FandItem").PerformClick();
            DataRow veta = Okno.dsada.Tables["Posta"].Rows[0];
            // The failed copy is reported, and the row keeps its bare file name and stays unmarked
            // for sending.
            Assert.StartsWith("Chyba při kopírování", Hlasky.Last());
            Assert.Equal("a.pdf", ((string)veta["Priloha"]).Trim());
            Assert.False((bool)veta["Poslat"]);
        }

        [Fact]
        public void PrepsatDoplnitStorno()
        {
            Otevri();
            string xml = PripravImport();
            ToolStripMenuItem nacteni = Prvek<ToolStripMenuItem>("FandItem");
            DataTable posta = Okno.dsada.Tables["Posta"];
            // Yes replaces the table (two rows), then No appends the same invoices (four rows).
            Odpovez(Soubor(xml), Tlacitko(DialogResult.Yes));
            nacteni.PerformClick();
            Odpovez(Soubor(xml), Tlacitko(DialogResult.No));
            nacteni.PerformClick();
            Assert.Equal(4, posta.Rows.Count);
            // Věta z dřívějšího načtení má v příloze celou cestu a znovu se nekopíruje.
            Assert.Equal(Path.Combine(Pracovni, "archiv", "F1234.pdf"), posta.Rows[0]["Priloha"]);
            // Cancel leaves all four rows; a later Yes cuts them back to the two from the file.
            Odpovez(Soubor(xml), Tlacitko(DialogResult.Cancel));
            nacteni.PerformClick();
            Assert.Equal(4, posta.Rows.Count);
            Odpovez(Soubor(xml), Tlacitko(DialogResult.Yes));
            nacteni.PerformClick();
            Assert.Equal(2, posta.Rows.Count);
        }

        [Fact]
        public void NacteniPosledniSadyOpakovane()
        {
            Otevri();
            Odpovez(Soubor(PripravImport()), Tlacitko(DialogResult.Yes));
            Prvek<ToolStripMenuItem>("FandItem").PerformClick();
            // Loading the last set twice must neither add a second visible Poslat column nor break
            // the link between the current row and textAdresat.
            ToolStripMenuItem sada = Prvek<ToolStripMenuItem>("NacteniItem");
            sada.PerformClick();
            sada.PerformClick();
            DataGridView mriz = Prvek<DataGridView>("mrizPosta");
            Assert.Equal(1234, mriz.Rows[0].Cells["Cislo"].Value);
            mriz.CurrentCell = mriz.Rows[1].Cells["Adresa"];
            Assert.Equal("jiny@firma.example", Prvek<TextBox>("textAdresat").Text);
            Assert.Single(mriz.Columns.Cast<DataGridViewColumn>(), c => c.HeaderText == "Poslat" && c.Visible);
        }

        [Fact]
        public void MaskaJmenaATextu()
        {
            Otevri();
            string zdroj = Path.Combine(Pracovni, "a.PDF");
            File.WriteAllText(zdroj, "%PDF");
            Prvek<TextBox>("textKam").Text = Pracovni;
            TextBox maska = Prvek<TextBox>("textMaska");
            string mesic = DateTime.Now.ToString("MM");
            // {6} is the number passed in and {1} the current month, so 1234 gives F1234-MM.pdf.
            maska.Text = "F{6}-{1}";
            Assert.Equal(Path.Combine(Pracovni, "F1234-" + mesic + ".pdf"), Volej("KopieSouboru", zdroj, "1234"));
            // Tečka v masce platí za příponu: .pdf se nepřidá.
            maska.Text = "{6}.{1}";
            Assert.Equal(Path.Combine(Pracovni, "1234." + mesic), Volej("KopieSouboru", zdroj, "1234"));
            // An empty mask keeps the source name with its extension lower-cased: a.PDF becomes
            // a.pdf.
            maska.Text = "";
            Assert.Equal(Path.Combine(Pracovni, "a.pdf"), Volej("KopieSouboru", zdroj, "1234"));
            // {5} is the source name without extension and {0} the year, giving a_ plus the year
            // and .pdf.
            maska.Text = "{5}_{0}";
            Assert.Equal(Path.Combine(Pracovni, "a_" + DateTime.Now.Year + ".pdf"), Volej("KopieSouboru", zdroj, "1234"));
            Assert.Equal("%PDF", File.ReadAllText(Path.Combine(Pracovni, "a.pdf")));
            DateTime t = DateTime.Now;
            // MaskovanyText fills {0} to {4} from the clock as year, month, day, hour and minute,
            // {5} from the file name given last and {6} from the number given first; here {5}
            // keeps its extension.
            Assert.Equal(t.ToString("yyyy MM dd HH mm") + " f.pdf 77", Volej("MaskovanyText", "{0} {1} {2} {3} {4} {5} {6}", "77", "f.pdf"));
        }
    }
}
