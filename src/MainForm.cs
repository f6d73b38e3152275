/*
 * Main window of the radio client. Button1Click connects and logs in with the address, login and
 * password boxes, then loads the mode settings and playlist groups. Only after that does it enable
 * the panel, the reconnect button and the one-second timer, so lc and cfg are set before any other
 * handler can run. The panel's handlers pass the selected song or group to lc and then call
 * Odswiez to refill the lists, while Timer1Tick polls the current song, its position and the pause
 * state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace client
{
	public class MainForm : Form
	{
		public static MainForm singelton;
		public LanConnector lc;
		Configuration cfg;
		private Label label1, label2, label3, label4;
		private TextBox textBox1, textBox2, textBox3, textBox4, textBox5, textBox6, textBox7;
		private Button button1, button2, button3, button4, button5, button6, button7, button8, button9;
		private ListBox listBox1, listBox2, listBox3, listBox4;
		private CheckBox checkBox1, checkBox2;
		private ComboBox comboBox1;
		private ProgressBar progressBar1;
		private Panel panel1;
		private Timer timer1;

		public MainForm()
		{
			InitializeComponent();
			singelton=this;
		}
		void Button1Click(object sender, EventArgs e)
		{
			try{
				// A failed connection or login returns before anything is enabled, and any
				// exception is shown as a message instead of escaping the handler.
				lc=new LanConnector(textBox1.Text);
				if(!lc.Login(textBox2.Text,textBox3.Text)){
					MessageBox.Show("Błędny login lub hasło");
					return;
				}
			}catch(Exception ex){
				MessageBox.Show(ex.Message);
				return;
			}
			this.Text="Zalogowano: "+textBox2.Text+"@"+textBox1.Text;
			cfg=new Configuration(lc.GetConfig());
			cfg.Load();
			// Mode 1 is shown as checked, and Button9Click maps it back: checked becomes 1 and
			// unchecked becomes 2.
			checkBox2.Checked=cfg.tryb==1;
			comboBox1.Items.Clear();
			comboBox1.Items.AddRange(cfg.dostepneTrybyString);
			comboBox1.SelectedItem=cfg.trybString;
			listBox2.Items.Clear();
			listBox2.Items.AddRange(lc.GetPlaylistGroups());
			// Zmiana zaznaczenia odświeża listy
			listBox2.SelectedItem=lc.GetPlaylistGroup();
			panel1.Enabled=button2.Enabled=timer1.Enabled=true;
		}
		void Button2Click(object sender, EventArgs e)
		{
			lc.Restart();
		}
		void Odswiez(object sender, EventArgs e)
		{
			listBox1.Items.Clear();
			listBox1.Items.AddRange(lc.GetUtwors());
			listBox3.Items.Clear();
			// With no group selected, the group's song list stays empty.
			if(listBox2.SelectedIndex>=0)
				listBox3.Items.AddRange(lc.GetUtwors(listBox2.Text));
			listBox4.Items.Clear();
			listBox4.Items.AddRange(lc.GetLoadedUtwors());
			label3.Text="Aktywna grupa: "+lc.GetPlaylistGroup();
		}
		void Button3Click(object sender, EventArgs e)
		{
			if(listBox1.SelectedIndex<0)
				return;
			lc.UsunUtwor(listBox1.Text);
			Odswiez(null,null);
		}
		void Button4Click(object sender, EventArgs e)
		{
			lc.SetPlaylistGroup(listBox2.Text);
			Odswiez(null,null);
		}
		void Button5Click(object sender, EventArgs e)
		{
			if(listBox3.SelectedIndex<0)
				return;
			lc.DeleteUtworFromPlaylistGroup(listBox2.Text,listBox3.Text);
			Odswiez(null,null);
		}
		void Button6Click(object sender, EventArgs e)
		{
			// ShowDialog blocks until the dialog closes, so the lists are refreshed only
			// afterwards.
			new PanelDodawaniaUtworuDoGrupy(listBox2.Text,lc.GetAvailbleToAdd(listBox2.Text)).ShowDialog();
			Odswiez(null,null);
		}
		void Button7Click(object sender, EventArgs e)
		{
			lc.Command(textBox4.Text);
		}
		void Button8Click(object sender, EventArgs e)
		{
			if(listBox1.SelectedIndex<0)
				return;
			lc.SendDedication(listBox1.Text,textBox5.Text,textBox6.Text,textBox7.Text);
		}
		void Button9Click(object sender, EventArgs e)
		{
			cfg.tryb=checkBox2.Checked ? 1 : 2;
			cfg.trybString=comboBox1.Text;
			cfg.Save();
		}
		/// <summary>
		/// Wired to Click rather than CheckedChanged, so the timer's writes to Checked are not sent
		/// back to the server as pause commands.
		/// </summary>
		void CheckBox1Click(object sender, EventArgs e)
		{
			lc.Pause(checkBox1.Checked);
		}
		void Timer1Tick(object sender, EventArgs e)
		{
			try{
				label1.Text=lc.GetNowPlayingFileName();
				// A value outside the bar's 0 to 100 range throws and lands in the catch, which
				// shows the error in label1 like any failed call.
				progressBar1.Value=lc.GetNowPlayingPercentPosition();
				checkBox1.Checked=lc.Pause();
			}catch(Exception ex){
				label1.Text=ex.Message;
			}
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.textBox1 = new TextBox();
			this.textBox2 = new TextBox();
			this.textBox3 = new TextBox();
			this.textBox4 = new TextBox();
			this.textBox5 = new TextBox();
			this.textBox6 = new TextBox();
			this.textBox7 = new TextBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.button3 = new Button();
			this.button4 = new Button();
			this.button5 = new Button();
			this.button6 = new Button();
			this.button7 = new Button();
			this.button8 = new Button();
			this.button9 = new Button();
			this.listBox1 = new ListBox();
			this.listBox2 = new ListBox();
			this.listBox3 = new ListBox();
			this.listBox4 = new ListBox();
			this.checkBox1 = new CheckBox();
			this.checkBox2 = new CheckBox();
			this.comboBox1 = new ComboBox();
			this.progressBar1 = new ProgressBar();
			this.panel1 = new Panel();
			this.timer1 = new Timer();
			this.label1.Bounds = new Rectangle(392, 4, 204, 18);
			this.label2.Bounds = new Rectangle(12, 9, 260, 18);
			this.label2.Text = "Adres, login, hasło:";
			this.label3.Bounds = new Rectangle(202, 4, 184, 18);
			this.label4.Bounds = new Rectangle(12, 220, 300, 18);
			this.label4.Text = "Dedykacja dla, od, tekst:";
			this.textBox1.Bounds = new Rectangle(12, 30, 150, 20);
			this.textBox1.Text = "localhost:8080";
			this.textBox2.Bounds = new Rectangle(168, 30, 100, 20);
			this.textBox3.Bounds = new Rectangle(274, 30, 100, 20);
			this.textBox3.PasswordChar = '*';
			this.textBox4.Bounds = new Rectangle(392, 190, 110, 20);
			this.textBox5.Bounds = new Rectangle(12, 240, 110, 20);
			this.textBox6.Bounds = new Rectangle(128, 240, 110, 20);
			this.textBox7.Bounds = new Rectangle(244, 240, 222, 20);
			this.button1.Bounds = new Rectangle(380, 28, 90, 23);
			this.button1.Text = "Zaloguj";
			this.button1.Click += new EventHandler(this.Button1Click);
			this.button2.Bounds = new Rectangle(476, 28, 120, 23);
			this.button2.Text = "Połącz ponownie";
			this.button2.Enabled = false;
			this.button2.Click += new EventHandler(this.Button2Click);
			this.button3.Bounds = new Rectangle(12, 188, 90, 23);
			this.button3.Text = "Usuń";
			this.button3.Click += new EventHandler(this.Button3Click);
			this.button4.Bounds = new Rectangle(202, 82, 90, 23);
			this.button4.Text = "Ustaw";
			this.button4.Click += new EventHandler(this.Button4Click);
			this.button5.Bounds = new Rectangle(202, 188, 184, 23);
			this.button5.Text = "Usuń z grupy";
			this.button5.Click += new EventHandler(this.Button5Click);
			this.button6.Bounds = new Rectangle(296, 82, 90, 23);
			this.button6.Text = "Dodaj…";
			this.button6.Click += new EventHandler(this.Button6Click);
			this.button7.Bounds = new Rectangle(508, 188, 88, 23);
			this.button7.Text = "Wykonaj";
			this.button7.Click += new EventHandler(this.Button7Click);
			this.button8.Bounds = new Rectangle(472, 238, 124, 23);
			this.button8.Text = "Wyślij dedykację";
			this.button8.Click += new EventHandler(this.Button8Click);
			this.button9.Bounds = new Rectangle(264, 268, 90, 23);
			this.button9.Text = "Zapisz";
			this.button9.Click += new EventHandler(this.Button9Click);
			this.listBox1.Bounds = new Rectangle(12, 4, 184, 184);
			this.listBox2.Bounds = new Rectangle(202, 24, 184, 56);
			this.listBox2.SelectedIndexChanged += new EventHandler(this.Odswiez);
			this.listBox3.Bounds = new Rectangle(202, 108, 184, 80);
			this.listBox4.Bounds = new Rectangle(392, 46, 204, 110);
			this.checkBox1.Bounds = new Rectangle(392, 160, 100, 23);
			this.checkBox1.Text = "Pauza";
			this.checkBox1.Click += new EventHandler(this.CheckBox1Click);
			this.checkBox2.Bounds = new Rectangle(12, 268, 90, 23);
			this.checkBox2.Text = "Aktywny";
			this.comboBox1.Bounds = new Rectangle(108, 268, 150, 21);
			this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.progressBar1.Bounds = new Rectangle(392, 24, 204, 18);
			this.panel1.Bounds = new Rectangle(0, 56, 608, 300);
			this.panel1.Enabled = false;
			this.panel1.Controls.AddRange(new Control[] {this.label1, this.label3, this.label4, this.textBox4, this.textBox5, this.textBox6, this.textBox7, this.button3, this.button4, this.button5, this.button6, this.button7, this.button8, this.button9, this.listBox1, this.listBox2, this.listBox3, this.listBox4, this.checkBox1, this.checkBox2, this.comboBox1, this.progressBar1});
			this.timer1.Interval = 1000;
			this.timer1.Tick += new EventHandler(this.Timer1Tick);
			this.ClientSize = new Size(608, 356);
			this.Controls.AddRange(new Control[] {this.label2, this.textBox1, this.textBox2, this.textBox3, this.button1, this.button2, this.panel1});
			this.Text = "Radio";
		}
	}
}
