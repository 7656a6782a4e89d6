/*
 * Drives the main window with real key presses and checks which program it asks to open and which
 * rows the keys act on. The command line that would be opened lands in the log file, so assertions
 * read Log. The key goes to whichever control has focus, which is why each test focuses a control
 * first.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Poslani.Testy
{
    /// <summary>Funkční klávesy z ovládacích prvků, PDF (F10), nápověda (F1) a detail (F12).</summary>
    public class KlavesyTest : Zaklad
    {
        /// <summary>Tři věty k odeslání, načtené do mřížky jako poslední sada.</summary>
        void TriVety()
        {
            OtevriSArchivem("archiv@firma.example");
            for (int i = 1; i <= 3; i++)
            {
                Volej("PridejVetu", i, "odberatel" + i + "@firma.example", Path.Combine(Pracovni, "f" + i + ".pdf"), "text " + i);
            }
            Prvek<ToolStripMenuItem>("NacteniItem").PerformClick();
        }

        [Fact]
        public void F1ZPoleOtevreNapovedu()
        {
            Otevri();
            Prvek<TextBox>("textVec").Focus();
            Klavesa("F1");
            Assert.Equal("notepad.exe: " + Path.Combine(Slozka, "Posílač návod.txt"), File.ReadAllText(Log).Trim());
        }

        [Fact]
        public void F10OtevrePdfZobrazeneZalozky()
        {
            TriVety();
            DataGridView mriz = Prvek<DataGridView>("mrizPosta");
            mriz.Focus();
            mriz.ClearSelection();
            // Row index 1 is selected, so F10 is expected to open f2.pdf.
            mriz.Rows[1].Selected = true;
            Klavesa("F10");
            Assert.Equal("prohlizec-pdf: " + Path.Combine(Pracovni, "f2.pdf"), File.ReadAllText(Log).Trim());

            // Deleting the log lets the next assertion see only the second open.
            File.Delete(Log);
            Prvek<TabControl>("tabControl1").SelectedIndex = 1;
            // The pause lets the tab switch be processed before the archive grid takes focus; F10
            // then opens the archived row's attachment.
            Pumpuj(300);
            Prvek<DataGridView>("mrizOdeslane").Focus();
            Klavesa("F10");
            Assert.Equal("prohlizec-pdf: " + Path.Combine(Pracovni, "archiv@firma.example.pdf"), File.ReadAllText(Log).Trim());
        }

        [Fact]
        public void PdfBezVybraneVetyHlasiChybu()
        {
            TriVety();
            Prvek<DataGridView>("mrizPosta").ClearSelection();
            Prvek<Button>("button5").PerformClick();
            Assert.Contains("Musí být vybrán nějaký záznam!", Hlasky);
            Assert.False(File.Exists(Log));
        }

        [Fact]
        public void F12UpravujeVybranouVetu()
        {
            TriVety();
            DataGridView mriz = Prvek<DataGridView>("mrizPosta");
            mriz.Focus();
            // F12 edits the row of the current cell, index 2, so the detail shows the third
            // address and only that row's text changes.
            mriz.CurrentCell = mriz.Rows[2].Cells[0];
            string adresat = null;
            Odpovez(f =>
            {
                FDetail d = (FDetail)f;
                adresat = d.textAdresat.Text;
                d.Oznameni.Focus();
                d.Oznameni.Text = "upravený text";
                d.textVec.Text = "Nová věc";
                d.cbPodpis.Checked = true;
                Button ok = Prvky<Button>(d).First(b => b.Text == "OK");
                ok.Focus();
                ok.PerformClick();
            });
            Klavesa("F12");
            Assert.Equal("odberatel3@firma.example", adresat);
            Assert.Equal("upravený text", Okno.dsada.Tables["Posta"].Rows[2]["Text"]);
            Assert.Equal("text 1", Okno.dsada.Tables["Posta"].Rows[0]["Text"]);
            // The subject and signature choice made in the detail are copied back to the main
            // window.
            Assert.Equal("Nová věc", Prvek<TextBox>("textVec").Text);
            Assert.True(Prvek<CheckBox>("cbPodpis").Checked);
        }
    }
}
