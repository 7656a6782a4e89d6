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
            byte[] data = Enumerable.Range(0, 200).Select(i => (byte)i).ToArray();
            string priloha = Path.Combine(Pracovni, "f.pdf");
            File.WriteAllBytes(priloha, data);
            Volej("PridejVetu", 1, "kůň@firma.example  ", priloha, "Text zprávy");
            Prvek<ToolStripMenuItem>("NacteniItem").PerformClick();
            Odpovez(f => Prvky<Button>(f).First(b => b.Text == "Klient pošty").PerformClick());
            Prvek<Button>("button4").PerformClick();
            string[] eml = File.ReadAllLines(Path.Combine(Slozka, "zprava.eml"));
            // Adresát převedený do ISO-8859-2 bajt po bajtu: ů = 0xF9, ň = 0xF2.
            Assert.Equal("To: \"k\u00f9\u00f2@firma.example\"", eml[0]);
            Assert.Equal("Subject: =?utf-8?Q?Faktura č. {6}?=", eml[1]);
            Assert.Contains("Text zprávy", eml);
            Assert.Contains("Content-Disposition: attachment;filename=\"f.pdf\"", eml);
            string[] base64 = eml.SkipWhile(r => !r.StartsWith("Content-Disposition: attachment")).Skip(2).TakeWhile(r => r != "").ToArray();
            Assert.Equal(new[] { 76, 76, 76, 40 }, base64.Select(r => r.Length));
            Assert.Equal(Convert.ToBase64String(data), string.Concat(base64));
            Assert.Equal("zprava.eml", File.ReadAllText(Path.Combine(Slozka, "m.bat")));
            Pumpuj(500);
            Assert.Equal("xdg-open: zprava.eml", File.ReadAllText(Log).Trim());
        }
    }
}
