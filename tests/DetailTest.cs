/*
 * Checks that the detail dialog's Klient pošty button writes zprava.eml and m.bat in Slozka and
 * opens the message with xdg-open. The saved message must have a recipient folded to ASCII and a
 * Q-encoded subject that MimeKit decodes back. It must also contain the body text and an
 * attachment whose base64 is split into 76-character lines.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Poslani.Testy
{
    /// <summary>Detail věty: "Klient pošty" zapíše zprava.eml a m.bat a předá zprávu klientu pošty.</summary>
    public class DetailTest : Zaklad
    {
        [Fact]
        public void KlientPostyZapiseEml()
        {
            Otevri();
            // 200 bytes, 0 to 199, give 268 base64 characters: three lines of 76 and one of 40.
            byte[] data = Enumerable.Range(0, 200).Select(i => (byte)i).ToArray();
            string priloha = Path.Combine(Pracovni, "f.pdf");
            File.WriteAllBytes(priloha, data);
            // The trailing spaces and the ů check that the recipient is trimmed and loses its
            // diacritics.
            Volej("PridejVetu", 1, "kůň@firma.example  ", priloha, "Text zprávy");
            Prvek<ToolStripMenuItem>("NacteniItem").PerformClick();
            // The handler clicks Klient pošty in the dialog that button4 opens.
            Odpovez(f => Prvky<Button>(f).First(b => b.Text == "Klient pošty").PerformClick());
            Prvek<Button>("button4").PerformClick();
            string[] eml = File.ReadAllLines(Path.Combine(Slozka, "zprava.eml"));
            // Adresát převedený do ASCII bez diakritiky.
            Assert.Equal("To: \"kun@firma.example\"", eml[0]);
            // Věc v kódování Q: písmena a číslice zůstanou, ostatní bajty UTF-8 jako =XX.
            Assert.Equal("Subject: =?utf-8?Q?Faktura=20=C4=8D=2E=20=7B6=7D?=", eml[1]);
            Assert.Equal("Faktura č. {6}", MimeKit.MimeMessage.Load(Path.Combine(Slozka, "zprava.eml")).Subject);
            Assert.Contains("Text zprávy", eml);
            Assert.Contains("Content-Disposition: attachment;filename=\"f.pdf\"", eml);
            // Base64 lines start two lines after the attachment header and end at the first blank
            // line.
            string[] base64 = eml.SkipWhile(r => !r.StartsWith("Content-Disposition: attachment")).Skip(2).TakeWhile(r => r != "").ToArray();
            Assert.Equal(new[] { 76, 76, 76, 40 }, base64.Select(r => r.Length));
            Assert.Equal(Convert.ToBase64String(data), string.Concat(base64));
            // m.bat holds only the eml file name.
            Assert.Equal("zprava.eml", File.ReadAllText(Path.Combine(Slozka, "m.bat")));
            Pumpuj(500);
            Assert.Equal("xdg-open: zprava.eml", File.ReadAllText(Log).Trim());
        }
    }
}
