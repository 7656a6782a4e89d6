namespace Poslani
{
    partial class FHlavni
    {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FHlavni));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.strKOdeslani = new System.Windows.Forms.TabPage();
            this.cbPoslat = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textAdresat = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textPrilohy = new System.Windows.Forms.TextBox();
            this.button7 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.cbPodpis = new System.Windows.Forms.CheckBox();
            this.button5 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.textVec = new System.Windows.Forms.TextBox();
            this.mrizPosta = new System.Windows.Forms.DataGridView();
            this.button1 = new System.Windows.Forms.Button();
            this.MenuAkce = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.OdeslaniItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NacteniItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PodpisPDFItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FandItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label4 = new System.Windows.Forms.Label();
            this.textZprava = new System.Windows.Forms.RichTextBox();
            this.strOdeslane = new System.Windows.Forms.TabPage();
            this.button10 = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.textOdeslano = new System.Windows.Forms.TextBox();
            this.textVytvoreno = new System.Windows.Forms.TextBox();
            this.button9 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button51 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.textAdresa1 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textPrilohy1 = new System.Windows.Forms.TextBox();
            this.tlKonec1 = new System.Windows.Forms.Button();
            this.cbPodepsat1 = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textVec1 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.richTextZprava1 = new System.Windows.Forms.RichTextBox();
            this.mrizOdeslane = new System.Windows.Forms.DataGridView();
            this.strParametry = new System.Windows.Forms.TabPage();
            this.label16 = new System.Windows.Forms.Label();
            this.Oznameni = new System.Windows.Forms.RichTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textOdesilatel = new System.Windows.Forms.TextBox();
            this.textSMTP = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tlKam = new System.Windows.Forms.Button();
            this.tlOdkud = new System.Windows.Forms.Button();
            this.textMaska = new System.Windows.Forms.TextBox();
            this.textKam = new System.Windows.Forms.TextBox();
            this.textOdkud = new System.Windows.Forms.TextBox();
            this.tlKonec2 = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.strKOdeslani.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mrizPosta)).BeginInit();
            this.MenuAkce.SuspendLayout();
            this.strOdeslane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mrizOdeslane)).BeginInit();
            this.strParametry.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.strKOdeslani);
            this.tabControl1.Controls.Add(this.strOdeslane);
            this.tabControl1.Controls.Add(this.strParametry);
            this.tabControl1.Location = new System.Drawing.Point(6, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(569, 499);
            this.tabControl1.TabIndex = 0;
            // 
            // strKOdeslani
            // 
            this.strKOdeslani.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("strKOdeslani.BackgroundImage")));
            this.strKOdeslani.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.strKOdeslani.Controls.Add(this.cbPoslat);
            this.strKOdeslani.Controls.Add(this.label15);
            this.strKOdeslani.Controls.Add(this.textAdresat);
            this.strKOdeslani.Controls.Add(this.label14);
            this.strKOdeslani.Controls.Add(this.textPrilohy);
            this.strKOdeslani.Controls.Add(this.button7);
            this.strKOdeslani.Controls.Add(this.button6);
            this.strKOdeslani.Controls.Add(this.cbPodpis);
            this.strKOdeslani.Controls.Add(this.button5);
            this.strKOdeslani.Controls.Add(this.button4);
            this.strKOdeslani.Controls.Add(this.button3);
            this.strKOdeslani.Controls.Add(this.button2);
            this.strKOdeslani.Controls.Add(this.label7);
            this.strKOdeslani.Controls.Add(this.textVec);
            this.strKOdeslani.Controls.Add(this.mrizPosta);
            this.strKOdeslani.Controls.Add(this.button1);
            this.strKOdeslani.Controls.Add(this.label4);
            this.strKOdeslani.Controls.Add(this.textZprava);
            this.strKOdeslani.Location = new System.Drawing.Point(4, 22);
            this.strKOdeslani.Name = "strKOdeslani";
            this.strKOdeslani.Padding = new System.Windows.Forms.Padding(3);
            this.strKOdeslani.Size = new System.Drawing.Size(561, 473);
            this.strKOdeslani.TabIndex = 0;
            this.strKOdeslani.Text = "K odeslání";
            this.strKOdeslani.UseVisualStyleBackColor = true;
            // 
            // cbPoslat
            // 
            this.cbPoslat.AutoSize = true;
            this.cbPoslat.BackColor = System.Drawing.Color.Transparent;
            this.cbPoslat.Location = new System.Drawing.Point(197, 239);
            this.cbPoslat.Name = "cbPoslat";
            this.cbPoslat.Size = new System.Drawing.Size(118, 17);
            this.cbPoslat.TabIndex = 54;
            this.cbPoslat.Text = "Odeslat tuto zprávu";
            this.cbPoslat.UseVisualStyleBackColor = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Location = new System.Drawing.Point(13, 31);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(43, 13);
            this.label15.TabIndex = 53;
            this.label15.Text = "Adresát";
            // 
            // textAdresat
            // 
            this.textAdresat.Location = new System.Drawing.Point(197, 28);
            this.textAdresat.Name = "textAdresat";
            this.textAdresat.Size = new System.Drawing.Size(315, 20);
            this.textAdresat.TabIndex = 52;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(13, 69);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(76, 13);
            this.label14.TabIndex = 51;
            this.label14.Text = "Seznam příloh";
            // 
            // textPrilohy
            // 
            this.textPrilohy.Location = new System.Drawing.Point(197, 66);
            this.textPrilohy.Name = "textPrilohy";
            this.textPrilohy.Size = new System.Drawing.Size(315, 20);
            this.textPrilohy.TabIndex = 50;
            // 
            // button7
            // 
            this.button7.BackColor = System.Drawing.Color.Transparent;
            this.button7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button7.BackgroundImage")));
            this.button7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button7.Location = new System.Drawing.Point(521, 28);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(26, 23);
            this.button7.TabIndex = 49;
            this.button7.UseVisualStyleBackColor = false;
            this.button7.Click += new System.EventHandler(this.SpustText);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(380, 436);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(75, 23);
            this.button6.TabIndex = 48;
            this.button6.Text = "Podpis";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.PracesPodpisem);
            // 
            // cbPodpis
            // 
            this.cbPodpis.AutoSize = true;
            this.cbPodpis.BackColor = System.Drawing.Color.Transparent;
            this.cbPodpis.Location = new System.Drawing.Point(197, 132);
            this.cbPodpis.Name = "cbPodpis";
            this.cbPodpis.Size = new System.Drawing.Size(166, 17);
            this.cbPodpis.TabIndex = 47;
            this.cbPodpis.Text = "Podepsat zprávu elektronicky";
            this.cbPodpis.UseVisualStyleBackColor = false;
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(288, 436);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(75, 23);
            this.button5.TabIndex = 46;
            this.button5.Text = "Acrobat F10";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.Pdf);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(16, 436);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 23);
            this.button4.TabIndex = 45;
            this.button4.Text = "Detail F12";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.Detail);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(472, 436);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 44;
            this.button3.Text = "Konec";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.Zavri);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(106, 435);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 43;
            this.button2.Text = "Odeslání F7";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.Poslani);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(13, 104);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(26, 13);
            this.label7.TabIndex = 42;
            this.label7.Text = "Věc";
            // 
            // textVec
            // 
            this.textVec.Location = new System.Drawing.Point(197, 101);
            this.textVec.Name = "textVec";
            this.textVec.Size = new System.Drawing.Size(315, 20);
            this.textVec.TabIndex = 41;
            // 
            // mrizPosta
            // 
            this.mrizPosta.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mrizPosta.Location = new System.Drawing.Point(16, 262);
            this.mrizPosta.Name = "mrizPosta";
            this.mrizPosta.Size = new System.Drawing.Size(496, 166);
            this.mrizPosta.TabIndex = 40;
            // 
            // button1
            // 
            this.button1.ContextMenuStrip = this.MenuAkce;
            this.button1.Location = new System.Drawing.Point(197, 435);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 39;
            this.button1.Text = "Akce...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.UkazMenuAkce);
            // 
            // MenuAkce
            // 
            this.MenuAkce.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OdeslaniItem,
            this.NacteniItem,
            this.PodpisPDFItem,
            this.FandItem});
            this.MenuAkce.Name = "MenuAkce";
            this.MenuAkce.Size = new System.Drawing.Size(268, 92);
            // 
            // OdeslaniItem
            // 
            this.OdeslaniItem.Name = "OdeslaniItem";
            this.OdeslaniItem.Size = new System.Drawing.Size(267, 22);
            this.OdeslaniItem.Text = "Odeslání vybraných F7";
            this.OdeslaniItem.ToolTipText = "Vybrané položky bodou odeslány poštou";
            this.OdeslaniItem.Click += new System.EventHandler(this.Poslani);
            // 
            // NacteniItem
            // 
            this.NacteniItem.Name = "NacteniItem";
            this.NacteniItem.Size = new System.Drawing.Size(267, 22);
            this.NacteniItem.Text = "Načtení poslení sady korespondence";
            this.NacteniItem.ToolTipText = "Otevře poslední sadu, která se zpracovávala";
            this.NacteniItem.Click += new System.EventHandler(this.Sada);
            // 
            // PodpisPDFItem
            // 
            this.PodpisPDFItem.Name = "PodpisPDFItem";
            this.PodpisPDFItem.Size = new System.Drawing.Size(267, 22);
            this.PodpisPDFItem.Text = "Podpis do PDF souborů příloh";
            this.PodpisPDFItem.ToolTipText = "Podepíše vybrané přílohy, jsou-li to PDF";
            this.PodpisPDFItem.Click += new System.EventHandler(this.PodpisdoPDF);
            // 
            // FandItem
            // 
            this.FandItem.Name = "FandItem";
            this.FandItem.Size = new System.Drawing.Size(267, 22);
            this.FandItem.Text = "Načtení faktur z ÚČTO";
            this.FandItem.ToolTipText = "Načte XML soubor vytvořený v ÚČTO";
            this.FandItem.Click += new System.EventHandler(this.SpustFand);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(13, 140);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 34;
            this.label4.Text = "Text zprávy";
            // 
            // textZprava
            // 
            this.textZprava.Location = new System.Drawing.Point(42, 156);
            this.textZprava.Name = "textZprava";
            this.textZprava.Size = new System.Drawing.Size(470, 68);
            this.textZprava.TabIndex = 30;
            this.textZprava.Text = "";
            // 
            // strOdeslane
            // 
            this.strOdeslane.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("strOdeslane.BackgroundImage")));
            this.strOdeslane.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.strOdeslane.Controls.Add(this.button10);
            this.strOdeslane.Controls.Add(this.label13);
            this.strOdeslane.Controls.Add(this.label12);
            this.strOdeslane.Controls.Add(this.textOdeslano);
            this.strOdeslane.Controls.Add(this.textVytvoreno);
            this.strOdeslane.Controls.Add(this.button9);
            this.strOdeslane.Controls.Add(this.button8);
            this.strOdeslane.Controls.Add(this.button51);
            this.strOdeslane.Controls.Add(this.label11);
            this.strOdeslane.Controls.Add(this.textAdresa1);
            this.strOdeslane.Controls.Add(this.label10);
            this.strOdeslane.Controls.Add(this.textPrilohy1);
            this.strOdeslane.Controls.Add(this.tlKonec1);
            this.strOdeslane.Controls.Add(this.cbPodepsat1);
            this.strOdeslane.Controls.Add(this.label8);
            this.strOdeslane.Controls.Add(this.textVec1);
            this.strOdeslane.Controls.Add(this.label9);
            this.strOdeslane.Controls.Add(this.richTextZprava1);
            this.strOdeslane.Controls.Add(this.mrizOdeslane);
            this.strOdeslane.Location = new System.Drawing.Point(4, 22);
            this.strOdeslane.Name = "strOdeslane";
            this.strOdeslane.Padding = new System.Windows.Forms.Padding(3);
            this.strOdeslane.Size = new System.Drawing.Size(561, 473);
            this.strOdeslane.TabIndex = 1;
            this.strOdeslane.Text = "Odeslané";
            this.strOdeslane.UseVisualStyleBackColor = true;
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(343, 432);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(75, 23);
            this.button10.TabIndex = 65;
            this.button10.Text = "Tisk";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.TiskOdeslanych);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(262, 77);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(52, 13);
            this.label13.TabIndex = 64;
            this.label13.Text = "Odesláno";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(13, 77);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(56, 13);
            this.label12.TabIndex = 63;
            this.label12.Text = "Vytvořeno";
            // 
            // textOdeslano
            // 
            this.textOdeslano.Location = new System.Drawing.Point(343, 74);
            this.textOdeslano.Name = "textOdeslano";
            this.textOdeslano.Size = new System.Drawing.Size(169, 20);
            this.textOdeslano.TabIndex = 62;
            // 
            // textVytvoreno
            // 
            this.textVytvoreno.Location = new System.Drawing.Point(87, 74);
            this.textVytvoreno.Name = "textVytvoreno";
            this.textVytvoreno.Size = new System.Drawing.Size(169, 20);
            this.textVytvoreno.TabIndex = 61;
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(6, 432);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(75, 23);
            this.button9.TabIndex = 60;
            this.button9.Text = "Filtr";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.Pohled);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(87, 432);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(75, 23);
            this.button8.TabIndex = 59;
            this.button8.Text = "Odeslání F7";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.Poslani1);
            // 
            // button51
            // 
            this.button51.Location = new System.Drawing.Point(243, 432);
            this.button51.Name = "button51";
            this.button51.Size = new System.Drawing.Size(75, 23);
            this.button51.TabIndex = 58;
            this.button51.Text = "Acrobat F10";
            this.button51.UseVisualStyleBackColor = true;
            this.button51.Click += new System.EventHandler(this.Pdf);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(13, 6);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(136, 13);
            this.label11.TabIndex = 57;
            this.label11.Text = "Komu (elektronická adresa)";
            // 
            // textAdresa1
            // 
            this.textAdresa1.Location = new System.Drawing.Point(197, 3);
            this.textAdresa1.Name = "textAdresa1";
            this.textAdresa1.Size = new System.Drawing.Size(315, 20);
            this.textAdresa1.TabIndex = 56;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(13, 173);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(101, 13);
            this.label10.TabIndex = 55;
            this.label10.Text = "Soubory s přílohami";
            // 
            // textPrilohy1
            // 
            this.textPrilohy1.Location = new System.Drawing.Point(197, 170);
            this.textPrilohy1.Name = "textPrilohy1";
            this.textPrilohy1.Size = new System.Drawing.Size(315, 20);
            this.textPrilohy1.TabIndex = 54;
            // 
            // tlKonec1
            // 
            this.tlKonec1.Location = new System.Drawing.Point(479, 432);
            this.tlKonec1.Name = "tlKonec1";
            this.tlKonec1.Size = new System.Drawing.Size(75, 23);
            this.tlKonec1.TabIndex = 53;
            this.tlKonec1.Text = "Konec";
            this.tlKonec1.UseVisualStyleBackColor = true;
            this.tlKonec1.Click += new System.EventHandler(this.Zavri);
            // 
            // cbPodepsat1
            // 
            this.cbPodepsat1.AutoSize = true;
            this.cbPodepsat1.BackColor = System.Drawing.Color.Transparent;
            this.cbPodepsat1.Location = new System.Drawing.Point(197, 52);
            this.cbPodepsat1.Name = "cbPodepsat1";
            this.cbPodepsat1.Size = new System.Drawing.Size(166, 17);
            this.cbPodepsat1.TabIndex = 52;
            this.cbPodepsat1.Text = "Podepsat zprávu elektronicky";
            this.cbPodepsat1.UseVisualStyleBackColor = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(13, 31);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(26, 13);
            this.label8.TabIndex = 51;
            this.label8.Text = "Věc";
            // 
            // textVec1
            // 
            this.textVec1.Location = new System.Drawing.Point(197, 28);
            this.textVec1.Name = "textVec1";
            this.textVec1.Size = new System.Drawing.Size(315, 20);
            this.textVec1.TabIndex = 50;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(13, 100);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(62, 13);
            this.label9.TabIndex = 49;
            this.label9.Text = "Text zprávy";
            // 
            // richTextZprava1
            // 
            this.richTextZprava1.Location = new System.Drawing.Point(84, 100);
            this.richTextZprava1.Name = "richTextZprava1";
            this.richTextZprava1.Size = new System.Drawing.Size(470, 63);
            this.richTextZprava1.TabIndex = 48;
            this.richTextZprava1.Text = "";
            // 
            // mrizOdeslane
            // 
            this.mrizOdeslane.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mrizOdeslane.Location = new System.Drawing.Point(6, 195);
            this.mrizOdeslane.Name = "mrizOdeslane";
            this.mrizOdeslane.Size = new System.Drawing.Size(548, 231);
            this.mrizOdeslane.TabIndex = 41;
            // 
            // strParametry
            // 
            this.strParametry.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("strParametry.BackgroundImage")));
            this.strParametry.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.strParametry.Controls.Add(this.tlKonec2);
            this.strParametry.Controls.Add(this.label16);
            this.strParametry.Controls.Add(this.Oznameni);
            this.strParametry.Controls.Add(this.label6);
            this.strParametry.Controls.Add(this.label5);
            this.strParametry.Controls.Add(this.textOdesilatel);
            this.strParametry.Controls.Add(this.textSMTP);
            this.strParametry.Controls.Add(this.label3);
            this.strParametry.Controls.Add(this.label2);
            this.strParametry.Controls.Add(this.label1);
            this.strParametry.Controls.Add(this.tlKam);
            this.strParametry.Controls.Add(this.tlOdkud);
            this.strParametry.Controls.Add(this.textMaska);
            this.strParametry.Controls.Add(this.textKam);
            this.strParametry.Controls.Add(this.textOdkud);
            this.strParametry.Location = new System.Drawing.Point(4, 22);
            this.strParametry.Name = "strParametry";
            this.strParametry.Padding = new System.Windows.Forms.Padding(3);
            this.strParametry.Size = new System.Drawing.Size(561, 473);
            this.strParametry.TabIndex = 2;
            this.strParametry.Text = "Parametry";
            this.strParametry.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Location = new System.Drawing.Point(16, 272);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(136, 13);
            this.label16.TabIndex = 52;
            this.label16.Text = "Předdefinovaný text zprávy";
            // 
            // Oznameni
            // 
            this.Oznameni.Location = new System.Drawing.Point(45, 297);
            this.Oznameni.Name = "Oznameni";
            this.Oznameni.Size = new System.Drawing.Size(470, 68);
            this.Oznameni.TabIndex = 51;
            this.Oznameni.Text = "";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(16, 225);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 13);
            this.label6.TabIndex = 50;
            this.label6.Text = "Odesílací adresa";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(16, 184);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 13);
            this.label5.TabIndex = 49;
            this.label5.Text = "SMTP server";
            // 
            // textOdesilatel
            // 
            this.textOdesilatel.Location = new System.Drawing.Point(200, 222);
            this.textOdesilatel.Name = "textOdesilatel";
            this.textOdesilatel.Size = new System.Drawing.Size(315, 20);
            this.textOdesilatel.TabIndex = 48;
            this.textOdesilatel.Text = "odesilatel@posta.example";
            // 
            // textSMTP
            // 
            this.textSMTP.Location = new System.Drawing.Point(200, 181);
            this.textSMTP.Name = "textSMTP";
            this.textSMTP.Size = new System.Drawing.Size(315, 20);
            this.textSMTP.TabIndex = 47;
            this.textSMTP.Text = "smtp.volny.cz";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(16, 138);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(126, 13);
            this.label3.TabIndex = 46;
            this.label3.Text = "Maska pro přejmenování";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(16, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 13);
            this.label2.TabIndex = 45;
            this.label2.Text = "Adresář pro odesílání";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(16, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 13);
            this.label1.TabIndex = 44;
            this.label1.Text = "Adresář se soubory PDF";
            // 
            // tlKam
            // 
            this.tlKam.BackColor = System.Drawing.Color.Transparent;
            this.tlKam.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tlKam.BackgroundImage")));
            this.tlKam.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.tlKam.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.tlKam.Location = new System.Drawing.Point(524, 90);
            this.tlKam.Name = "tlKam";
            this.tlKam.Size = new System.Drawing.Size(26, 23);
            this.tlKam.TabIndex = 43;
            this.tlKam.UseVisualStyleBackColor = false;
            this.tlKam.Click += new System.EventHandler(this.NajdiOUT);
            // 
            // tlOdkud
            // 
            this.tlOdkud.BackColor = System.Drawing.Color.Transparent;
            this.tlOdkud.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tlOdkud.BackgroundImage")));
            this.tlOdkud.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.tlOdkud.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.tlOdkud.Location = new System.Drawing.Point(524, 49);
            this.tlOdkud.Name = "tlOdkud";
            this.tlOdkud.Size = new System.Drawing.Size(26, 23);
            this.tlOdkud.TabIndex = 42;
            this.tlOdkud.UseVisualStyleBackColor = false;
            this.tlOdkud.Click += new System.EventHandler(this.NajdiPDF);
            // 
            // textMaska
            // 
            this.textMaska.Location = new System.Drawing.Point(200, 135);
            this.textMaska.Name = "textMaska";
            this.textMaska.Size = new System.Drawing.Size(315, 20);
            this.textMaska.TabIndex = 41;
            // 
            // textKam
            // 
            this.textKam.Location = new System.Drawing.Point(200, 93);
            this.textKam.Name = "textKam";
            this.textKam.Size = new System.Drawing.Size(315, 20);
            this.textKam.TabIndex = 40;
            // 
            // textOdkud
            // 
            this.textOdkud.Location = new System.Drawing.Point(200, 52);
            this.textOdkud.Name = "textOdkud";
            this.textOdkud.Size = new System.Drawing.Size(315, 20);
            this.textOdkud.TabIndex = 39;
            // 
            // tlKonec2
            // 
            this.tlKonec2.Location = new System.Drawing.Point(460, 428);
            this.tlKonec2.Name = "tlKonec2";
            this.tlKonec2.Size = new System.Drawing.Size(75, 23);
            this.tlKonec2.TabIndex = 54;
            this.tlKonec2.Text = "Konec";
            this.tlKonec2.UseVisualStyleBackColor = true;
            this.tlKonec2.Click += new System.EventHandler(this.Zavri);
            // 
            // FHlavni
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(576, 498);
            this.Controls.Add(this.tabControl1);
            this.HelpButton = true;
            this.KeyPreview = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FHlavni";
            this.Text = "Posílač";
            this.Load += new System.EventHandler(this.OtevreniOkna);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.Napoveda);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FKlavesy);
            this.tabControl1.ResumeLayout(false);
            this.strKOdeslani.ResumeLayout(false);
            this.strKOdeslani.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mrizPosta)).EndInit();
            this.MenuAkce.ResumeLayout(false);
            this.strOdeslane.ResumeLayout(false);
            this.strOdeslane.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mrizOdeslane)).EndInit();
            this.strParametry.ResumeLayout(false);
            this.strParametry.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage strKOdeslani;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.CheckBox cbPodpis;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textVec;
        private System.Windows.Forms.DataGridView mrizPosta;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RichTextBox textZprava;
        private System.Windows.Forms.TabPage strOdeslane;
        private System.Windows.Forms.DataGridView mrizOdeslane;
        private System.Windows.Forms.CheckBox cbPodepsat1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textVec1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RichTextBox richTextZprava1;
        private System.Windows.Forms.Button tlKonec1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textPrilohy1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textAdresa1;
        private System.Windows.Forms.Button button51;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.TextBox textOdeslano;
        private System.Windows.Forms.TextBox textVytvoreno;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.ContextMenuStrip MenuAkce;
        private System.Windows.Forms.ToolStripMenuItem OdeslaniItem;
        private System.Windows.Forms.ToolStripMenuItem NacteniItem;
        private System.Windows.Forms.ToolStripMenuItem PodpisPDFItem;
        private System.Windows.Forms.ToolStripMenuItem FandItem;
        private System.Windows.Forms.TabPage strParametry;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textOdesilatel;
        private System.Windows.Forms.TextBox textSMTP;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button tlKam;
        private System.Windows.Forms.Button tlOdkud;
        private System.Windows.Forms.TextBox textMaska;
        private System.Windows.Forms.TextBox textKam;
        private System.Windows.Forms.TextBox textOdkud;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textAdresat;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textPrilohy;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.RichTextBox Oznameni;
        private System.Windows.Forms.CheckBox cbPoslat;
        private System.Windows.Forms.Button tlKonec2;
    }
}
