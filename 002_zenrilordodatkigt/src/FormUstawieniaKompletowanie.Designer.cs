using System.Windows.Forms;

namespace zenrilor.dodatki.gt
{
    partial class FormUstawieniaKompletowanie
    {
        private bool Zaladowano_UI = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxDostepne = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonPrzenies = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.listBoxWybrane = new System.Windows.Forms.ListBox();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonWroc = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButtonWyrownanieDoPrawej = new System.Windows.Forms.RadioButton();
            this.radioButtonWyrownanieDoSrodka = new System.Windows.Forms.RadioButton();
            this.radioButtonWyrownanieDoLewej = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxNaglowekKolumny = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonDomyslnyKolor = new System.Windows.Forms.Button();
            this.buttonWybierzKolor = new System.Windows.Forms.Button();
            this.labelWybranyKolor = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownSzerokoscKolumny = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxPokazHeaderDgv = new System.Windows.Forms.CheckBox();
            this.comboBoxRozmiarCzcionki = new System.Windows.Forms.ComboBox();
            this.checkBoxPogrubienie = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBoxUslugiAutomatycznieJakoSkompletowane = new System.Windows.Forms.CheckBox();
            this.checkBoxPodpowiadajIloscPrzyRecznymZatwierdzaniu = new System.Windows.Forms.CheckBox();
            this.checkBoxSprawdzajNaZK = new System.Windows.Forms.CheckBox();
            this.checkBoxPokazujDaneKontrahenta = new System.Windows.Forms.CheckBox();
            this.checkBoxBlokadaRecznegoZatwierdzania = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSzerokoscKolumny)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBoxDostepne
            // 
            this.listBoxDostepne.FormattingEnabled = true;
            this.listBoxDostepne.Location = new System.Drawing.Point(8, 33);
            this.listBoxDostepne.Name = "listBoxDostepne";
            this.listBoxDostepne.Size = new System.Drawing.Size(152, 251);
            this.listBoxDostepne.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(585, 32);
            this.label1.TabIndex = 1;
            this.label1.Text = "Ustawienia Okna Kompletowania";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Dostępne:";
            // 
            // buttonPrzenies
            // 
            this.buttonPrzenies.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPrzenies.Location = new System.Drawing.Point(164, 76);
            this.buttonPrzenies.Name = "buttonPrzenies";
            this.buttonPrzenies.Size = new System.Drawing.Size(40, 55);
            this.buttonPrzenies.TabIndex = 3;
            this.buttonPrzenies.Text = ">>";
            this.buttonPrzenies.UseVisualStyleBackColor = true;
            this.buttonPrzenies.Click += new System.EventHandler(this.buttonPrzenies_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(210, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Wybrane:";
            // 
            // listBoxWybrane
            // 
            this.listBoxWybrane.FormattingEnabled = true;
            this.listBoxWybrane.Location = new System.Drawing.Point(210, 33);
            this.listBoxWybrane.Name = "listBoxWybrane";
            this.listBoxWybrane.Size = new System.Drawing.Size(152, 251);
            this.listBoxWybrane.TabIndex = 4;
            this.listBoxWybrane.SelectedIndexChanged += new System.EventHandler(this.listBoxWybrane_SelectedIndexChanged);
            // 
            // buttonUp
            // 
            this.buttonUp.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonUp.Location = new System.Drawing.Point(368, 99);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(40, 38);
            this.buttonUp.TabIndex = 6;
            this.buttonUp.Text = "▲";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDown.Location = new System.Drawing.Point(368, 143);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(40, 38);
            this.buttonDown.TabIndex = 7;
            this.buttonDown.Text = "▼";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonWroc
            // 
            this.buttonWroc.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonWroc.Location = new System.Drawing.Point(164, 152);
            this.buttonWroc.Name = "buttonWroc";
            this.buttonWroc.Size = new System.Drawing.Size(40, 55);
            this.buttonWroc.TabIndex = 8;
            this.buttonWroc.Text = "<<";
            this.buttonWroc.UseVisualStyleBackColor = true;
            this.buttonWroc.Click += new System.EventHandler(this.buttonWroc_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.buttonWroc);
            this.groupBox1.Controls.Add(this.buttonDown);
            this.groupBox1.Controls.Add(this.buttonUp);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.listBoxWybrane);
            this.groupBox1.Controls.Add(this.buttonPrzenies);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.listBoxDostepne);
            this.groupBox1.Location = new System.Drawing.Point(4, 35);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(574, 303);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Wybór kolumn";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioButtonWyrownanieDoPrawej);
            this.groupBox4.Controls.Add(this.radioButtonWyrownanieDoSrodka);
            this.groupBox4.Controls.Add(this.radioButtonWyrownanieDoLewej);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.textBoxNaglowekKolumny);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.buttonDomyslnyKolor);
            this.groupBox4.Controls.Add(this.buttonWybierzKolor);
            this.groupBox4.Controls.Add(this.labelWybranyKolor);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.numericUpDownSzerokoscKolumny);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Location = new System.Drawing.Point(414, 17);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(154, 264);
            this.groupBox4.TabIndex = 10;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Styl kolumny";
            // 
            // radioButtonWyrownanieDoPrawej
            // 
            this.radioButtonWyrownanieDoPrawej.AutoSize = true;
            this.radioButtonWyrownanieDoPrawej.Location = new System.Drawing.Point(6, 239);
            this.radioButtonWyrownanieDoPrawej.Name = "radioButtonWyrownanieDoPrawej";
            this.radioButtonWyrownanieDoPrawej.Size = new System.Drawing.Size(73, 17);
            this.radioButtonWyrownanieDoPrawej.TabIndex = 17;
            this.radioButtonWyrownanieDoPrawej.Text = "Do prawej";
            this.radioButtonWyrownanieDoPrawej.UseVisualStyleBackColor = true;
            this.radioButtonWyrownanieDoPrawej.CheckedChanged += new System.EventHandler(this.radioButtonWyrownanie_CheckedChanged);
            // 
            // radioButtonWyrownanieDoSrodka
            // 
            this.radioButtonWyrownanieDoSrodka.AutoSize = true;
            this.radioButtonWyrownanieDoSrodka.Location = new System.Drawing.Point(6, 216);
            this.radioButtonWyrownanieDoSrodka.Name = "radioButtonWyrownanieDoSrodka";
            this.radioButtonWyrownanieDoSrodka.Size = new System.Drawing.Size(74, 17);
            this.radioButtonWyrownanieDoSrodka.TabIndex = 16;
            this.radioButtonWyrownanieDoSrodka.Text = "Do środka";
            this.radioButtonWyrownanieDoSrodka.UseVisualStyleBackColor = true;
            this.radioButtonWyrownanieDoSrodka.CheckedChanged += new System.EventHandler(this.radioButtonWyrownanie_CheckedChanged);
            // 
            // radioButtonWyrownanieDoLewej
            // 
            this.radioButtonWyrownanieDoLewej.AutoSize = true;
            this.radioButtonWyrownanieDoLewej.Checked = true;
            this.radioButtonWyrownanieDoLewej.Location = new System.Drawing.Point(6, 193);
            this.radioButtonWyrownanieDoLewej.Name = "radioButtonWyrownanieDoLewej";
            this.radioButtonWyrownanieDoLewej.Size = new System.Drawing.Size(66, 17);
            this.radioButtonWyrownanieDoLewej.TabIndex = 15;
            this.radioButtonWyrownanieDoLewej.TabStop = true;
            this.radioButtonWyrownanieDoLewej.Text = "Do lewej";
            this.radioButtonWyrownanieDoLewej.UseVisualStyleBackColor = true;
            this.radioButtonWyrownanieDoLewej.CheckedChanged += new System.EventHandler(this.radioButtonWyrownanie_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 177);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(69, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = "Wyrównanie:";
            // 
            // textBoxNaglowekKolumny
            // 
            this.textBoxNaglowekKolumny.Location = new System.Drawing.Point(9, 32);
            this.textBoxNaglowekKolumny.Name = "textBoxNaglowekKolumny";
            this.textBoxNaglowekKolumny.Size = new System.Drawing.Size(139, 20);
            this.textBoxNaglowekKolumny.TabIndex = 13;
            this.textBoxNaglowekKolumny.TextChanged += new System.EventHandler(this.textBoxNaglowekKolumny_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "Nagłówek:";
            // 
            // buttonDomyslnyKolor
            // 
            this.buttonDomyslnyKolor.Location = new System.Drawing.Point(87, 142);
            this.buttonDomyslnyKolor.Name = "buttonDomyslnyKolor";
            this.buttonDomyslnyKolor.Size = new System.Drawing.Size(61, 23);
            this.buttonDomyslnyKolor.TabIndex = 11;
            this.buttonDomyslnyKolor.Text = "Domyślny";
            this.buttonDomyslnyKolor.UseVisualStyleBackColor = true;
            this.buttonDomyslnyKolor.Click += new System.EventHandler(this.buttonDomyslnyKolor_Click);
            // 
            // buttonWybierzKolor
            // 
            this.buttonWybierzKolor.Location = new System.Drawing.Point(6, 142);
            this.buttonWybierzKolor.Name = "buttonWybierzKolor";
            this.buttonWybierzKolor.Size = new System.Drawing.Size(75, 23);
            this.buttonWybierzKolor.TabIndex = 10;
            this.buttonWybierzKolor.Text = "Wybierz";
            this.buttonWybierzKolor.UseVisualStyleBackColor = true;
            this.buttonWybierzKolor.Click += new System.EventHandler(this.buttonWybierzKolor_Click);
            // 
            // labelWybranyKolor
            // 
            this.labelWybranyKolor.Location = new System.Drawing.Point(6, 125);
            this.labelWybranyKolor.Name = "labelWybranyKolor";
            this.labelWybranyKolor.Size = new System.Drawing.Size(142, 13);
            this.labelWybranyKolor.TabIndex = 9;
            this.labelWybranyKolor.Text = "(domyślny)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 107);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Kolor czcionki:";
            // 
            // numericUpDownSzerokoscKolumny
            // 
            this.numericUpDownSzerokoscKolumny.Location = new System.Drawing.Point(9, 75);
            this.numericUpDownSzerokoscKolumny.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDownSzerokoscKolumny.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownSzerokoscKolumny.Name = "numericUpDownSzerokoscKolumny";
            this.numericUpDownSzerokoscKolumny.Size = new System.Drawing.Size(139, 20);
            this.numericUpDownSzerokoscKolumny.TabIndex = 7;
            this.numericUpDownSzerokoscKolumny.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownSzerokoscKolumny.ValueChanged += new System.EventHandler(this.numericUpDownSzerokoscKolumny_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 59);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Szerokość:";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.checkBoxPokazHeaderDgv);
            this.groupBox2.Controls.Add(this.comboBoxRozmiarCzcionki);
            this.groupBox2.Controls.Add(this.checkBoxPogrubienie);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(4, 344);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(574, 93);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Styl nagłówka";
            // 
            // checkBoxPokazHeaderDgv
            // 
            this.checkBoxPokazHeaderDgv.AutoSize = true;
            this.checkBoxPokazHeaderDgv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxPokazHeaderDgv.Location = new System.Drawing.Point(8, 68);
            this.checkBoxPokazHeaderDgv.Name = "checkBoxPokazHeaderDgv";
            this.checkBoxPokazHeaderDgv.Size = new System.Drawing.Size(137, 17);
            this.checkBoxPokazHeaderDgv.TabIndex = 3;
            this.checkBoxPokazHeaderDgv.Text = "Pokazuj Nagłówek listy";
            this.checkBoxPokazHeaderDgv.UseVisualStyleBackColor = true;
            this.checkBoxPokazHeaderDgv.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // comboBoxRozmiarCzcionki
            // 
            this.comboBoxRozmiarCzcionki.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRozmiarCzcionki.FormattingEnabled = true;
            this.comboBoxRozmiarCzcionki.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "28",
            "32"});
            this.comboBoxRozmiarCzcionki.Location = new System.Drawing.Point(101, 18);
            this.comboBoxRozmiarCzcionki.Name = "comboBoxRozmiarCzcionki";
            this.comboBoxRozmiarCzcionki.Size = new System.Drawing.Size(121, 21);
            this.comboBoxRozmiarCzcionki.TabIndex = 2;
            this.comboBoxRozmiarCzcionki.SelectedIndexChanged += new System.EventHandler(this.comboBoxRozmiarCzcionki_SelectedIndexChanged);
            // 
            // checkBoxPogrubienie
            // 
            this.checkBoxPogrubienie.AutoSize = true;
            this.checkBoxPogrubienie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxPogrubienie.Location = new System.Drawing.Point(8, 45);
            this.checkBoxPogrubienie.Name = "checkBoxPogrubienie";
            this.checkBoxPogrubienie.Size = new System.Drawing.Size(144, 17);
            this.checkBoxPogrubienie.TabIndex = 1;
            this.checkBoxPogrubienie.Text = "Pogrubienie czcionki";
            this.checkBoxPogrubienie.UseVisualStyleBackColor = true;
            this.checkBoxPogrubienie.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Rozmiar czcionki:";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.checkBoxUslugiAutomatycznieJakoSkompletowane);
            this.groupBox3.Controls.Add(this.checkBoxPodpowiadajIloscPrzyRecznymZatwierdzaniu);
            this.groupBox3.Controls.Add(this.checkBoxSprawdzajNaZK);
            this.groupBox3.Controls.Add(this.checkBoxPokazujDaneKontrahenta);
            this.groupBox3.Controls.Add(this.checkBoxBlokadaRecznegoZatwierdzania);
            this.groupBox3.Location = new System.Drawing.Point(4, 443);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(574, 87);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Inne";
            // 
            // checkBoxUslugiAutomatycznieJakoSkompletowane
            // 
            this.checkBoxUslugiAutomatycznieJakoSkompletowane.AutoSize = true;
            this.checkBoxUslugiAutomatycznieJakoSkompletowane.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxUslugiAutomatycznieJakoSkompletowane.Location = new System.Drawing.Point(297, 64);
            this.checkBoxUslugiAutomatycznieJakoSkompletowane.Name = "checkBoxUslugiAutomatycznieJakoSkompletowane";
            this.checkBoxUslugiAutomatycznieJakoSkompletowane.Size = new System.Drawing.Size(265, 17);
            this.checkBoxUslugiAutomatycznieJakoSkompletowane.TabIndex = 8;
            this.checkBoxUslugiAutomatycznieJakoSkompletowane.Text = "Usługi automatycznie oznacz jako skompletowane";
            this.checkBoxUslugiAutomatycznieJakoSkompletowane.UseVisualStyleBackColor = true;
            this.checkBoxUslugiAutomatycznieJakoSkompletowane.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxPodpowiadajIloscPrzyRecznymZatwierdzaniu
            // 
            this.checkBoxPodpowiadajIloscPrzyRecznymZatwierdzaniu.AutoSize = true;
            this.checkBoxPodpowiadajIloscPrzyRecznymZatwierdzaniu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxPodpowiadajIloscPrzyRecznymZatwierdzaniu.Location = new System.Drawing.Point(8, 41);
            this.checkBoxPodpowiadajIloscPrzyRecznymZatwierdzaniu.Name = "checkBoxPodpowiadajIloscPrzyRecznymZatwierdzaniu";
            this.checkBoxPodpowiadajIloscPrzyRecznymZatwierdzaniu.Size = new System.Drawing.Size(242, 17);
            this.checkBoxPodpowiadajIloscPrzyRecznymZatwierdzaniu.TabIndex = 7;
            this.checkBoxPodpowiadajIloscPrzyRecznymZatwierdzaniu.Text = "Podpowiadaj ilość przy ręcznym zatwierdzaniu";
            this.checkBoxPodpowiadajIloscPrzyRecznymZatwierdzaniu.UseVisualStyleBackColor = true;
            this.checkBoxPodpowiadajIloscPrzyRecznymZatwierdzaniu.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxSprawdzajNaZK
            // 
            this.checkBoxSprawdzajNaZK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxSprawdzajNaZK.Location = new System.Drawing.Point(297, 19);
            this.checkBoxSprawdzajNaZK.Name = "checkBoxSprawdzajNaZK";
            this.checkBoxSprawdzajNaZK.Size = new System.Drawing.Size(265, 46);
            this.checkBoxSprawdzajNaZK.TabIndex = 6;
            this.checkBoxSprawdzajNaZK.Text = "Wyświetlaj na jakim niezrealizowanym ZK jest zeskanowany towar (zadziała dla dokum" +
    "entów PZ/FZ/PW/ZD)";
            this.checkBoxSprawdzajNaZK.UseVisualStyleBackColor = true;
            this.checkBoxSprawdzajNaZK.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxPokazujDaneKontrahenta
            // 
            this.checkBoxPokazujDaneKontrahenta.AutoSize = true;
            this.checkBoxPokazujDaneKontrahenta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxPokazujDaneKontrahenta.Location = new System.Drawing.Point(8, 64);
            this.checkBoxPokazujDaneKontrahenta.Name = "checkBoxPokazujDaneKontrahenta";
            this.checkBoxPokazujDaneKontrahenta.Size = new System.Drawing.Size(151, 17);
            this.checkBoxPokazujDaneKontrahenta.TabIndex = 5;
            this.checkBoxPokazujDaneKontrahenta.Text = "Pokazuj dane kontrahenta";
            this.checkBoxPokazujDaneKontrahenta.UseVisualStyleBackColor = true;
            this.checkBoxPokazujDaneKontrahenta.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxBlokadaRecznegoZatwierdzania
            // 
            this.checkBoxBlokadaRecznegoZatwierdzania.AutoSize = true;
            this.checkBoxBlokadaRecznegoZatwierdzania.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxBlokadaRecznegoZatwierdzania.Location = new System.Drawing.Point(8, 19);
            this.checkBoxBlokadaRecznegoZatwierdzania.Name = "checkBoxBlokadaRecznegoZatwierdzania";
            this.checkBoxBlokadaRecznegoZatwierdzania.Size = new System.Drawing.Size(169, 17);
            this.checkBoxBlokadaRecznegoZatwierdzania.TabIndex = 4;
            this.checkBoxBlokadaRecznegoZatwierdzania.Text = "Zablokuj ręczne zatwierdzanie";
            this.checkBoxBlokadaRecznegoZatwierdzania.UseVisualStyleBackColor = true;
            this.checkBoxBlokadaRecznegoZatwierdzania.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // FormUstawieniaKompletowanie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(585, 542);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormUstawieniaKompletowanie";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ustawienia okna kompletowania";
            this.TopMost = true;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSzerokoscKolumny)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private ListBox listBoxDostepne;
        private Label label1;
        private Label label2;
        private Button buttonPrzenies;
        private Label label3;
        private ListBox listBoxWybrane;
        private Button buttonUp;
        private Button buttonDown;
        private Button buttonWroc;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private ComboBox comboBoxRozmiarCzcionki;
        private CheckBox checkBoxPogrubienie;
        private Label label4;
        private GroupBox groupBox3;
        private CheckBox checkBoxPokazHeaderDgv;
        private CheckBox checkBoxPokazujDaneKontrahenta;
        private CheckBox checkBoxBlokadaRecznegoZatwierdzania;
        private GroupBox groupBox4;
        private NumericUpDown numericUpDownSzerokoscKolumny;
        private Label label5;
        private Button buttonWybierzKolor;
        private Label labelWybranyKolor;
        private Label label6;
        private Button buttonDomyslnyKolor;
        private TextBox textBoxNaglowekKolumny;
        private Label label7;
        private RadioButton radioButtonWyrownanieDoPrawej;
        private RadioButton radioButtonWyrownanieDoSrodka;
        private RadioButton radioButtonWyrownanieDoLewej;
        private Label label8;
        private CheckBox checkBoxSprawdzajNaZK;
        private CheckBox checkBoxPodpowiadajIloscPrzyRecznymZatwierdzaniu;
        private CheckBox checkBoxUslugiAutomatycznieJakoSkompletowane;
    }
}
