/*
 * Progress window for an upload. A 100 ms timer polls the TransferingFileObject's State and Size
 * to drive the bar, and the cancel button only asks the object to Abort.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace client
{
	/// <summary>
	/// Okno postępu wysyłania pliku; zamyka się, gdy State() zwróci -1.
	/// </summary>
	public class TransferingFileForm : Form
	{
		private Label label1;
		private ProgressBar progressBar1;
		private Button button1;
		private Timer timer1;
		TransferingFileObject obj;

		public TransferingFileForm(TransferingFileObject obj)
		{
			InitializeComponent();
			this.obj=obj;
			label1.Text=obj.Name();
		}
		void Timer1Tick(object sender, EventArgs e)
		{
			long state=obj.State();
			if(state==-1){
				timer1.Enabled=false;
				this.Close();
				return;
			}
			// Converts bytes to a percentage: for example, 2500 of 10000 gives 25. Math.Max keeps
			// an empty file from dividing by zero.
			progressBar1.Value=(int)(state*100/Math.Max(obj.Size(),1));
		}
		void Button1Click(object sender, EventArgs e)
		{
			// Okno zamknie się samo, gdy wysyłanie się zakończy.
			obj.Abort();
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.progressBar1 = new ProgressBar();
			this.button1 = new Button();
			this.timer1 = new Timer();
			this.label1.Bounds = new Rectangle(12, 12, 260, 23);
			this.progressBar1.Bounds = new Rectangle(12, 38, 260, 23);
			this.button1.Bounds = new Rectangle(194, 67, 78, 23);
			this.button1.Text = "Anuluj";
			this.button1.Click += new EventHandler(this.Button1Click);
			this.timer1.Interval = 100;
			this.timer1.Enabled = true;
			this.timer1.Tick += new EventHandler(this.Timer1Tick);
			this.ClientSize = new Size(284, 102);
			this.Controls.AddRange(new Control[] {this.label1, this.progressBar1, this.button1});
			this.Text = "Wysyłanie";
		}
	}
}
