namespace zenrilor.dodatki.gt
{
    partial class FormKompletowanie
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.numericILosc = new System.Windows.Forms.NumericUpDown();
            this.checkBoxKodDostawy = new System.Windows.Forms.CheckBox();
            this.textBoxKodKreskowy = new System.Windows.Forms.TextBox();
            this.textBoxKodDostawy = new System.Windows.Forms.TextBox();
            this.textBoxUwagiKompletacji = new System.Windows.Forms.TextBox();
            this.buttonZatwierdz = new System.Windows.Forms.Button();
            this.buttonUstawienia = new System.Windows.Forms.Button();
            this.labelNumer = new System.Windows.Forms.Label();
            this.labelDataDok = new System.Windows.Forms.Label();
            this.labelMagazyn = new System.Windows.Forms.Label();
            this.labelWystawil = new System.Windows.Forms.Label();
            this.labelDokUwagi = new System.Windows.Forms.Label();
            this.labelKhNazwa = new System.Windows.Forms.Label();
            this.labelKhUlica = new System.Windows.Forms.Label();
            this.labelKhKodMiasto = new System.Windows.Forms.Label();
            this.labelKhTelefonEmail = new System.Windows.Forms.Label();
            this.labelSymbolNazwa = new System.Windows.Forms.Label();
            this.labelOpisTowaru = new System.Windows.Forms.Label();
            this.labelOpisPozycji = new System.Windows.Forms.Label();
            this.labelKodKreskowy = new System.Windows.Forms.Label();
            this.labelKodDostawy = new System.Windows.Forms.Label();
            this.labelKomunikat = new System.Windows.Forms.Label();
            this.labelKodKreskowyOpis = new System.Windows.Forms.Label();
            this.labelIloscOpis = new System.Windows.Forms.Label();
            this.labelUwagiKompletacjiOpis = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericILosc)).BeginInit();
            this.SuspendLayout();
            //
            // labelNumer
            //
            this.labelNumer.AutoEllipsis = true;
            this.labelNumer.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.labelNumer.Location = new System.Drawing.Point(12, 8);
            this.labelNumer.Name = "labelNumer";
            this.labelNumer.Size = new System.Drawing.Size(520, 28);
            this.labelNumer.Text = "labelNumer";
            //
            // labelDataDok
            //
            this.labelDataDok.AutoEllipsis = true;
            this.labelDataDok.Location = new System.Drawing.Point(12, 40);
            this.labelDataDok.Name = "labelDataDok";
            this.labelDataDok.Size = new System.Drawing.Size(520, 18);
            this.labelDataDok.Text = "labelDataDok";
            //
            // labelMagazyn
            //
            this.labelMagazyn.AutoEllipsis = true;
            this.labelMagazyn.Location = new System.Drawing.Point(12, 60);
            this.labelMagazyn.Name = "labelMagazyn";
            this.labelMagazyn.Size = new System.Drawing.Size(520, 18);
            this.labelMagazyn.Text = "labelMagazyn";
            //
            // labelWystawil
            //
            this.labelWystawil.AutoEllipsis = true;
            this.labelWystawil.Location = new System.Drawing.Point(12, 80);
            this.labelWystawil.Name = "labelWystawil";
            this.labelWystawil.Size = new System.Drawing.Size(520, 18);
            this.labelWystawil.Text = "labelWystawil";
            //
            // labelDokUwagi
            //
            this.labelDokUwagi.AutoEllipsis = true;
            this.labelDokUwagi.Location = new System.Drawing.Point(12, 100);
            this.labelDokUwagi.Name = "labelDokUwagi";
            this.labelDokUwagi.Size = new System.Drawing.Size(520, 18);
            this.labelDokUwagi.Text = "labelDokUwagi";
            //
            // labelKhNazwa
            //
            this.labelKhNazwa.AutoEllipsis = true;
            this.labelKhNazwa.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelKhNazwa.Location = new System.Drawing.Point(560, 8);
            this.labelKhNazwa.Name = "labelKhNazwa";
            this.labelKhNazwa.Size = new System.Drawing.Size(510, 22);
            this.labelKhNazwa.Text = "labelKhNazwa";
            //
            // labelKhUlica
            //
            this.labelKhUlica.AutoEllipsis = true;
            this.labelKhUlica.Location = new System.Drawing.Point(560, 34);
            this.labelKhUlica.Name = "labelKhUlica";
            this.labelKhUlica.Size = new System.Drawing.Size(510, 18);
            this.labelKhUlica.Text = "labelKhUlica";
            //
            // labelKhKodMiasto
            //
            this.labelKhKodMiasto.AutoEllipsis = true;
            this.labelKhKodMiasto.Location = new System.Drawing.Point(560, 54);
            this.labelKhKodMiasto.Name = "labelKhKodMiasto";
            this.labelKhKodMiasto.Size = new System.Drawing.Size(510, 18);
            this.labelKhKodMiasto.Text = "labelKhKodMiasto";
            //
            // labelKhTelefonEmail
            //
            this.labelKhTelefonEmail.AutoEllipsis = true;
            this.labelKhTelefonEmail.Location = new System.Drawing.Point(560, 74);
            this.labelKhTelefonEmail.Name = "labelKhTelefonEmail";
            this.labelKhTelefonEmail.Size = new System.Drawing.Size(510, 18);
            this.labelKhTelefonEmail.Text = "labelKhTelefonEmail";
            //
            // labelSymbolNazwa
            //
            this.labelSymbolNazwa.AutoEllipsis = true;
            this.labelSymbolNazwa.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.labelSymbolNazwa.Location = new System.Drawing.Point(12, 168);
            this.labelSymbolNazwa.Name = "labelSymbolNazwa";
            this.labelSymbolNazwa.Size = new System.Drawing.Size(1060, 22);
            this.labelSymbolNazwa.Text = "labelSymbolNazwa";
            //
            // labelOpisTowaru
            //
            this.labelOpisTowaru.AutoEllipsis = true;
            this.labelOpisTowaru.Location = new System.Drawing.Point(12, 192);
            this.labelOpisTowaru.Name = "labelOpisTowaru";
            this.labelOpisTowaru.Size = new System.Drawing.Size(540, 18);
            this.labelOpisTowaru.Text = "labelOpisTowaru";
            //
            // labelOpisPozycji
            //
            this.labelOpisPozycji.AutoEllipsis = true;
            this.labelOpisPozycji.Location = new System.Drawing.Point(12, 212);
            this.labelOpisPozycji.Name = "labelOpisPozycji";
            this.labelOpisPozycji.Size = new System.Drawing.Size(540, 18);
            this.labelOpisPozycji.Text = "labelOpisPozycji";
            //
            // labelKodKreskowy
            //
            this.labelKodKreskowy.AutoEllipsis = true;
            this.labelKodKreskowy.Location = new System.Drawing.Point(560, 192);
            this.labelKodKreskowy.Name = "labelKodKreskowy";
            this.labelKodKreskowy.Size = new System.Drawing.Size(510, 18);
            this.labelKodKreskowy.Text = "labelKodKreskowy";
            //
            // labelKodDostawy
            //
            this.labelKodDostawy.AutoEllipsis = true;
            this.labelKodDostawy.Location = new System.Drawing.Point(560, 212);
            this.labelKodDostawy.Name = "labelKodDostawy";
            this.labelKodDostawy.Size = new System.Drawing.Size(510, 18);
            this.labelKodDostawy.Text = "labelKodDostawy";
            //
            // labelKomunikat
            //
            this.labelKomunikat.AutoEllipsis = true;
            this.labelKomunikat.Location = new System.Drawing.Point(12, 264);
            this.labelKomunikat.Name = "labelKomunikat";
            this.labelKomunikat.Size = new System.Drawing.Size(1060, 18);
            this.labelKomunikat.Text = "labelKomunikat";
            this.labelKomunikat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelKomunikat.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelKomunikat.ForeColor = System.Drawing.Color.DarkBlue;
            this.labelKomunikat.Click += new System.EventHandler(this.labelKomunikat_Click);
            //
            // labelKodKreskowyOpis
            //
            this.labelKodKreskowyOpis.AutoEllipsis = true;
            this.labelKodKreskowyOpis.Location = new System.Drawing.Point(12, 133);
            this.labelKodKreskowyOpis.Name = "labelKodKreskowyOpis";
            this.labelKodKreskowyOpis.Size = new System.Drawing.Size(95, 18);
            this.labelKodKreskowyOpis.Text = "Kod kreskowy:";
            //
            // labelIloscOpis
            //
            this.labelIloscOpis.AutoEllipsis = true;
            this.labelIloscOpis.Location = new System.Drawing.Point(660, 133);
            this.labelIloscOpis.Name = "labelIloscOpis";
            this.labelIloscOpis.Size = new System.Drawing.Size(40, 18);
            this.labelIloscOpis.Text = "Ilość:";
            //
            // labelUwagiKompletacjiOpis
            //
            this.labelUwagiKompletacjiOpis.AutoEllipsis = true;
            this.labelUwagiKompletacjiOpis.Location = new System.Drawing.Point(12, 626);
            this.labelUwagiKompletacjiOpis.Name = "labelUwagiKompletacjiOpis";
            this.labelUwagiKompletacjiOpis.Size = new System.Drawing.Size(200, 18);
            this.labelUwagiKompletacjiOpis.Text = "Uwagi kompletacji:";
            this.labelUwagiKompletacjiOpis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            //
            // textBoxKodKreskowy
            //
            this.textBoxKodKreskowy.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxKodKreskowy.Location = new System.Drawing.Point(110, 128);
            this.textBoxKodKreskowy.Name = "textBoxKodKreskowy";
            this.textBoxKodKreskowy.Size = new System.Drawing.Size(220, 26);
            this.textBoxKodKreskowy.TabIndex = 0;
            this.textBoxKodKreskowy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxKodKreskowy_KeyDown);
            //
            // checkBoxKodDostawy
            //
            this.checkBoxKodDostawy.Location = new System.Drawing.Point(345, 130);
            this.checkBoxKodDostawy.Name = "checkBoxKodDostawy";
            this.checkBoxKodDostawy.Size = new System.Drawing.Size(110, 24);
            this.checkBoxKodDostawy.TabIndex = 1;
            this.checkBoxKodDostawy.TabStop = false;
            this.checkBoxKodDostawy.Text = "Kod dostawy:";
            //
            // textBoxKodDostawy
            //
            this.textBoxKodDostawy.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxKodDostawy.Location = new System.Drawing.Point(460, 128);
            this.textBoxKodDostawy.Name = "textBoxKodDostawy";
            this.textBoxKodDostawy.Size = new System.Drawing.Size(180, 26);
            this.textBoxKodDostawy.TabIndex = 2;
            this.textBoxKodDostawy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxKodDostawy_KeyDown);
            //
            // numericILosc
            //
            this.numericILosc.DecimalPlaces = 2;
            this.numericILosc.Location = new System.Drawing.Point(700, 130);
            this.numericILosc.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numericILosc.Name = "numericILosc";
            this.numericILosc.Size = new System.Drawing.Size(90, 22);
            this.numericILosc.TabIndex = 3;
            //
            // buttonZatwierdz
            //
            this.buttonZatwierdz.Location = new System.Drawing.Point(800, 127);
            this.buttonZatwierdz.Name = "buttonZatwierdz";
            this.buttonZatwierdz.Size = new System.Drawing.Size(140, 28);
            this.buttonZatwierdz.TabIndex = 4;
            this.buttonZatwierdz.Text = "Zatwierdź ręcznie";
            this.buttonZatwierdz.Click += new System.EventHandler(this.buttonZatwierdz_Click);
            //
            // buttonUstawienia
            //
            this.buttonUstawienia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUstawienia.Location = new System.Drawing.Point(962, 127);
            this.buttonUstawienia.Name = "buttonUstawienia";
            this.buttonUstawienia.Size = new System.Drawing.Size(110, 28);
            this.buttonUstawienia.TabIndex = 5;
            this.buttonUstawienia.Text = "Ustawienia";
            this.buttonUstawienia.Click += new System.EventHandler(this.buttonUstawienia_Click);
            //
            // progressBar1
            //
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(12, 238);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(1060, 20);
            //
            // dataGridView1
            //
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(12, 286);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1060, 334);
            this.dataGridView1.TabStop = false;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            //
            // textBoxUwagiKompletacji
            //
            this.textBoxUwagiKompletacji.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUwagiKompletacji.Location = new System.Drawing.Point(12, 646);
            this.textBoxUwagiKompletacji.Multiline = true;
            this.textBoxUwagiKompletacji.Name = "textBoxUwagiKompletacji";
            this.textBoxUwagiKompletacji.Size = new System.Drawing.Size(1060, 50);
            this.textBoxUwagiKompletacji.TabIndex = 6;
            //
            // FormKompletowanie
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1084, 708);
            this.Controls.Add(this.labelNumer);
            this.Controls.Add(this.labelDataDok);
            this.Controls.Add(this.labelMagazyn);
            this.Controls.Add(this.labelWystawil);
            this.Controls.Add(this.labelDokUwagi);
            this.Controls.Add(this.labelKhNazwa);
            this.Controls.Add(this.labelKhUlica);
            this.Controls.Add(this.labelKhKodMiasto);
            this.Controls.Add(this.labelKhTelefonEmail);
            this.Controls.Add(this.labelSymbolNazwa);
            this.Controls.Add(this.labelOpisTowaru);
            this.Controls.Add(this.labelOpisPozycji);
            this.Controls.Add(this.labelKodKreskowy);
            this.Controls.Add(this.labelKodDostawy);
            this.Controls.Add(this.labelKomunikat);
            this.Controls.Add(this.labelKodKreskowyOpis);
            this.Controls.Add(this.labelIloscOpis);
            this.Controls.Add(this.labelUwagiKompletacjiOpis);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.numericILosc);
            this.Controls.Add(this.checkBoxKodDostawy);
            this.Controls.Add(this.textBoxKodKreskowy);
            this.Controls.Add(this.textBoxKodDostawy);
            this.Controls.Add(this.textBoxUwagiKompletacji);
            this.Controls.Add(this.buttonZatwierdz);
            this.Controls.Add(this.buttonUstawienia);
            this.Name = "FormKompletowanie";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Kompletacja";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormKompletowanie_FormClosing);
            this.Load += new System.EventHandler(this.FormKompletowanie_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericILosc)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.NumericUpDown numericILosc;
        private System.Windows.Forms.CheckBox checkBoxKodDostawy;
        private System.Windows.Forms.TextBox textBoxKodKreskowy;
        private System.Windows.Forms.TextBox textBoxKodDostawy;
        private System.Windows.Forms.TextBox textBoxUwagiKompletacji;
        private System.Windows.Forms.Button buttonZatwierdz;
        private System.Windows.Forms.Button buttonUstawienia;
        private System.Windows.Forms.Label labelNumer;
        private System.Windows.Forms.Label labelDataDok;
        private System.Windows.Forms.Label labelMagazyn;
        private System.Windows.Forms.Label labelWystawil;
        private System.Windows.Forms.Label labelDokUwagi;
        private System.Windows.Forms.Label labelKhNazwa;
        private System.Windows.Forms.Label labelKhUlica;
        private System.Windows.Forms.Label labelKhKodMiasto;
        private System.Windows.Forms.Label labelKhTelefonEmail;
        private System.Windows.Forms.Label labelSymbolNazwa;
        private System.Windows.Forms.Label labelOpisTowaru;
        private System.Windows.Forms.Label labelOpisPozycji;
        private System.Windows.Forms.Label labelKodKreskowy;
        private System.Windows.Forms.Label labelKodDostawy;
        private System.Windows.Forms.Label labelKomunikat;
        private System.Windows.Forms.Label labelKodKreskowyOpis;
        private System.Windows.Forms.Label labelIloscOpis;
        private System.Windows.Forms.Label labelUwagiKompletacjiOpis;
    }
}
