using System;
using System.Windows.Forms;
using Xunit;
using zenrilor.dodatki.gt;

namespace zenrilor.Tests
{
    public class ProbaTests
    {
        [Fact]
        public void Okno()
        {
            Start.Polacz();
            var dok = Erp.Dokument(2, odbiorca: 1, pozycje: new[] { (1, 2m, "D-1"), (5, 1m, (string)null) });
            using (var okno = Program.UtworzOkno(dok.Numer))
            {
                okno.Show();
                Application.DoEvents();
                var grid = Okna.Kontrolka<DataGridView>(okno, "dataGridView1");
                Assert.Equal(4, grid.Rows.Count);
                var kk = Okna.Kontrolka<TextBox>(okno, "textBoxKodKreskowy");
                kk.Text = "5901234123457";
                Okna.Klawisz(kk, Keys.Enter);
                Assert.Equal("", kk.Text);
                Assert.Equal("Odbiorca Sp. z o.o.", Okna.Kontrolka<Label>(okno, "labelKhNazwa").Text);
                okno.Close();
            }
        }
    }
}
