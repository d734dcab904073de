namespace FaceRecognition
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.comboemail = new System.Windows.Forms.ComboBox();
            this.combostation = new System.Windows.Forms.ComboBox();
            this.combocamtyp = new System.Windows.Forms.ComboBox();
            this.combocamlist = new System.Windows.Forms.ComboBox();
            this.combointernal = new System.Windows.Forms.ComboBox();
            this.comborefresh = new System.Windows.Forms.ComboBox();
            this.textpass = new System.Windows.Forms.TextBox();
            this.textipcam = new System.Windows.Forms.TextBox();
            this.startbut = new System.Windows.Forms.Button();
            this.stopbut = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.combocamp = new System.Windows.Forms.ComboBox();
            this.textname = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textcomment = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.combodowndata = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.comboswitch = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.textalert = new System.Windows.Forms.TextBox();
            this.offtimer = new System.Windows.Forms.Timer(this.components);
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.dupscan = new System.Windows.Forms.CheckBox();
            this.displaytimer = new System.Windows.Forms.Timer(this.components);
            this.comboBox_limit = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textpercent = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.comboBoxlookup = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.comboBoxdelay = new System.Windows.Forms.ComboBox();
            this.textipcam2 = new System.Windows.Forms.TextBox();
            this.combocamlist2 = new System.Windows.Forms.ComboBox();
            this.combocamtyp2 = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.photocheck = new System.Windows.Forms.CheckBox();
            this.combouselocks = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.combolockdelay = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureid = new System.Windows.Forms.PictureBox();
            this.picturestatus2 = new System.Windows.Forms.PictureBox();
            this.picturescan = new System.Windows.Forms.PictureBox();
            this.picturestatus = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textemail = new System.Windows.Forms.TextBox();
            this.button6 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picturestatus2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picturescan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picturestatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(7, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Email";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(7, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "Pass";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(7, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "Station ID";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(7, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(140, 16);
            this.label4.TabIndex = 3;
            this.label4.Text = "Scan Camera Type";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(7, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(136, 16);
            this.label5.TabIndex = 4;
            this.label5.Text = "Scan Web Camera";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(7, 249);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 16);
            this.label6.TabIndex = 5;
            this.label6.Text = "Campaign";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(7, 305);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(103, 16);
            this.label7.TabIndex = 6;
            this.label7.Text = "Internal Locks";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(7, 334);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(106, 16);
            this.label8.TabIndex = 7;
            this.label8.Text = "Refresh Locks";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(7, 147);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(118, 16);
            this.label9.TabIndex = 8;
            this.label9.Text = "Scan IP Camera";
            // 
            // comboemail
            // 
            this.comboemail.FormattingEnabled = true;
            this.comboemail.Location = new System.Drawing.Point(157, 9);
            this.comboemail.Name = "comboemail";
            this.comboemail.Size = new System.Drawing.Size(149, 21);
            this.comboemail.TabIndex = 9;
            this.comboemail.Visible = false;
            this.comboemail.SelectedIndexChanged += new System.EventHandler(this.comboemail_SelectedIndexChanged);
            // 
            // combostation
            // 
            this.combostation.FormattingEnabled = true;
            this.combostation.Location = new System.Drawing.Point(155, 63);
            this.combostation.Name = "combostation";
            this.combostation.Size = new System.Drawing.Size(149, 21);
            this.combostation.TabIndex = 10;
            this.combostation.SelectedIndexChanged += new System.EventHandler(this.combostation_SelectedIndexChanged);
            // 
            // combocamtyp
            // 
            this.combocamtyp.FormattingEnabled = true;
            this.combocamtyp.Location = new System.Drawing.Point(155, 90);
            this.combocamtyp.Name = "combocamtyp";
            this.combocamtyp.Size = new System.Drawing.Size(149, 21);
            this.combocamtyp.TabIndex = 11;
            this.combocamtyp.SelectedIndexChanged += new System.EventHandler(this.combocamtyp_SelectedIndexChanged);
            // 
            // combocamlist
            // 
            this.combocamlist.FormattingEnabled = true;
            this.combocamlist.Location = new System.Drawing.Point(155, 117);
            this.combocamlist.Name = "combocamlist";
            this.combocamlist.Size = new System.Drawing.Size(149, 21);
            this.combocamlist.TabIndex = 12;
            // 
            // combointernal
            // 
            this.combointernal.FormattingEnabled = true;
            this.combointernal.Location = new System.Drawing.Point(155, 304);
            this.combointernal.Name = "combointernal";
            this.combointernal.Size = new System.Drawing.Size(149, 21);
            this.combointernal.TabIndex = 13;
            // 
            // comborefresh
            // 
            this.comborefresh.FormattingEnabled = true;
            this.comborefresh.Location = new System.Drawing.Point(155, 331);
            this.comborefresh.Name = "comborefresh";
            this.comborefresh.Size = new System.Drawing.Size(149, 21);
            this.comborefresh.TabIndex = 14;
            // 
            // textpass
            // 
            this.textpass.Location = new System.Drawing.Point(155, 36);
            this.textpass.Name = "textpass";
            this.textpass.PasswordChar = '#';
            this.textpass.Size = new System.Drawing.Size(149, 20);
            this.textpass.TabIndex = 15;
            // 
            // textipcam
            // 
            this.textipcam.Location = new System.Drawing.Point(155, 144);
            this.textipcam.Name = "textipcam";
            this.textipcam.Size = new System.Drawing.Size(149, 20);
            this.textipcam.TabIndex = 16;
            // 
            // startbut
            // 
            this.startbut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.startbut.Location = new System.Drawing.Point(18, 542);
            this.startbut.Name = "startbut";
            this.startbut.Size = new System.Drawing.Size(100, 23);
            this.startbut.TabIndex = 18;
            this.startbut.Text = "Start Scanner";
            this.startbut.UseVisualStyleBackColor = true;
            this.startbut.Click += new System.EventHandler(this.startbut_Click);
            // 
            // stopbut
            // 
            this.stopbut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stopbut.Location = new System.Drawing.Point(140, 542);
            this.stopbut.Name = "stopbut";
            this.stopbut.Size = new System.Drawing.Size(94, 23);
            this.stopbut.TabIndex = 19;
            this.stopbut.Text = "Stop Scanner";
            this.stopbut.UseVisualStyleBackColor = true;
            this.stopbut.Click += new System.EventHandler(this.stopbut_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // combocamp
            // 
            this.combocamp.FormattingEnabled = true;
            this.combocamp.Location = new System.Drawing.Point(154, 249);
            this.combocamp.Name = "combocamp";
            this.combocamp.Size = new System.Drawing.Size(149, 21);
            this.combocamp.TabIndex = 23;
            this.combocamp.SelectedIndexChanged += new System.EventHandler(this.combocamp_SelectedIndexChanged);
            // 
            // textname
            // 
            this.textname.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textname.Location = new System.Drawing.Point(402, 339);
            this.textname.Name = "textname";
            this.textname.Size = new System.Drawing.Size(386, 20);
            this.textname.TabIndex = 24;
            this.textname.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(619, 27);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(112, 270);
            this.textBox1.TabIndex = 26;
            this.textBox1.Visible = false;
            // 
            // textcomment
            // 
            this.textcomment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textcomment.Location = new System.Drawing.Point(402, 367);
            this.textcomment.Name = "textcomment";
            this.textcomment.Size = new System.Drawing.Size(386, 20);
            this.textcomment.TabIndex = 28;
            this.textcomment.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(7, 412);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(143, 16);
            this.label10.TabIndex = 29;
            this.label10.Text = "DownLoad QR Data";
            // 
            // combodowndata
            // 
            this.combodowndata.FormattingEnabled = true;
            this.combodowndata.Location = new System.Drawing.Point(155, 410);
            this.combodowndata.Name = "combodowndata";
            this.combodowndata.Size = new System.Drawing.Size(149, 21);
            this.combodowndata.TabIndex = 30;
            this.combodowndata.SelectedIndexChanged += new System.EventHandler(this.combodowndata_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(7, 466);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(105, 16);
            this.label11.TabIndex = 31;
            this.label11.Text = "Switch Toggle";
            // 
            // comboswitch
            // 
            this.comboswitch.FormattingEnabled = true;
            this.comboswitch.Location = new System.Drawing.Point(155, 464);
            this.comboswitch.Name = "comboswitch";
            this.comboswitch.Size = new System.Drawing.Size(149, 21);
            this.comboswitch.TabIndex = 32;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(311, 7);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(81, 23);
            this.button1.TabIndex = 33;
            this.button1.Text = "Resend Pass";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new System.Drawing.Point(258, 542);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(129, 23);
            this.button2.TabIndex = 34;
            this.button2.Text = "Sync Offline Data";
            this.button2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // textalert
            // 
            this.textalert.BackColor = System.Drawing.Color.Yellow;
            this.textalert.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textalert.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textalert.Location = new System.Drawing.Point(380, 339);
            this.textalert.Multiline = true;
            this.textalert.Name = "textalert";
            this.textalert.Size = new System.Drawing.Size(320, 19);
            this.textalert.TabIndex = 35;
            this.textalert.Text = "Re Select Campaign to Reset Data Engine";
            this.textalert.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // offtimer
            // 
            this.offtimer.Tick += new System.EventHandler(this.offtimer_Tick_1);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(332, 293);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(71, 17);
            this.checkBox1.TabIndex = 36;
            this.checkBox1.Text = "Use Mem";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // dupscan
            // 
            this.dupscan.AutoSize = true;
            this.dupscan.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dupscan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dupscan.Location = new System.Drawing.Point(10, 498);
            this.dupscan.Name = "dupscan";
            this.dupscan.Size = new System.Drawing.Size(190, 17);
            this.dupscan.TabIndex = 37;
            this.dupscan.Text = "No Consecutive ID Permitted";
            this.dupscan.UseVisualStyleBackColor = true;
            // 
            // displaytimer
            // 
            this.displaytimer.Interval = 3000;
            this.displaytimer.Tick += new System.EventHandler(this.displaytimer_Tick);
            // 
            // comboBox_limit
            // 
            this.comboBox_limit.FormattingEnabled = true;
            this.comboBox_limit.Location = new System.Drawing.Point(155, 437);
            this.comboBox_limit.Name = "comboBox_limit";
            this.comboBox_limit.Size = new System.Drawing.Size(149, 21);
            this.comboBox_limit.TabIndex = 38;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(7, 438);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(76, 16);
            this.label12.TabIndex = 39;
            this.label12.Text = "Limit Data";
            // 
            // textpercent
            // 
            this.textpercent.Location = new System.Drawing.Point(339, 116);
            this.textpercent.Name = "textpercent";
            this.textpercent.Size = new System.Drawing.Size(21, 20);
            this.textpercent.TabIndex = 40;
            this.textpercent.Visible = false;
            // 
            // button3
            // 
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.Location = new System.Drawing.Point(408, 541);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(129, 23);
            this.button3.TabIndex = 41;
            this.button3.Text = "Lookup Name";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4.Location = new System.Drawing.Point(659, 541);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(129, 23);
            this.button4.TabIndex = 42;
            this.button4.Text = "Lookup ID Info";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Visible = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // comboBoxlookup
            // 
            this.comboBoxlookup.FormattingEnabled = true;
            this.comboBoxlookup.Location = new System.Drawing.Point(428, 440);
            this.comboBoxlookup.Name = "comboBoxlookup";
            this.comboBoxlookup.Size = new System.Drawing.Size(343, 21);
            this.comboBoxlookup.TabIndex = 43;
            this.comboBoxlookup.SelectedIndexChanged += new System.EventHandler(this.comboBoxlookup_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(323, 442);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(96, 16);
            this.label13.TabIndex = 44;
            this.label13.Text = "Select Name";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(428, 415);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(343, 20);
            this.textBox2.TabIndex = 46;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(324, 416);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(101, 16);
            this.label14.TabIndex = 45;
            this.label14.Text = "Name Search";
            // 
            // button5
            // 
            this.button5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5.Location = new System.Drawing.Point(557, 541);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(86, 23);
            this.button5.TabIndex = 47;
            this.button5.Text = "Accept";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(7, 387);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(96, 16);
            this.label15.TabIndex = 48;
            this.label15.Text = "Pause Delay";
            // 
            // comboBoxdelay
            // 
            this.comboBoxdelay.FormattingEnabled = true;
            this.comboBoxdelay.Location = new System.Drawing.Point(155, 384);
            this.comboBoxdelay.Name = "comboBoxdelay";
            this.comboBoxdelay.Size = new System.Drawing.Size(149, 21);
            this.comboBoxdelay.TabIndex = 49;
            // 
            // textipcam2
            // 
            this.textipcam2.Location = new System.Drawing.Point(155, 223);
            this.textipcam2.Name = "textipcam2";
            this.textipcam2.Size = new System.Drawing.Size(149, 20);
            this.textipcam2.TabIndex = 55;
            // 
            // combocamlist2
            // 
            this.combocamlist2.FormattingEnabled = true;
            this.combocamlist2.Location = new System.Drawing.Point(155, 196);
            this.combocamlist2.Name = "combocamlist2";
            this.combocamlist2.Size = new System.Drawing.Size(149, 21);
            this.combocamlist2.TabIndex = 54;
            // 
            // combocamtyp2
            // 
            this.combocamtyp2.FormattingEnabled = true;
            this.combocamtyp2.Location = new System.Drawing.Point(155, 169);
            this.combocamtyp2.Name = "combocamtyp2";
            this.combocamtyp2.Size = new System.Drawing.Size(149, 21);
            this.combocamtyp2.TabIndex = 53;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(7, 224);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(123, 16);
            this.label16.TabIndex = 52;
            this.label16.Text = "Photo IP Camera";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(7, 198);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(141, 16);
            this.label17.TabIndex = 51;
            this.label17.Text = "Photo Web Camera";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(7, 171);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(145, 16);
            this.label18.TabIndex = 50;
            this.label18.Text = "Photo Camera Type";
            // 
            // photocheck
            // 
            this.photocheck.AutoSize = true;
            this.photocheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.photocheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.photocheck.Location = new System.Drawing.Point(229, 498);
            this.photocheck.Name = "photocheck";
            this.photocheck.Size = new System.Drawing.Size(131, 17);
            this.photocheck.TabIndex = 56;
            this.photocheck.Text = "Use Photo Camera";
            this.photocheck.UseVisualStyleBackColor = true;
            // 
            // combouselocks
            // 
            this.combouselocks.FormattingEnabled = true;
            this.combouselocks.Location = new System.Drawing.Point(155, 276);
            this.combouselocks.Name = "combouselocks";
            this.combouselocks.Size = new System.Drawing.Size(149, 21);
            this.combouselocks.TabIndex = 58;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(7, 276);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(80, 16);
            this.label19.TabIndex = 57;
            this.label19.Text = "Use Locks";
            // 
            // combolockdelay
            // 
            this.combolockdelay.FormattingEnabled = true;
            this.combolockdelay.Location = new System.Drawing.Point(155, 357);
            this.combolockdelay.Name = "combolockdelay";
            this.combolockdelay.Size = new System.Drawing.Size(149, 21);
            this.combolockdelay.TabIndex = 60;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(7, 360);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(93, 16);
            this.label20.TabIndex = 59;
            this.label20.Text = "Delay Locks";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::FaceRecognition.Properties.Resources.refresht;
            this.pictureBox3.Location = new System.Drawing.Point(310, 118);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(19, 19);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 62;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::FaceRecognition.Properties.Resources.refresht;
            this.pictureBox2.Location = new System.Drawing.Point(310, 198);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(19, 17);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 61;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // pictureid
            // 
            this.pictureid.Location = new System.Drawing.Point(608, 147);
            this.pictureid.Name = "pictureid";
            this.pictureid.Size = new System.Drawing.Size(202, 172);
            this.pictureid.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureid.TabIndex = 27;
            this.pictureid.TabStop = false;
            // 
            // picturestatus2
            // 
            this.picturestatus2.Image = global::FaceRecognition.Properties.Resources.na;
            this.picturestatus2.Location = new System.Drawing.Point(396, 37);
            this.picturestatus2.Name = "picturestatus2";
            this.picturestatus2.Size = new System.Drawing.Size(178, 103);
            this.picturestatus2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picturestatus2.TabIndex = 25;
            this.picturestatus2.TabStop = false;
            // 
            // picturescan
            // 
            this.picturescan.Location = new System.Drawing.Point(387, 147);
            this.picturescan.Name = "picturescan";
            this.picturescan.Size = new System.Drawing.Size(202, 172);
            this.picturescan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picturescan.TabIndex = 21;
            this.picturescan.TabStop = false;
            // 
            // picturestatus
            // 
            this.picturestatus.Image = global::FaceRecognition.Properties.Resources.agranted3;
            this.picturestatus.Location = new System.Drawing.Point(396, 38);
            this.picturestatus.Name = "picturestatus";
            this.picturestatus.Size = new System.Drawing.Size(178, 103);
            this.picturestatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picturestatus.TabIndex = 20;
            this.picturestatus.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::FaceRecognition.Properties.Resources.na;
            this.pictureBox1.Location = new System.Drawing.Point(426, 56);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(178, 103);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 25;
            this.pictureBox1.TabStop = false;
            // 
            // textemail
            // 
            this.textemail.Location = new System.Drawing.Point(155, 10);
            this.textemail.Name = "textemail";
            this.textemail.Size = new System.Drawing.Size(149, 20);
            this.textemail.TabIndex = 63;
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(309, 34);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(82, 24);
            this.button6.TabIndex = 64;
            this.button6.Text = "Login";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(817, 573);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.textemail);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.combolockdelay);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.combouselocks);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.photocheck);
            this.Controls.Add(this.textipcam2);
            this.Controls.Add(this.combocamlist2);
            this.Controls.Add(this.combocamtyp2);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.comboBoxdelay);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.comboBoxlookup);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.textpercent);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.comboBox_limit);
            this.Controls.Add(this.dupscan);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.textalert);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboswitch);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.combodowndata);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.textcomment);
            this.Controls.Add(this.pictureid);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.picturestatus2);
            this.Controls.Add(this.textname);
            this.Controls.Add(this.combocamp);
            this.Controls.Add(this.picturescan);
            this.Controls.Add(this.picturestatus);
            this.Controls.Add(this.stopbut);
            this.Controls.Add(this.startbut);
            this.Controls.Add(this.textipcam);
            this.Controls.Add(this.textpass);
            this.Controls.Add(this.comborefresh);
            this.Controls.Add(this.combointernal);
            this.Controls.Add(this.combocamlist);
            this.Controls.Add(this.combocamtyp);
            this.Controls.Add(this.combostation);
            this.Controls.Add(this.comboemail);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "Melveria QR Tracker";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picturestatus2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picturescan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picturestatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox comboemail;
		private System.Windows.Forms.ComboBox combostation;
		private System.Windows.Forms.ComboBox combocamtyp;
		private System.Windows.Forms.ComboBox combocamlist;
		private System.Windows.Forms.ComboBox combointernal;
		private System.Windows.Forms.ComboBox comborefresh;
		private System.Windows.Forms.TextBox textpass;
		private System.Windows.Forms.TextBox textipcam;
		private System.Windows.Forms.Button startbut;
		private System.Windows.Forms.Button stopbut;
		private System.Windows.Forms.PictureBox picturestatus;
		private System.Windows.Forms.PictureBox picturescan;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ComboBox combocamp;
		private System.Windows.Forms.TextBox textname;
		private System.Windows.Forms.PictureBox picturestatus2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.PictureBox pictureid;
		private System.Windows.Forms.TextBox textcomment;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox combodowndata;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox comboswitch;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.TextBox textalert;
		private System.Windows.Forms.Timer offtimer;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox dupscan;
		private System.Windows.Forms.Timer displaytimer;
		private System.Windows.Forms.ComboBox comboBox_limit;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox textpercent;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ComboBox comboBoxlookup;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox comboBoxdelay;
        private System.Windows.Forms.TextBox textipcam2;
        private System.Windows.Forms.ComboBox combocamlist2;
        private System.Windows.Forms.ComboBox combocamtyp2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox photocheck;
        private System.Windows.Forms.ComboBox combouselocks;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox combolockdelay;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.TextBox textemail;
        private System.Windows.Forms.Button button6;
    }
}
