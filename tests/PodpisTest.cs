/*
 * Covers signing the PDF attachments of selected rows and listing signing certificates in FDalsi,
 * answering that window through Zaklad.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Poslani.Testy
{
    /// <summary>Podpis příloh PDF a správa podpisů (FDalsi).</summary>
    public class PodpisTest : Zaklad
    {
        [Fact]
        public void PodpisPdfPriloh()
        {
            Otevri();
            string pdf = Path.Combine(Pracovni, "faktura.pdf");
            // A real PDF is needed because pdfsig checks the same path afterwards, so the
            // signature is written into the file in place.
            VytvorPdf(pdf);
            Volej("PridejVetu", 1, "odberatel@firma.example", pdf, "text");
            Prvek<ToolStripMenuItem>("NacteniItem").PerformClick();
            Prvek<DataGridView>("mrizPosta").Rows[0].Selected = true;
            Odpovez(Podpis());
            Prvek<ToolStripMenuItem>("PodpisPDFItem").PerformClick();
            Assert.Equal(new[] { "Dokumenty byly úspěšně podepsány" }, Hlasky);
            Process p = Process.Start(new ProcessStartInfo("pdfsig", pdf) { UseShellExecute = false, RedirectStandardOutput = true });
            string vypis = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Contains("Signature is Valid", vypis);
            Assert.Contains("Posilac test", vypis);
        }

        [Fact]
        public void PodpisBezVybraneVety()
        {
            Otevri();
            // The single queued Cancel answers whichever modal window opens first; only the
            // no-file message is then expected.
            Odpovez(Tlacitko(DialogResult.Cancel));
            Prvek<ToolStripMenuItem>("PodpisPDFItem").PerformClick();
            Assert.Equal(new[] { "Nebyl vybrán žádný soubor k podpisu" }, Hlasky);
        }

        [Fact]
        public void SpravaPodpisuNabidneCertifikatySKlicem()
        {
            Otevri();
            string[] podpisy = null;
            Odpovez(f =>
            {
                // The list is read before cancelling, because setting DialogResult closes the
                // modal window.
                podpisy = ((FDalsi)f).seznamPodpisu.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                f.DialogResult = DialogResult.Cancel;
            });
            Prvek<Button>("button6").PerformClick();
            Assert.Contains(podpisy, p => p.Contains("CN=Posilac test"));
        }
    }
}
