/*
 * Opening without arguments fills the settings fields from the default posta2.xml restored by
 * Zaklad and leaves the start mode Spusteno at zero.
 */
using System.Windows.Forms;
using Xunit;

namespace Poslani.Testy
{
    public class StartTest : Zaklad
    {
        [Fact]
        public void BezArgumentuNaplniParametryZPosta2()
        {
            Otevri();
            Assert.Equal("PDF", Prvek<TextBox>("textOdkud").Text);
            Assert.Equal("Archiv", Prvek<TextBox>("textKam").Text);
            Assert.Equal("F{6}", Prvek<TextBox>("textMaska").Text);
            Assert.Equal("localhost", Prvek<TextBox>("textSMTP").Text);
            Assert.Equal(0u, Okno.Spusteno);
        }
    }
}
