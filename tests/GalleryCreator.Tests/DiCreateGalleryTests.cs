/*
 * Drives the gallery dialog without a user. Its private handlers and methods are called through
 * reflection on an instance made with its non-public constructor. The source JPEGs are blank
 * bitmaps with a fixed date, and the photos and thumbnails written to the target folder are
 * checked for their size and for the copied modification date.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Com.Cyvavel.GalleryCreator
{
    public class DiCreateGalleryTests : CurrentFolderTest
    {
        private readonly string source;
        private readonly string target;
        private readonly DateTime photoDate = new DateTime(2020, 5, 5, 10, 0, 0);
        /// <summary>
        /// The second argument lets Activator use the non-public constructor.
        /// </summary>
        private readonly DiCreateGallery dialog = (DiCreateGallery)Activator.CreateInstance(typeof(DiCreateGallery), true);

        public DiCreateGalleryTests()
        {
            source = Path.Combine(folder, "fotky");
            target = Path.Combine(folder, "Galerie");
            Directory.CreateDirectory(source);
            // Controls[] finds the text boxes by name, so they must be direct children of the
            // form.
            dialog.Controls["tbSourceDirectory"].Text = source;
            dialog.Controls["tbTargetDirectory"].Text = target;
        }

        private void MakePhoto(string name, int width, int height)
        {
            string path = Path.Combine(source, name);
            using (Bitmap bitmap = new Bitmap(width, height))
                bitmap.Save(path, ImageFormat.Jpeg);
            File.SetLastWriteTime(path, photoDate);
        }

        private object Invoke(string method, params object[] arguments)
        {
            // Only private instance methods are looked up; a wrong name makes GetMethod return
            // null, and the Invoke call then throws.
            return typeof(DiCreateGallery).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, arguments);
        }

        private void AssertImage(string name, int width, int height)
        {
            string path = Path.Combine(target, name);
            using (Image image = Image.FromFile(path))
                Assert.Equal(new Size(width, height), image.Size);
            // Every output file must carry the source photo's modification time.
            Assert.Equal(photoDate, File.GetLastWriteTime(path));
        }

        [Fact]
        public void CreateMakesResizedPhotosAndThumbnails()
        {
            MakePhoto("img_Velka.jpg", 1000, 500);
            MakePhoto("stredni.jpg", 300, 400);
            MakePhoto("mala.jpg", 60, 90);

            // Calling the Create button handler directly runs the whole creation and sets
            // DialogResult.
            Invoke("buCreate_Click", null, EventArgs.Empty);

            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            // Six files means one photo and one thumbnail per source and nothing else, so no
            // description files are written.
            Assert.Equal(6, Directory.GetFiles(target).Length);
            // img_Velka.jpg keeps one lower-cased img_ prefix; 1000×500 scales by 640/1000 to a
            // 640×320 photo and by 120/1000 to a 120×60 thumbnail.
            AssertImage("img_velka.jpg", 640, 320);
            AssertImage("tn_velka.jpg", 120, 60);
            AssertImage("img_stredni.jpg", 300, 400);
            // 300×400 already fits the photo limit and is kept, while the thumbnail scales by
            // 120/400 to 90×120.
            AssertImage("tn_stredni.jpg", 90, 120);
            AssertImage("img_mala.jpg", 60, 90);
            AssertImage("tn_mala.jpg", 60, 90);
            // A source within both limits is copied byte for byte instead of being encoded again.
            Assert.Equal(File.ReadAllBytes(Path.Combine(source, "mala.jpg")), File.ReadAllBytes(Path.Combine(target, "tn_mala.jpg")));
        }

        [Fact]
        public void CreateResizesGrayscalePhotos()
        {
            // Šedotónový JPEG se načte s indexovanými barvami
            string path = Path.Combine(source, "seda.jpg");
            File.WriteAllBytes(path, Convert.FromBase64String("/9j/4AAQSkZJRgABAQAAAQABAAD/2wBDAP//////////////////////////////////////////////////////////////////////////////////////wAALCACCAIIBAREA/8QAFAABAAAAAAAAAAAAAAAAAAAAAP/EABQQAQAAAAAAAAAAAAAAAAAAAAD/2gAIAQEAAD8AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAP//Z"));
            File.SetLastWriteTime(path, photoDate);
            Directory.CreateDirectory(target);

            // The last argument is passed as null, and the thumbnail must still come out at
            // 120×120.
            Invoke("MakeImagesForAFile", path, "seda.jpg", target, null);
            AssertImage("tn_seda.jpg", 120, 120);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CreateStopsWhenStornoIsPressedOrTheWindowClosed(bool closeWindow)
        {
            MakePhoto("a.jpg", 60, 90);
            MakePhoto("b.jpg", 60, 90);
            Directory.CreateDirectory(target);
            // Storno se stiskne (nebo se okno zavře), až okno průběhu zpracuje své události
            dialog.Show();
            // Show gives the dialog a handle for BeginInvoke. The queued call runs only when
            // messages are pumped, as in the Application.DoEvents of DiProgress.StepIt, and it
            // finds the progress window by its form name.
            dialog.BeginInvoke(new MethodInvoker(() =>
            {
                Form progress = Application.OpenForms["DiProgress"];
                if (closeWindow)
                    progress.Close();
                else
                    ((Button)progress.Controls["buCancel"]).PerformClick();
            }));

            // Cancelling during the run makes CreateAllFiles return false, leave the target folder
            // empty and close the progress window.
            Assert.False((bool)Invoke("CreateAllFiles", source, target));
            Assert.Empty(Directory.GetFiles(target));
            Assert.Null(Application.OpenForms["DiProgress"]);
            dialog.Close();
        }

        [Fact]
        public void CreateWithoutJpgPhotosCreatesNothing()
        {
            File.WriteAllText(Path.Combine(source, "pozn.txt"), "");
            Directory.CreateDirectory(target);

            // A folder without JPEG files also makes CreateAllFiles return false.
            Assert.False((bool)Invoke("CreateAllFiles", source, target));
            Assert.Empty(Directory.GetFiles(target));
        }
    }
}
