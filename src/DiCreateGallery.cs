/*
 * Shows a modal dialog that collects a source folder of JPEG photos, a target folder, and two
 * bounding sizes, then writes a large copy and a thumbnail of each photo into the target folder.
 * Execute loads the saved settings into the controls, shows the form, and saves the settings only
 * when creation succeeds. The Create button first checks or creates the folders, then loops over
 * the files under a progress dialog. Each file is opened once and passed twice to ResizeAnImage,
 * which either scales it to fit a box or copies it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;


namespace Com.Cyvavel.GalleryCreator
{	/// <summary>
/// Dialog for choosing the input and output folders,
/// and settings for making the gallery. Parameterless.
/// </summary>
	public class DiCreateGallery : Form
	{
		// Data Members
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buTargetDirectory;
		private System.Windows.Forms.TextBox tbTargetDirectory;
		private System.Windows.Forms.Label laTargetDirectory;
		private System.Windows.Forms.Button buSourceDirectory;
		private System.Windows.Forms.TextBox tbSourceDirectory;
		private System.Windows.Forms.Label laSourceDirectory;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown spnPhotoWidth;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown spnPhotoHeight;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown spnThumbHeight;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown spnThumbWidth;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button buCreate;
		private System.Windows.Forms.Button buCancel;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		/// <summary>
		/// Supplies the starting control values and, during creation, the file name prefixes and
		/// the lower-case flag; it is written back to storage only from SaveSettings.
		/// </summary>
		private UserSettings userSettings = new UserSettings();

		// Constructor(s)
		protected DiCreateGallery() : base()
		{
			// The constructor is protected, so dialogs are created through Execute, which also
			// loads the settings before showing the form.
			InitializeComponent();
		}

		/// <summary>
		/// Creates a modal dialog and calls it
		/// </summary>
		/// <returns>newly created gallery path or empty string</returns>
		public static string Execute()
		{	
			DiCreateGallery dlg = new DiCreateGallery();
			dlg.LoadSettings();
			try
			{
				// ShowDialog returns OK only after buCreate_Click sets DialogResult after a
				// completed run; Cancel, Escape and closing the window all lead to the empty
				// string.
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					dlg.SaveSettings();
					return FileWorks.RemoveBS(dlg.tbTargetDirectory.Text);
				}
				else
					return "";
			}
			finally
			{
				// The finally block disposes the form on every path, including when saving
				// settings throws.
				dlg.Dispose();
				dlg = null;
			}
		}

		// Events on this Form

		/// <summary>
		/// Actually create the gallery: 
		/// copy original images resized to large and
		/// emit thumbnails resized to thumbnail size.
		/// Use folders and sizes as selected in dialog.
		/// </summary>
		private void buCreate_Click(object sender, System.EventArgs e)
		{
			string sourceDir = FileWorks.RemoveBS(tbSourceDirectory.Text);
			string targetDir = FileWorks.RemoveBS(tbTargetDirectory.Text);
			// If the folder check fails it has already shown its own message, so nothing more is
			// shown and the dialog stays open for correction.
			if (CreateFromAndToFolders(sourceDir, targetDir))
			{
				// Setting DialogResult on a modal form closes it, so the dialog closes only after
				// a completed run; after a cancelled or empty run it stays open.
				if (CreateAllFiles(sourceDir, targetDir))
					DialogResult = DialogResult.OK;
				else
					MessageBox.Show("Album nebylo vytvořeno!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		///  Look for all image files and process them.
		/// </summary>
		private bool CreateAllFiles(string sourceDir, string targetDir)
		{
			// The list is read again here rather than reused from the folder check, so a folder
			// emptied in between yields false and the error message.
			string[] files = Directory.GetFiles(sourceDir, "*.jpg");
			int cntFiles = files.Length;
			if (cntFiles > 0)
			{
				DiProgress.Execute(0, cntFiles);
				try
				{
					DiProgress.SetTitle("Vytváření alba ... ");
					for (int i = 0; i < cntFiles; i++)
					{
						// The step is counted before the cancel check, so after cancelling during
						// photo 3 of 10 the bar shows 3 and that photo is not processed.
						DiProgress.StepIt(string.Format("Fotka {0} z {1}", (i+1), cntFiles));
						if (DiProgress.Cancelled)
						{
							DiProgress.Terminate();
							return false;
						}
						string filePath = files[i];
						string fileName = Path.GetFileName(filePath);
                        Size sizeOriginalImage;
						// A failure on one photo shows a message and the loop goes on with the
						// next one; the method still returns true, even if every photo failed.
						try
						{
                            MakeImagesForAFile(filePath, fileName, targetDir, out sizeOriginalImage);
						}
						catch
						{
							//  Ignore erroneous file
							MessageBox.Show("Chyba při zpracování fotky \"" + fileName + "\"!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
				finally
				{
					DiProgress.Terminate();
				} 
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Show settings values in dialog
		/// </summary>
		private void LoadSettings()
		{
			tbSourceDirectory.Text = userSettings.FileSourceDirectory;
			tbTargetDirectory.Text = userSettings.FileTargetDirectory;
			// NumericUpDown.Value throws when the stored number lies outside the control's range,
			// 0 to 10000 as set in InitializeComponent.
			spnPhotoWidth.Value    = userSettings.ImageWidth;
			spnPhotoHeight.Value   = userSettings.ImageHeight;
			spnThumbWidth.Value    = userSettings.ThumbnailWidth;
			spnThumbHeight.Value   = userSettings.ThumbnailHeight;
		}

		/// <summary>
		/// Store the new settings values
		/// </summary>
		private void SaveSettings()
		{
			// The folder texts are stored as typed, without the RemoveBS call applied when the
			// gallery is created.
			userSettings.FileSourceDirectory = tbSourceDirectory.Text;
			userSettings.FileTargetDirectory = tbTargetDirectory.Text;
			userSettings.ImageWidth          = (int) spnPhotoWidth.Value;
			userSettings.ImageHeight         = (int) spnPhotoHeight.Value;
			userSettings.ThumbnailWidth      = (int) spnThumbWidth.Value;
			userSettings.ThumbnailHeight     = (int) spnThumbHeight.Value;
			userSettings.Save();
		}

		/// <summary>
		///  Resizes a photo twice to large and thumbnail images.
		///  If the source photo is smaller, it is simply coppied.
		/// </summary>
		private bool MakeImagesForAFile(string filePath, string fileName, string targetDir, out Size sizeOriginalImage)
		{
			// Prepare targets
			Image img = Image.FromFile(filePath);
			sizeOriginalImage = img.Size;

            string baseFileName = fileName;
			// The prefix match ignores case, so with image prefix "p_" and thumbnail prefix "t_"
			// the file "P_beach.jpg" becomes base "beach.jpg" and gives "t_beach.jpg" and
			// "p_beach.jpg".
			if (baseFileName.StartsWith(userSettings.ImagePrefix, true, null))
				baseFileName = baseFileName.Remove(0, userSettings.ImagePrefix.Length);
			string pathOfThumb = userSettings.ThumbnailPrefix + baseFileName;
			string pathOfImage = userSettings.ImagePrefix + baseFileName;
			if (userSettings.FilenameToLowerCase)
			{
				pathOfThumb = pathOfThumb.ToLower();
				pathOfImage = pathOfImage.ToLower();
			}
			pathOfThumb = targetDir + Path.DirectorySeparatorChar + pathOfThumb;
			pathOfImage = targetDir + Path.DirectorySeparatorChar + pathOfImage;

			// Create thumbnail image
            Size sizeThumb = new Size((int)spnThumbWidth.Value, (int)spnThumbHeight.Value);
			// Both outputs are drawn from the same loaded image, thumbnail first; the return value
			// of this first call is ignored.
			ResizeAnImage(ref img, sizeThumb, pathOfThumb, filePath);

			// Create normal size image
			Size sizeLarge = new Size((int) spnPhotoWidth.Value, (int)spnPhotoHeight.Value);
			bool success = ResizeAnImage(ref img, sizeLarge, pathOfImage, filePath);

			// cleanup
			img.Dispose();
			// Only the result of the large image is returned: true if it was scaled, false if it
			// was copied.
			return success;
		}

		/// <summary>
		///  Resizes the photo keeping its proportions to sized fitting in the WxH box
		///  The resulting image is saved at strPath.
		///  If the img source is smaller, it is simply coppied.
		/// </summary>
		private bool ResizeAnImage(ref Image img, Size sizeNew, string strFile, string strOriginalFile)
		{			
			int M = img.Width;
			int N = img.Height;
			int W = sizeNew.Width;
			int H = sizeNew.Height;

			// Needs to be smaller?
			if ((M < W) && (N < H))
			{
				// A photo is copied only when it is smaller than the box in both dimensions; a
				// 640x300 photo in a 640x640 box is still redrawn because its width is not
				// smaller.
				File.Copy(strOriginalFile, strFile, true);
				return false;
			}

			// Compute proportions
			float M_N, W_H;
			// Comparing aspect ratios picks the limiting side: 4000x3000 into 640x640 gives 1.33 >
			// 1, so k = 0.16 and the height becomes 480, giving 640x480; 3000x4000 gives 480x640
			// instead.
			M_N = (float) M/N;
			W_H = (float) W/H;
			if (M_N > W_H)
			{
				float k = (float) W/M;
				// Convert.ToInt32 rounds to the nearest integer, with halves going to the even
				// one.
				H = Convert.ToInt32(k*N);
			}
			else
			{
				float k = (float) H/N;
				W = Convert.ToInt32(k*M);
			}

			// Create the resized image
			Image imgNew = new Bitmap(W, H, PixelFormat.Format24bppRgb);
			Graphics g = Graphics.FromImage(imgNew);
			g.CompositingQuality = CompositingQuality.HighQuality;
			g.PixelOffsetMode    = PixelOffsetMode.Half;
			g.SmoothingMode      = SmoothingMode.AntiAlias;
			g.InterpolationMode  = InterpolationMode.HighQualityBicubic;
			Rectangle rec = new Rectangle(0, 0, W, H);
			g.DrawImage(img, rec);

            // Save the resized image
			imgNew.Save(strFile, ImageFormat.Jpeg);
			// Conserve the original date
			File.SetLastWriteTime(strFile, File.GetLastWriteTime(strOriginalFile));

			// clean up a bit
			imgNew.Dispose();
            return true;
		}

		/// <summary>
		/// Check if the directories exist and registers creation of output dir.
		/// </summary>
		private bool CreateFromAndToFolders(string sourceDir, string targetDir)
		{
			// Check if source exist and has .jpg files
			if (Directory.Exists(sourceDir))
			{
				// Source must contain at least one file
				string[] files = Directory.GetFiles(sourceDir, "*.jpg");
				// At least one *.jpg file is required; the count is checked again in
				// CreateAllFiles.
				if (files.Length > 0)
				{
                    // Check if target exists and is empty
					if (Directory.Exists(targetDir))
					{
						// An empty existing target is accepted silently; a non-empty one needs the
						// user to answer Yes, and files with matching names are then overwritten.
						if (FileWorks.DirectoryIsEmpty(targetDir))
							return true;
						else
						{
							string msg = "Cílový adresář \"" + targetDir + "\" není prázdný a existující soubory budou přepsány. Chcete přesto pokračovat?";
							return (MessageBox.Show(msg, "Varování", MessageBoxButtons.YesNo, MessageBoxIcon.Warning ) == DialogResult.Yes);
						}
					}
					else
					{
						// Make target directory
						try
						{
							// CreateDirectory also creates any missing parent folders; a failure
							// shows a message and puts focus on the target box.
							Directory.CreateDirectory(targetDir);
							return true;
						}
						catch
						{
							MessageBox.Show("Cílový adresář \"" + targetDir + "\" nemohl být vytvořen!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
							tbTargetDirectory.Focus();
							return false;
						}
					}
				}
				else
				{
					MessageBox.Show("Zdrojový adresář \"" + sourceDir + "\" neobsahuje žádné soubory typu *.jpg!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
					tbSourceDirectory.Focus();
					return false;
				}
			}
			else
			{
				MessageBox.Show("Zdrojový adresář \"" + sourceDir + "\" neexistuje!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
				tbSourceDirectory.Focus();
				return false;
			}
		}

		/// <summary>
		/// Show  a folder selection dialog.
		/// </summary>
		private void ChooseFolder(TextBox tb)
		{
			// The browser starts at the typed folder only if it exists; cancelling the browser
			// leaves the text box unchanged.
			if (Directory.Exists(tb.Text))
				folderBrowserDialog1.SelectedPath = tb.Text;
			if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
				tb.Text = folderBrowserDialog1.SelectedPath;
		}

		// Events

		// Choose a source folder
		private void buSourceDirectory_Click(object sender, System.EventArgs e)
		{
			ChooseFolder(tbSourceDirectory);
		}

		// Choose a target folder
		private void buTargetDirectory_Click(object sender, System.EventArgs e)
		{
			ChooseFolder(tbTargetDirectory);
		}

		// Cancel the whole interface
		private void buCancel_Click(object sender, System.EventArgs e)
		{
			// Because buCancel has DialogResult.Cancel, ShowDialog returns Cancel and Execute
			// returns an empty string.
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on an explicit dispose, not from a
			// finalizer.
			if (disposing)
				if (components != null) 
					components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout in code, sets the spinners to a range of 0 to 10000 with defaults of
		/// 640 and 120, and connects the button click handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiCreateGallery));
			this.buTargetDirectory = new System.Windows.Forms.Button();
			this.tbTargetDirectory = new System.Windows.Forms.TextBox();
			this.laTargetDirectory = new System.Windows.Forms.Label();
			this.buSourceDirectory = new System.Windows.Forms.Button();
			this.tbSourceDirectory = new System.Windows.Forms.TextBox();
			this.laSourceDirectory = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.spnPhotoWidth = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.spnPhotoHeight = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.spnThumbHeight = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.spnThumbWidth = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.buCreate = new System.Windows.Forms.Button();
			this.buCancel = new System.Windows.Forms.Button();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			((System.ComponentModel.ISupportInitialize)(this.spnPhotoWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spnPhotoHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spnThumbHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spnThumbWidth)).BeginInit();
			this.SuspendLayout();
			// 
			// buTargetDirectory
			// 
			this.buTargetDirectory.Image = ((System.Drawing.Image)(resources.GetObject("buTargetDirectory.Image")));
			this.buTargetDirectory.Location = new System.Drawing.Point(320, 77);
			this.buTargetDirectory.Name = "buTargetDirectory";
			this.buTargetDirectory.Size = new System.Drawing.Size(23, 23);
			this.buTargetDirectory.TabIndex = 12;
			this.buTargetDirectory.UseVisualStyleBackColor = true;
			this.buTargetDirectory.Click += new System.EventHandler(this.buTargetDirectory_Click);
			// 
			// tbTargetDirectory
			// 
			this.tbTargetDirectory.Location = new System.Drawing.Point(14, 79);
			this.tbTargetDirectory.Name = "tbTargetDirectory";
			this.tbTargetDirectory.Size = new System.Drawing.Size(305, 20);
			this.tbTargetDirectory.TabIndex = 11;
			this.tbTargetDirectory.Text = "X:\\temp_fotky1";
			// 
			// laTargetDirectory
			// 
			this.laTargetDirectory.AutoSize = true;
			this.laTargetDirectory.Location = new System.Drawing.Point(11, 63);
			this.laTargetDirectory.Name = "laTargetDirectory";
			this.laTargetDirectory.Size = new System.Drawing.Size(152, 13);
			this.laTargetDirectory.TabIndex = 10;
			this.laTargetDirectory.Text = "&Cílový adresář pro nové album";
			// 
			// buSourceDirectory
			// 
			this.buSourceDirectory.Image = ((System.Drawing.Image)(resources.GetObject("buSourceDirectory.Image")));
			this.buSourceDirectory.Location = new System.Drawing.Point(320, 29);
			this.buSourceDirectory.Name = "buSourceDirectory";
			this.buSourceDirectory.Size = new System.Drawing.Size(23, 23);
			this.buSourceDirectory.TabIndex = 9;
			this.buSourceDirectory.UseVisualStyleBackColor = true;
			this.buSourceDirectory.Click += new System.EventHandler(this.buSourceDirectory_Click);
			// 
			// tbSourceDirectory
			// 
			this.tbSourceDirectory.Location = new System.Drawing.Point(14, 31);
			this.tbSourceDirectory.Name = "tbSourceDirectory";
			this.tbSourceDirectory.Size = new System.Drawing.Size(305, 20);
			this.tbSourceDirectory.TabIndex = 8;
			this.tbSourceDirectory.Text = "X:\\temp_fotky";
			// 
			// laSourceDirectory
			// 
			this.laSourceDirectory.AutoSize = true;
			this.laSourceDirectory.Location = new System.Drawing.Point(11, 15);
			this.laSourceDirectory.Name = "laSourceDirectory";
			this.laSourceDirectory.Size = new System.Drawing.Size(156, 13);
			this.laSourceDirectory.TabIndex = 7;
			this.laSourceDirectory.Text = "&Zdrojový adresář s *.jpg fotkami";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 112);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 13);
			this.label1.TabIndex = 13;
			this.label1.Text = "Velikost fotky";
			// 
			// spnPhotoWidth
			// 
			this.spnPhotoWidth.Location = new System.Drawing.Point(130, 110);
			this.spnPhotoWidth.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.spnPhotoWidth.Name = "spnPhotoWidth";
			this.spnPhotoWidth.Size = new System.Drawing.Size(51, 20);
			this.spnPhotoWidth.TabIndex = 14;
			this.spnPhotoWidth.Value = new decimal(new int[] {
            640,
            0,
            0,
            0});
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(187, 112);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(12, 13);
			this.label2.TabIndex = 16;
			this.label2.Text = "x";
			// 
			// spnPhotoHeight
			// 
			this.spnPhotoHeight.Location = new System.Drawing.Point(205, 110);
			this.spnPhotoHeight.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.spnPhotoHeight.Name = "spnPhotoHeight";
			this.spnPhotoHeight.Size = new System.Drawing.Size(51, 20);
			this.spnPhotoHeight.TabIndex = 17;
			this.spnPhotoHeight.Value = new decimal(new int[] {
            640,
            0,
            0,
            0});
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(262, 112);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(34, 13);
			this.label3.TabIndex = 18;
			this.label3.Text = "pixelů";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(262, 138);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(34, 13);
			this.label4.TabIndex = 23;
			this.label4.Text = "pixelů";
			// 
			// spnThumbHeight
			// 
			this.spnThumbHeight.Location = new System.Drawing.Point(205, 136);
			this.spnThumbHeight.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.spnThumbHeight.Name = "spnThumbHeight";
			this.spnThumbHeight.Size = new System.Drawing.Size(51, 20);
			this.spnThumbHeight.TabIndex = 22;
			this.spnThumbHeight.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(187, 138);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(12, 13);
			this.label5.TabIndex = 21;
			this.label5.Text = "x";
			// 
			// spnThumbWidth
			// 
			this.spnThumbWidth.Location = new System.Drawing.Point(130, 136);
			this.spnThumbWidth.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.spnThumbWidth.Name = "spnThumbWidth";
			this.spnThumbWidth.Size = new System.Drawing.Size(51, 20);
			this.spnThumbWidth.TabIndex = 20;
			this.spnThumbWidth.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(12, 138);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(85, 13);
			this.label6.TabIndex = 19;
			this.label6.Text = "Velikost náhledu";
			// 
			// buCreate
			// 
			this.buCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buCreate.Location = new System.Drawing.Point(155, 167);
			this.buCreate.Name = "buCreate";
			this.buCreate.Size = new System.Drawing.Size(107, 23);
			this.buCreate.TabIndex = 24;
			this.buCreate.Text = "Vytvořit album";
			this.buCreate.UseVisualStyleBackColor = true;
			this.buCreate.Click += new System.EventHandler(this.buCreate_Click);
			// 
			// buCancel
			// 
			this.buCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buCancel.Location = new System.Drawing.Point(268, 167);
			this.buCancel.Name = "buCancel";
			this.buCancel.Size = new System.Drawing.Size(75, 23);
			this.buCancel.TabIndex = 25;
			this.buCancel.Text = "Storno";
			this.buCancel.UseVisualStyleBackColor = true;
			this.buCancel.Click += new System.EventHandler(this.buCancel_Click);
			// 
			// DiCreateGallery
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buCancel;
			this.ClientSize = new System.Drawing.Size(347, 194);
			this.Controls.Add(this.buCancel);
			this.Controls.Add(this.buCreate);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.spnThumbHeight);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.spnThumbWidth);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.spnPhotoHeight);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.spnPhotoWidth);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buTargetDirectory);
			this.Controls.Add(this.tbTargetDirectory);
			this.Controls.Add(this.laTargetDirectory);
			this.Controls.Add(this.buSourceDirectory);
			this.Controls.Add(this.tbSourceDirectory);
			this.Controls.Add(this.laSourceDirectory);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DiCreateGallery";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Vytvořit album";
			((System.ComponentModel.ISupportInitialize)(this.spnPhotoWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spnPhotoHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spnThumbHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spnThumbWidth)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
