/*
 * A dialog that adds items to one playlist group through the LanConnector held by
 * MainForm.singelton. The caller's items can be checked and added with the Dodaj button. The Inny
 * button opens a multi-select file dialog; each confirmed file is uploaded first and then added to
 * the same group.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace client
{
	public class PanelDodawaniaUtworuDoGrupy : Form
	{
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.CheckedListBox checkedListBox1;
		String group;
		/// <summary>Wymagane przez projektanta, rzadko powinno być modyfikowane.</summary>
		private System.ComponentModel.IContainer components = null;

		public PanelDodawaniaUtworuDoGrupy(string group, string [] items)
		{
			//
			// Wymagane dla obsugi projektanta
			//
			InitializeComponent();
			this.group=group;
			checkedListBox1.Items.AddRange(items);
		}
		void Button2Click(object sender, EventArgs e)
		{
			this.Close();
		}
		void Button1Click(object sender, EventArgs e)
		{
			// Each checked item is added by its display text; the result of each call is ignored
			// and the dialog closes either way.
			foreach(Object o in checkedListBox1.CheckedItems){
				MainForm.singelton.lc.AddUtworToPlaylistGroup(group,o.ToString());
			}
			this.Close();
		}
		void Button3Click(object sender, EventArgs e)
		{
			openFileDialog1.ShowDialog();
			
			
		}
		/// <summary>
		/// Runs as the FileOk handler, so it fires only when the user confirms the file dialog.
		/// </summary>
		public void LoadFile(object obj, System.ComponentModel.CancelEventArgs arg){
			foreach(String path in openFileDialog1.FileNames){
				FileInfo fi=new FileInfo(path);
					
				if(fi.Exists){
					Console.WriteLine("Wysyłanie: "+fi.Name);
					// Only files whose upload returned true go on to be added to the group; a
					// failed or aborted upload skips that file.
					if(!MainForm.singelton.lc.SendFile(fi.OpenRead(),fi.Name))
						continue;
					Console.WriteLine("Dodawanie: "+fi.Name+ " do grupy: "+group);
					MainForm.singelton.lc.AddUtworToPlaylistGroup(group,fi.Name);
				}	
			}
		}
		
		/// <summary>Czyszczenie używanych zasobów.</summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Kod generowany przez Projektanta formularzy systemu Windows
		/// <summary>
		/// Metoda wymagana dla obsugi projektanta - nie naley modyfikowa
		/// zawarto tej metody w edytorze kodu.
		/// </summary>
		private void InitializeComponent()
		{
			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// checkedListBox1
			// 
			this.checkedListBox1.FormattingEnabled = true;
			this.checkedListBox1.Location = new System.Drawing.Point(12, 12);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new System.Drawing.Size(260, 356);
			this.checkedListBox1.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(278, 12);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(78, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "Dodaj";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.Button1Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(278, 70);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(78, 23);
			this.button2.TabIndex = 2;
			this.button2.Text = "Anuluj";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.Button2Click);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(278, 41);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(78, 23);
			this.button3.TabIndex = 3;
			this.button3.Text = "Inny";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.Button3Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			this.openFileDialog1.Multiselect = true;
			this.openFileDialog1.RestoreDirectory = true;
			this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.LoadFile);
			// 
			// PanelDodawaniaUtworuDoGrupy
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(368, 382);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.checkedListBox1);
			this.Name = "PanelDodawaniaUtworuDoGrupy";
			this.Text = "PanelDodawaniaUtworuDoGrupy";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
