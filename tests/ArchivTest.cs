/*
 * UI tests of the sent-mail archive tab, built on Zaklad helpers. The tests switch to the second
 * tab and fill the filter dialog through a handler registered with Odpovez before button9 opens
 * that dialog. They then check the grid mrizOdeslane and the detail fields that follow its current
 * row. They also check printing to pohled.html and that messages sent into an empty archive are
 * saved.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Poslani.Testy
{
    /// <summary>Záložka Odeslané: mřížka a pole archivu, filtr a tisk.</summary>
    public class ArchivTest : Zaklad
    {
        void ZalozkaOdeslane()
        {
            // Index 1 selects the second tab, which holds the archive grid.
            Prvek<TabControl>("tabControl1").SelectedIndex = 1;
            Pumpuj(200);
        }

        /// <summary>Filtr vyplněný podle vypln a potvrzený OK; vrátí počet vět v mřížce.</summary>
        int Filtr(Action<FFiltr> vypln)
        {
            Odpovez(f =>
            {
                vypln((FFiltr)f);
                ((FFiltr)f).tlOK.PerformClick();
            });
            Prvek<Button>("button9").PerformClick();
            // The count is read after the filter is applied, so it covers only the matching rows.
            return Prvek<DataGridView>("mrizOdeslane").Rows.Count;
        }

        [Fact]
        public void ArchivNejnovejsiPrvniSVazanymiPoli()
        {
            OtevriSArchivem("prvni@firma.example", "druha@firma.example", "treti@jinde.example");
            ZalozkaOdeslane();
            DataGridView mriz = Prvek<DataGridView>("mrizOdeslane");
            // Newest first: the third address, added last, is in row 0.
            Assert.Equal("treti@jinde.example", mriz.Rows[0].Cells["adresa"].Value);
            Assert.Equal("E-mail", mriz.Columns["adresa"].HeaderText);
            Assert.False(mriz.Columns["adresat"].Visible);
            // Moving the current cell to row 1 must move the text fields to that row's values.
            mriz.CurrentCell = mriz.Rows[1].Cells["adresa"];
            Assert.Equal("druha@firma.example", Prvek<TextBox>("textAdresa1").Text);
            Assert.Equal("Věc druha@firma.example", Prvek<TextBox>("textVec1").Text);
            Assert.Equal("Text druha@firma.example", Prvek<RichTextBox>("richTextZprava1").Text);
        }

        [Fact]
        public void FiltrPodleAdresyADataOdeslani()
        {
            OtevriSArchivem("prvni@firma.example", "o'brien@firma.example", "treti@jinde.example");
            ZalozkaOdeslane();
            // firma matches the first two addresses but not the one at jinde.
            Assert.Equal(2, Filtr(f => f.textAdresa.Text = "firma"));
            // Pole archivu ukazují větu vybranou ve filtrované mřížce.
            DataGridView mriz = Prvek<DataGridView>("mrizOdeslane");
            // In the filtered view, row 1 is the older of the two matches, the first address.
            mriz.CurrentCell = mriz.Rows[1].Cells["adresa"];
            Assert.Equal("prvni@firma.example", Prvek<TextBox>("textAdresa1").Text);
            // The apostrophe exercises the quote doubling in FFiltr.
            Assert.Equal(1, Filtr(f => f.textAdresa.Text = "o'brien"));
            Assert.Equal("o'brien@firma.example", Prvek<TextBox>("textAdresa1").Text);
            // Nothing was sent after today, so a from-date of tomorrow matches no row.
            Assert.Equal(0, Filtr(f =>
            {
                f.datumOd.Value = DateTime.Today.AddDays(1);
                f.datumOd.Checked = true;
            }));
            // A to-date of today still includes today's records, because FFiltr compares with
            // midnight of the next day.
            Assert.Equal(3, Filtr(f =>
            {
                f.datumDo.Value = DateTime.Today;
                f.datumDo.Checked = true;
            }));
            // Both conditions must hold: the jinde address and a send date from today onward.
            Assert.Equal(1, Filtr(f =>
            {
                f.textAdresa.Text = "jinde";
                f.datumOd.Value = DateTime.Today;
                f.datumOd.Checked = true;
            }));
            // An empty form gives an empty Dotaz, so all three rows are shown again.
            Assert.Equal(3, Filtr(f => { }));
        }

        [Fact]
        public void TiskFiltrovanehoArchivu()
        {
            OtevriSArchivem("prvni@firma.example", "treti@jinde.example");
            ZalozkaOdeslane();
            Prvek<Button>("button10").PerformClick();
            // Printing without an active filter only shows this message.
            Assert.Equal(new[] { "Musí být zobrazen nějaký dotaz!" }, Hlasky);
            Filtr(f => f.textAdresa.Text = "jinde");
            Prvek<Button>("button10").PerformClick();
            // Printing writes pohled.html in Slozka, containing only the filtered rows.
            string html = File.ReadAllText(Path.Combine(Slozka, "pohled.html"));
            Assert.Contains("<td>treti@jinde.example</td>", html);
            Assert.DoesNotContain("prvni@firma.example", html);
            Pumpuj(500);
            // After a wait, Log must record that pohled.html was opened with iexplore.exe.
            Assert.Equal("iexplore.exe: " + Path.Combine(Slozka, "pohled.html"), File.ReadAllText(Log).Trim());
        }

        [Fact]
        public void PrvniOdeslaniDoPrazdnehoArchivu()
        {
            Otevri();
            // Two records are queued; button2 then sends them into an archive that starts empty.
            Volej("PridejVetu", 1, "prvni@firma.example", "", "a");
            Volej("PridejVetu", 2, "druha@firma.example", "", "b");
            Prvek<Button>("button2").PerformClick();
            ZalozkaOdeslane();
            DataGridView mriz = Prvek<DataGridView>("mrizOdeslane");
            // The grid is newest first, so the record added second is on top.
            Assert.Equal(new[] { "druha@firma.example", "prvni@firma.example" }, mriz.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["adresa"].Value));
            foreach (DataGridViewRow r in mriz.Rows)
            {
                mriz.CurrentCell = r.Cells["adresa"];
                Assert.Equal(r.Cells["adresa"].Value, Prvek<TextBox>("textAdresa1").Text);
            }
            Volej("Zavri", null, null);
            // Zavri is called and the form is reopened, so both archive rows must have been
            // persisted.
            Assert.Equal(2, Otevri().dsada.Tables["Odeslane"].Rows.Count);
        }
    }
}
