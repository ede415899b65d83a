using System;
using System.Windows.Forms;


namespace Com.Cyvavel.GalleryCreator
{	/// <summary>
/// Nemodální dialog s průběhem delší práce a tlačítkem Storno.
/// Používá se jen přes své statické členy.
/// </summary>
	public class DiProgress : Form
	{
		// Datové členy
		private System.Windows.Forms.ProgressBar pbProgress;
		private System.Windows.Forms.Label laMessage;
		private System.Windows.Forms.Button buCancel;
		/// <summary>
		/// Only one progress dialog exists at a time. SetTitle and StepIt dereference it without a
		/// check, so they must run between Execute and Terminate.
		/// </summary>
		private static DiProgress dlg;
		private static bool cancelled;

		// Konstruktor
		protected DiProgress() : base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Vytvoří nemodální dialog a zobrazí ho
		/// </summary>
		/// <param name="minimum">začátek rozsahu průběhu</param>
		/// <param name="maximum">konec rozsahu průběhu</param>
		public static void Execute(int minimum, int maximum)
		{
			// Reset before the new dialog appears, so a cancel from an earlier run does not stop
			// this one.
			cancelled = false;
			dlg = new DiProgress();
			dlg.pbProgress.Minimum = minimum;
			dlg.pbProgress.Maximum = maximum;
			dlg.Show();
		}

		/// <summary>
		/// Nastaví titulek dialogu
		/// </summary>
		public static void SetTitle(string title)
		{
			dlg.Text = title;
		}

		/// <summary>
		/// Posune průběh o krok, zobrazí zprávu
		/// a nechá dialog zpracovat jeho události (Storno)
		/// </summary>
		public static void StepIt(string message)
		{
			dlg.pbProgress.PerformStep();
			dlg.laMessage.Text = message;
			// The dialog's events are processed only here. Without this pump, a work loop on the
			// UI thread would never see a Storno click or a window close.
			Application.DoEvents();
		}

		/// <summary>
		/// Pravda, jakmile bylo stisknuto tlačítko Storno nebo zavřeno okno
		/// </summary>
		public static bool Cancelled
		{
			get { return cancelled; }
		}

		/// <summary>
		/// Zavře dialog; lze volat i opakovaně
		/// </summary>
		public static void Terminate()
		{
			if (dlg != null)
			{
				// Closing raises FormClosed, so Cancelled reads true after Terminate until the
				// next Execute.
				dlg.Close();
				// Clearing the reference makes a second Terminate a no-op.
				dlg = null;
			}
		}

		// Události

		// Přerušení práce
		private void buCancel_Click(object sender, System.EventArgs e)
		{
			cancelled = true;
		}

		// Zavření okna křížkem přeruší práci stejně jako Storno
		private void DiProgress_FormClosed(object sender, FormClosedEventArgs e)
		{
			cancelled = true;
		}

		private void InitializeComponent()
		{
			this.pbProgress = new System.Windows.Forms.ProgressBar();
			this.laMessage = new System.Windows.Forms.Label();
			this.buCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pbProgress
			// 
			this.pbProgress.Location = new System.Drawing.Point(14, 12);
			this.pbProgress.Name = "pbProgress";
			this.pbProgress.Size = new System.Drawing.Size(305, 23);
			this.pbProgress.Step = 1;
			this.pbProgress.TabIndex = 0;
			// 
			// laMessage
			// 
			this.laMessage.AutoSize = true;
			this.laMessage.Location = new System.Drawing.Point(11, 45);
			this.laMessage.Name = "laMessage";
			this.laMessage.Size = new System.Drawing.Size(0, 13);
			this.laMessage.TabIndex = 1;
			// 
			// buCancel
			// 
			this.buCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buCancel.Location = new System.Drawing.Point(244, 40);
			this.buCancel.Name = "buCancel";
			this.buCancel.Size = new System.Drawing.Size(75, 23);
			this.buCancel.TabIndex = 2;
			this.buCancel.Text = "Storno";
			this.buCancel.UseVisualStyleBackColor = true;
			this.buCancel.Click += new System.EventHandler(this.buCancel_Click);
			// 
			// DiProgress
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buCancel;
			this.ClientSize = new System.Drawing.Size(333, 72);
			this.Controls.Add(this.buCancel);
			this.Controls.Add(this.laMessage);
			this.Controls.Add(this.pbProgress);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DiProgress";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Průběh";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DiProgress_FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
