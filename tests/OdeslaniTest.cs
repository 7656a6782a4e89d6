/*
 * Sends mail through the main window and reads what the mail server stored in its maildir,
 * comparing the folder listing before and after each send. Rows are added with PridejVetu and
 * sending is started by a key, a button or a menu item. The MessageBox texts collected by Zaklad
 * show how each row was handled.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MimeKit;
using MimeKit.Cryptography;
using Xunit;

namespace Poslani.Testy
{
    /// <summary>Odeslání označených vět, podepsaná zpráva, opětovné odeslání z archivu a seznam příloh.</summary>
    public class OdeslaniTest : Zaklad
    {
        [Fact]
        public void F7OdesleOznaceneVety()
        {
            Otevri();
            string pdf = Path.Combine(Pracovni, "F1.pdf");
            File.WriteAllText(pdf, "%PDF faktura");
            // The text holds placeholders: {6} becomes the number 1 and {5} the attachment name
            // F1.pdf.
            Volej("PridejVetu", 1, "odberatel@firma.example", pdf, "Posíláme fakturu {6} ({5}).");
            // The second row has no at sign and is rejected with a message, and the third is
            // unmarked, so exactly one message reaches the server.
            Volej("PridejVetu", 2, "bez-zavinace", "", "x");
            Volej("PridejVetu", 3, "neposlat@firma.example", "", "y");
            Okno.dsada.Tables["Posta"].Rows[2]["Poslat"] = false;
            string[] pred = Directory.GetFiles(Posta);
            Prvek<DataGridView>("mrizPosta").Focus();
            Klavesa("F7");
            MimeMessage m = NovaPosta(pred).Single();
            Assert.Equal("Faktura č. 1", m.Subject);
            Assert.Equal("odesilatel@posta.example", m.From.Mailboxes.Single().Address);
            Assert.Equal("odberatel@firma.example", m.To.Mailboxes.Single().Address);
            Assert.Contains("Posíláme fakturu 1 (F1.pdf).", m.TextBody);
            MimePart priloha = (MimePart)m.Attachments.Single();
            Assert.Equal("F1.pdf", priloha.FileName);
            Assert.Equal(new[] { "Toto není platná adresa el. pošty: bez-zavinace", "Odesílání vybraných zpráv ukončeno" }, Hlasky);
            // Only the sent row is recorded in the Odeslane archive table.
            Assert.Equal("odberatel@firma.example", Okno.dsada.Tables["Odeslane"].Rows.Cast<System.Data.DataRow>().Single()["adresa"]);
        }

        [Fact]
        public void OdeslaniPrazdneSady()
        {
            Otevri();
            Prvek<Button>("button2").PerformClick();
            Assert.Equal(new[] { "Odesílání vybraných zpráv ukončeno" }, Hlasky);
            // With nothing to send, the end message still appears and no FBavic window is left
            // open.
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is FBavic);
        }

        [Fact]
        public void PodepsanaZprava()
        {
            Otevri();
            Volej("PridejVetu", 1, "odberatel@firma.example", "", "text");
            Prvek<CheckBox>("cbPodpis").Checked = true;
            string[] pred = Directory.GetFiles(Posta);
            Odpovez(Podpis());
            Prvek<ToolStripMenuItem>("OdeslaniItem").PerformClick();
            // With cbPodpis checked the body is multipart/signed, and verifying it must yield
            // exactly one signature, from the certificate chosen in FDalsi.
            MultipartSigned podepsano = Assert.IsType<MultipartSigned>(NovaPosta(pred).Single().Body);
            using (TemporarySecureMimeContext ctx = new TemporarySecureMimeContext())
            {
                IDigitalSignature podpis = podepsano.Verify(ctx).Single();
                Assert.Contains("Posilac test", podpis.SignerCertificate.Name);
            }
        }

        [Fact]
        public void OpetovneOdeslaniZArchivu()
        {
            OtevriSArchivem("archiv@firma.example");
            Prvek<TabControl>("tabControl1").SelectedIndex = 1;
            Pumpuj(200);
            Prvek<TextBox>("textVec1").Text = "Upomínka";
            string[] pred = Directory.GetFiles(Posta);
            // button8 resends the archived row with the subject typed in textVec1 instead of the
            // stored one, keeps the stored body, and stamps textOdeslano with the current time.
            Prvek<Button>("button8").PerformClick();
            MimeMessage m = NovaPosta(pred).Single();
            Assert.Equal("Upomínka", m.Subject);
            Assert.Equal("archiv@firma.example", m.To.Mailboxes.Single().Address);
            Assert.Contains("Text archiv@firma.example", m.TextBody);
            Assert.True((DateTime.Now - DateTime.Parse(Prvek<TextBox>("textOdeslano").Text)).TotalMinutes < 1);
            Assert.Equal(new[] { "Odesílání vybrané zprávy ukončeno" }, Hlasky);
        }

        [Fact]
        public void SeznamPriloh()
        {
            Otevri();
            // An empty string gives no attachments; plain names are split at spaces.
            Assert.Empty((string[])Volej("SeznamPriloh", ""));
            Assert.Equal(new[] { "a.pdf", "b.pdf" }, Volej("SeznamPriloh", "a.pdf b.pdf"));
            // Začíná-li text uvozovkou, dělí se středníkem a uvozovky se mění v mezery.
            Assert.Equal(new[] { " c d.pdf ", " e.pdf " }, Volej("SeznamPriloh", "\"c d.pdf\";\"e.pdf\""));
        }
    }
}
