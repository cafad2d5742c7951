/*
 * Lets the user edit the picking-window settings, saving each change at once through
 * UstawieniaUI.ZapiszUstawienia. The constructor copies the configuration into the controls and
 * only then sets Zaladowano_UI, so handlers that check that flag ignore the events fired while the
 * controls are being filled. The right-hand list is bound directly to
 * KonfiguracjaKompletacji.KolumnyForm. The left-hand list is rebuilt from
 * KolumnaKompletacjaUI.Wszystkie, keeping only columns whose Symbol is not already chosen.
 * Selecting a chosen column loads its header, color, width and alignment into the style controls,
 * and editing those controls writes back into that same column object before saving.
 */
using zenrilor.dodatki.gt.Klasy;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace zenrilor.dodatki.gt
{
    public partial class FormUstawieniaKompletowanie : Form
    {
        public FormUstawieniaKompletowanie()
        {
            InitializeComponent();
            // listKolumnyAll holds every known column and is the pool the available list is
            // filtered from.
            listKolumnyAll = KolumnaKompletacjaUI.Wszystkie().ToList();

            // This runs before any KonfiguracjaKompletacji value is read below.
            UstawieniaUI.PobierzUstawienia();

            // The stored size is matched as text against the items "8" to "32". A size not on that
            // list gives -1, which leaves the combo with no selection. The SelectedIndexChanged
            // this fires saves nothing, because Zaladowano_UI is still false.
            int indexRozmiarCzcionki = comboBoxRozmiarCzcionki.Items.IndexOf(UstawieniaUI.KonfiguracjaKompletacji.DgvRowsFontSize.ToString());
            comboBoxRozmiarCzcionki.SelectedIndex = indexRozmiarCzcionki;

            checkBoxPogrubienie.Checked = UstawieniaUI.KonfiguracjaKompletacji.DgvRowsFontBold;
            checkBoxPokazHeaderDgv.Checked = UstawieniaUI.KonfiguracjaKompletacji.DgvPokazujHeader;
            checkBoxPokazujDaneKontrahenta.Checked = UstawieniaUI.KonfiguracjaKompletacji.PokazujDaneKontrahenta;
            checkBoxBlokadaRecznegoZatwierdzania.Checked = UstawieniaUI.KonfiguracjaKompletacji.ZablokujReczneZatwierdzanie;
            checkBoxSprawdzajNaZK.Checked = UstawieniaUI.KonfiguracjaKompletacji.SprawdzajNaZkPodczasSkanowania;
            checkBoxPodpowiadajIloscPrzyRecznymZatwierdzaniu.Checked = UstawieniaUI.KonfiguracjaKompletacji.PodpowiadajIloscPrzyRecznymZatwierdzaniu;
            checkBoxUslugiAutomatycznieJakoSkompletowane.Checked = UstawieniaUI.KonfiguracjaKompletacji.UslugiOznaczJakoSkompletowane;
            // Binding the lists selects the first chosen column, which fills the style controls;
            // their change handlers still skip because the flag is set only on the next line.
            OdswiezListy();
            Zaladowano_UI = true;
        }

        private List<KolumnaKompletacjaUI> listKolumnyAll = new List<KolumnaKompletacjaUI>();
        /// <summary>
        /// Replaced with a new filtered list on every refresh rather than edited in place.
        /// </summary>
        private List<KolumnaKompletacjaUI> listKolumnyDostepne = new List<KolumnaKompletacjaUI>();

        /// <summary>
        /// The chosen list goes first; the available list is computed from KolumnyForm's current
        /// contents.
        /// </summary>
        private void OdswiezListy()
        {
            OdswiezListeWybranych();
            OdswiezListeDostepnych();
        }

        private void OdswiezListeDostepnych()
        {
            var wybrane = UstawieniaUI.KonfiguracjaKompletacji.KolumnyForm.ToList();
            // Matching is by Symbol, so a configured column counts as chosen even when it is a
            // different instance from the one in listKolumnyAll. Example: with A, B, C known and
            // A, C chosen, only B remains available, in Wszystkie order.
            listKolumnyDostepne = listKolumnyAll.ToList().Where(x => !wybrane.Any(w => w.Symbol == x.Symbol)).ToList();

            listBoxDostepne.DataSource = null;
            listBoxDostepne.DataSource = listKolumnyDostepne;
            listBoxDostepne.DisplayMember = nameof(KolumnaKompletacjaUI.Nazwa);
        }

        private void OdswiezListeWybranych()
        {
            // Clearing DataSource first makes the next assignment of the same KolumnyForm object
            // rebuild the items from its current contents.
            listBoxWybrane.DataSource = null;
            // A new binding context drops the position kept for this same list, which can point past
            // its end after a removal.
            listBoxWybrane.BindingContext = new BindingContext();
            listBoxWybrane.DataSource = UstawieniaUI.KonfiguracjaKompletacji.KolumnyForm;
            listBoxWybrane.DisplayMember = nameof(KolumnaKompletacjaUI.Nazwa);
        }

        /// <summary>
        /// Appends the selected available column to the end of KolumnyForm. It is the instance from
        /// listKolumnyAll, and the Symbol check keeps a column from being added twice.
        /// </summary>
        private void buttonPrzenies_Click(object sender, EventArgs e)
        {
            try
            {
                var zaznaczone = listBoxDostepne.SelectedItem as KolumnaKompletacjaUI;
                if (zaznaczone != null)
                {
                    if (!UstawieniaUI.KonfiguracjaKompletacji.KolumnyForm.Any(x => x.Symbol == zaznaczone.Symbol))
                    {
                        UstawieniaUI.KonfiguracjaKompletacji.KolumnyForm.Add(zaznaczone);
                        OdswiezListy();
                        if (Zaladowano_UI) UstawieniaUI.ZapiszUstawienia();
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Removes the selected chosen column, which is an element of KolumnyForm itself since
        /// listBoxWybrane is bound to it. Removing is refused while only one column remains.
        /// </summary>
        private void buttonWroc_Click(object sender, EventArgs e)
        {
            try
            {
                var zaznaczone = listBoxWybrane.SelectedItem as KolumnaKompletacjaUI;
                if (zaznaczone != null)
                {
                    if (UstawieniaUI.KonfiguracjaKompletacji.KolumnyForm.Count == 1)
                    {
                        MessageBox.Show("Musi pozostać wybrana przynamniej jedna kolumna");
                    }
                    else
                    {
                        UstawieniaUI.KonfiguracjaKompletacji.KolumnyForm.Remove(zaznaczone);
                        OdswiezListy();
                        if (Zaladowano_UI) UstawieniaUI.ZapiszUstawienia();
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Funkcje.Swap is given the selected index and the one above it. Index 0 is excluded, and
        /// so is -1 when nothing is selected.
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (listBoxWybrane.SelectedIndex > 0)
                {
                    Funkcje.Swap(UstawieniaUI.KonfiguracjaKompletacji.KolumnyForm, listBoxWybrane.SelectedIndex, listBoxWybrane.SelectedIndex - 1);
                    // The target index is taken before the rebind, which changes SelectedIndex.
                    // Example: selected 2 means entries 2 and 1 swap, then row 1 is reselected.
                    int nowyIndex = listBoxWybrane.SelectedIndex - 1;

                    OdswiezListeWybranych();
                    // The rebind moves the selection to the first row, so the moved column is
                    // selected again afterwards.
                    listBoxWybrane.SelectedIndex = nowyIndex;
                    if (Zaladowano_UI) UstawieniaUI.ZapiszUstawienia();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Row -1 and the last row are excluded. Example: with 3 rows and row 1 selected, rows 1
        /// and 2 swap and row 2 is reselected; with row 2 selected, nothing happens.
        /// </summary>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (listBoxWybrane.SelectedIndex >= 0 && listBoxWybrane.SelectedIndex < listBoxWybrane.Items.Count - 1)
                {
                    Funkcje.Swap(UstawieniaUI.KonfiguracjaKompletacji.KolumnyForm, listBoxWybrane.SelectedIndex, listBoxWybrane.SelectedIndex + 1);
                    int nowyIndex = listBoxWybrane.SelectedIndex + 1;

                    OdswiezListeWybranych();
                    listBoxWybrane.SelectedIndex = nowyIndex;
                    if (Zaladowano_UI) UstawieniaUI.ZapiszUstawienia();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Every item is an integer string, so int.Parse of the selected item gives the new row
        /// font size.
        /// </summary>
        private void comboBoxRozmiarCzcionki_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (Zaladowano_UI)
                {
                    UstawieniaUI.KonfiguracjaKompletacji.DgvRowsFontSize = int.Parse(comboBoxRozmiarCzcionki.Items[comboBoxRozmiarCzcionki.SelectedIndex].ToString());
                    UstawieniaUI.ZapiszUstawienia();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// All seven checkboxes share this handler, and it copies every one of them rather than
        /// only the sender, so it never needs to know which box changed.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (Zaladowano_UI)
                {
                    UstawieniaUI.KonfiguracjaKompletacji.DgvRowsFontBold = checkBoxPogrubienie.Checked;
                    UstawieniaUI.KonfiguracjaKompletacji.DgvPokazujHeader = checkBoxPokazHeaderDgv.Checked;
                    UstawieniaUI.KonfiguracjaKompletacji.PokazujDaneKontrahenta = checkBoxPokazujDaneKontrahenta.Checked;
                    UstawieniaUI.KonfiguracjaKompletacji.ZablokujReczneZatwierdzanie = checkBoxBlokadaRecznegoZatwierdzania.Checked;
                    UstawieniaUI.KonfiguracjaKompletacji.SprawdzajNaZkPodczasSkanowania = checkBoxSprawdzajNaZK.Checked;
                    UstawieniaUI.KonfiguracjaKompletacji.PodpowiadajIloscPrzyRecznymZatwierdzaniu = checkBoxPodpowiadajIloscPrzyRecznymZatwierdzaniu.Checked;
                    UstawieniaUI.KonfiguracjaKompletacji.UslugiOznaczJakoSkompletowane = checkBoxUslugiAutomatycznieJakoSkompletowane.Checked;
                    UstawieniaUI.ZapiszUstawienia();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Sets the selected column's display header and saves after each text change. Once the
        /// form is loaded, filling this box from a newly selected column also triggers this,
        /// writing the same text back.
        /// </summary>
        private void textBoxNaglowekKolumny_TextChanged(object sender, EventArgs e)
        {
            if (Zaladowano_UI)
            {
                try
                {
                    var kol = listBoxWybrane.SelectedItem as KolumnaKompletacjaUI;
                    if (kol != null)
                    {
                        kol.NazwaWyswietlana = textBoxNaglowekKolumny.Text;
                        UstawieniaUI.ZapiszUstawienia();
                    }
                }
                catch (Exception ex) { MessageBox.Show(ex.Message); }
            }
        }

        /// <summary>
        /// The picked color is kept as a 32-bit ARGB integer on the selected column; cancelling the
        /// dialog leaves it unchanged.
        /// </summary>
        private void buttonWybierzKolor_Click(object sender, EventArgs e)
        {
            try
            {
                var kol = listBoxWybrane.SelectedItem as KolumnaKompletacjaUI;
                if (kol != null)
                {
                    using (var cd = new ColorDialog())
                    {
                        if (cd.ShowDialog() == DialogResult.OK)
                        {
                            kol.Color = cd.Color.ToArgb();

                            if (Zaladowano_UI)
                                UstawieniaUI.ZapiszUstawienia();

                            // Re-runs the selection handler to refresh the color label from the
                            // column; that handler ignores its arguments, so null is passed.
                            listBoxWybrane_SelectedIndexChanged(null, null);
                        }
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        private void buttonDomyslnyKolor_Click(object sender, EventArgs e)
        {
            if (Zaladowano_UI)
            {
                try
                {
                    var kol = listBoxWybrane.SelectedItem as KolumnaKompletacjaUI;
                    if (kol != null)
                    {
                        // A null Color means the column uses the default color, shown as
                        // "(domyślny)" in black.
                        kol.Color = null;
                        if (Zaladowano_UI)
                            UstawieniaUI.ZapiszUstawienia();

                        listBoxWybrane_SelectedIndexChanged(null, null);
                    }
                }
                catch (Exception ex) { MessageBox.Show(ex.Message); }
            }
        }

        private void numericUpDownSzerokoscKolumny_ValueChanged(object sender, EventArgs e)
        {
            if (Zaladowano_UI)
            {
                try
                {
                    var kol = listBoxWybrane.SelectedItem as KolumnaKompletacjaUI;
                    if (kol != null)
                    {
                        // The control keeps the value within 5 to 300, converted here from decimal
                        // to float.
                        kol.FillWidth = (float)numericUpDownSzerokoscKolumny.Value;
                        UstawieniaUI.ZapiszUstawienia();
                    }
                }
                catch (Exception ex) { MessageBox.Show(ex.Message); }
            }
        }

        /// <summary>
        /// The handler reads which button is checked rather than the sender, so the unchecking and
        /// checking events of one switch both leave the new choice. If no button is checked at that
        /// moment, Wyrownanie stays as it was, but the save still runs.
        /// </summary>
        private void radioButtonWyrownanie_CheckedChanged(object sender, EventArgs e)
        {
            if (Zaladowano_UI)
            {
                try
                {
                    var kol = listBoxWybrane.SelectedItem as KolumnaKompletacjaUI;
                    if (kol != null)
                    {
                        if (radioButtonWyrownanieDoLewej.Checked)
                            kol.Wyrownanie = EKolumnaWyrownanie.Lewo;
                        else if (radioButtonWyrownanieDoSrodka.Checked)
                            kol.Wyrownanie = EKolumnaWyrownanie.Srodek;
                        else if (radioButtonWyrownanieDoPrawej.Checked)
                            kol.Wyrownanie = EKolumnaWyrownanie.Prawo;

                        UstawieniaUI.ZapiszUstawienia();
                    }
                }
                catch (Exception ex) { MessageBox.Show(ex.Message); }
            }
        }

        private void listBoxWybrane_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var kol = listBoxWybrane.SelectedItem as KolumnaKompletacjaUI;
                if (kol != null)
                {
                    textBoxNaglowekKolumny.Text = kol.NazwaWyswietlana;

                    if (kol.Color != null)
                    {
                        // A color built by FromArgb has no known name, so Name gives its ARGB
                        // value in hex, e.g. "ffff0000" for opaque red.
                        labelWybranyKolor.Text = Color.FromArgb(kol.Color.Value).Name;
                        labelWybranyKolor.ForeColor = Color.FromArgb(kol.Color.Value);
                    }
                    else
                    {
                        labelWybranyKolor.Text = "(domyślny)";
                        labelWybranyKolor.ForeColor = Color.Black;
                    }

                    // A FillWidth outside 5 to 300 makes this assignment throw. The catch then
                    // shows the message, and the alignment buttons below are not updated.
                    numericUpDownSzerokoscKolumny.Value = (decimal)kol.FillWidth;

                    // Checking one radio button unchecks the other two, which fires
                    // radioButtonWyrownanie_CheckedChanged for both.
                    if (kol.Wyrownanie == EKolumnaWyrownanie.Lewo) radioButtonWyrownanieDoLewej.Checked = true;
                    else if (kol.Wyrownanie == EKolumnaWyrownanie.Srodek) radioButtonWyrownanieDoSrodka.Checked = true;
                    else if (kol.Wyrownanie == EKolumnaWyrownanie.Prawo) radioButtonWyrownanieDoPrawej.Checked = true;
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
    }
}
