using System;
using System.Drawing;
using System.Windows.Forms;

namespace client
{
	public class MainForm : Form
	{
		public static MainForm singelton;
		public LanConnector lc;
		private Label label1;
		private TextBox textBox1, textBox2, textBox3;
		private Button button1, button2;

		public MainForm()
		{
			InitializeComponent();
			singelton=this;
		}
		void Button1Click(object sender, EventArgs e)
		{
			try{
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
		}
		void Button2Click(object sender, EventArgs e)
		{
			lc.Restart();
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.textBox1 = new TextBox();
			this.textBox2 = new TextBox();
			this.textBox3 = new TextBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.label1.Bounds = new Rectangle(12, 9, 260, 18);
			this.label1.Text = "Adres, login, hasło:";
			this.textBox1.Bounds = new Rectangle(12, 30, 150, 20);
			this.textBox1.Text = "localhost:8080";
			this.textBox2.Bounds = new Rectangle(168, 30, 100, 20);
			this.textBox3.Bounds = new Rectangle(274, 30, 100, 20);
			this.textBox3.PasswordChar = '*';
			this.button1.Bounds = new Rectangle(380, 28, 90, 23);
			this.button1.Text = "Zaloguj";
			this.button1.Click += new EventHandler(this.Button1Click);
			this.button2.Bounds = new Rectangle(476, 28, 120, 23);
			this.button2.Text = "Połącz ponownie";
			this.button2.Click += new EventHandler(this.Button2Click);
			this.ClientSize = new Size(608, 470);
			this.Controls.AddRange(new Control[] {this.label1, this.textBox1, this.textBox2, this.textBox3, this.button1, this.button2});
			this.Text = "Radio";
		}
	}
}
