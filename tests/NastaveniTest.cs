/*
 * Checks that folder choices and other settings survive closing the main window and reopening it
 * from posta2.xml. Adresar answers the folder browser; the second test closes through Zavri under
 * different start modes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Poslani.Testy
{
    /// <summary>Parametry, tlačítka adresářů a Konec, který nastavení uloží do posta2.xml.</summary>
    public class NastaveniTest : Zaklad
    {
        /// <summary>
        /// Picks the first tree node, which the test expects to be the desktop, and confirms.
        /// </summary>
        static Action<Form> Adresar()
        {
            return f =>
            {
                TreeView strom = Prvky<TreeView>(f).First();
                strom.SelectedNode = strom.Nodes[0];
                Prvky<Button>(f).First(b => b.Text == "OK").PerformClick();
            };
        }

        [Fact]
        public void AdresareAKonecUkladajiNastaveni()
        {
            Otevri();
            Prvek<TabControl>("tabControl1").SelectedIndex = 2;
            Pumpuj(200);
            string plocha = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            Odpovez(Adresar());
            Prvek<Button>("tlOdkud").PerformClick();
            Assert.Equal(plocha, Prvek<TextBox>("textOdkud").Text);
            // Typed text overrides the browsed folder; what the field holds at closing is what
            // gets saved.
            Prvek<TextBox>("textOdkud").Text = "faktury";
            Odpovez(Adresar());
            Prvek<Button>("tlKam").PerformClick();
            Assert.Equal(plocha, Prvek<TextBox>("textKam").Text);
            Prvek<TextBox>("textMaska").Text = "X{6}";
            Prvek<CheckBox>("cbPodpis").Checked = true;
            Prvek<Button>("tlKonec2").PerformClick();
            // Konec disposes the window; the next Otevri reads the file it wrote, since Zaklad
            // restores the defaults only when a test starts.
            Assert.True(Okno.IsDisposed);
            Otevri();
            Assert.Equal("faktury", Prvek<TextBox>("textOdkud").Text);
            Assert.Equal(plocha, Prvek<TextBox>("textKam").Text);
            Assert.Equal("X{6}", Prvek<TextBox>("textMaska").Text);
            Assert.True(Prvek<CheckBox>("cbPodpis").Checked);
        }

        [Fact]
        public void RezimSpusteniUrcujeCoSeUlozi()
        {
            // Mode 1 must run first: it saves both fields, while mode 2 saves the SMTP server but
            // not the source folder, so after the second pass the folder still reads jinam1.
            foreach (uint rezim in new uint[] { 1, 2 })
            {
                Otevri();
                Okno.Spusteno = rezim;
                Prvek<TextBox>("textOdkud").Text = "jinam" + rezim;
                Prvek<TextBox>("textSMTP").Text = "posta" + rezim + ".example";
                Volej("Zavri", null, null);
                Otevri();
                Assert.Equal("jinam1", Prvek<TextBox>("textOdkud").Text);
                Assert.Equal("posta" + rezim + ".example", Prvek<TextBox>("textSMTP").Text);
            }
        }
    }
}
