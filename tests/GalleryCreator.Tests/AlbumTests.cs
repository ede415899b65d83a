/*
 * Tests Album against a temporary Album folder that holds two img_ photos, their tn_ thumbnails
 * and an unrelated text file. Opening must list the photos and read the INI or XML description
 * files. Saving must write backups and give back every field, and deleting a photo must remove its
 * files. Each test gets a fresh folder from CurrentFolderTest, whose replace.def and user.config
 * control text translation and the preferred format.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Com.Cyvavel.GalleryCreator
{
    public class AlbumTests : CurrentFolderTest
    {
        private readonly string album;

        /// <summary>
        /// The photos are created out of name order, and img_b gets a fixed modification date, so
        /// the tests can check the sorting and the date used for a photo that has no description
        /// section.
        /// </summary>
        public AlbumTests()
        {
            album = Path.Combine(folder, "Album");
            Directory.CreateDirectory(album);
            foreach (string name in new[] { "img_b.jpg", "img_a.jpg", "tn_a.jpg", "tn_b.jpg", "pozn.txt" })
                File.WriteAllText(Path.Combine(album, name), name);
            File.SetLastWriteTime(Path.Combine(album, "img_b.jpg"), new DateTime(2020, 5, 6));
        }

        private void WriteInfo(string fileName, string text)
        {
            // Description files are written in code page 1250, and the Czech strings in the
            // asserts match only if Album reads them back in that encoding.
            File.WriteAllText(Path.Combine(album, fileName), text, Encoding.GetEncoding(1250));
        }

        [Fact]
        public void OpenListsPhotosByFileNameAndReadsIniDescriptions()
        {
            WriteInfo("info.txt", "[head]\r\nname = \"Výlet\"\r\ndate = 14.02.2009\r\ndesc = \"První<br />druhý\"\r\noneDateForAll = 0\r\n"
                + "[img_a]\r\ntitle = \"Žluťoučký kůň\"\r\nname = \"kůň\"\r\ndate = 01.01.2009\r\ndesc = \"\"\r\n");
            WriteInfo("info_en.txt", "[head]\r\nname = \"Trip\"\r\ndesc = \"\"\r\n[img_a]\r\ntitle = \"Horse\"\r\nname = \"horse\"\r\ndesc = \"\"\r\n");

            Album opened = new Album(album);

            // Only img_ files become photos, sorted by name and named without the extension; the
            // tn_ files and pozn.txt are skipped.
            Assert.Equal(new[] { "img_a", "img_b" }, opened.Photos.ConvertAll(p => p.FileName));
            Assert.Equal("Výlet", opened.NameCz);
            Assert.Equal("Trip", opened.NameEn);
            Assert.Equal("14.02.2009", opened.Date);
            // The quotes around the value are dropped, and the <br /> is turned into a line break
            // by replace.def.
            Assert.Equal("První\r\ndruhý", opened.DescriptionCz);
            Assert.Equal("Žluťoučký kůň", opened.Photos[0].TitleCz);
            Assert.Equal("horse", opened.Photos[0].NameEn);
            Assert.Equal("01.01.2009", opened.Photos[0].Date);
            // img_b has no section, so its name falls back to the file name and its date to the
            // file's modification date in short date form.
            Assert.Equal("img_b", opened.Photos[1].NameCz);
            Assert.Equal(new DateTime(2020, 5, 6).ToShortDateString(), opened.Photos[1].Date);
        }

        [Fact]
        public void OpenReadsPreferredFormatFirstAndTheOtherWhenItIsMissing()
        {
            // No description files exist yet, so this first Save uses the default format, which
            // the last assert shows to be INI.
            Album first = new Album(album);
            first.NameCz = "z INI";
            first.Save();

            SetPreferredFileFormat(PreferredFileFormat.XML);
            Album second = new Album(album);
            // XML is preferred but no XML file exists yet, so the INI files written above are read
            // instead.
            Assert.Equal("z INI", second.NameCz);
            second.NameCz = "z XML";
            second.Save();
            Assert.Equal("z XML", new Album(album).NameCz);

            SetPreferredFileFormat(PreferredFileFormat.INI);
            // Saving as XML left the INI files untouched, so preferring INI again gives back the
            // older name.
            Assert.Equal("z INI", new Album(album).NameCz);
        }

        [Fact]
        public void OpenFailsOnMissingFolderAndOnBrokenXml()
        {
            Assert.Throws<ArgumentException>(() => new Album(Path.Combine(folder, "chybi")));
            WriteInfo("info.xml", "<Album><CzechName>Výlet</CzechName></Album>");
            // No INI files exist, so the incomplete XML file is read, and it is also rejected with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new Album(album));
        }

        [Theory]
        [InlineData(PreferredFileFormat.INI, new[] { "~info.txt", "~info_en.txt" })]
        [InlineData(PreferredFileFormat.XML, new[] { "~info.xml" })]
        public void SaveWritesBackupsAndGivesBackTheSameAlbum(PreferredFileFormat format, string[] backups)
        {
            SetPreferredFileFormat(format);
            // This first Save creates the description files, so the second Save has something to
            // back up under the ~ names.
            new Album(album).Save();
            Album saved = new Album(album);
            // The smiley has to survive replace.def translation both when written and when read.
            saved.NameCz = "Výlet na hory ;-)";
            saved.NameEn = "Trip";
            saved.Date = "14.02.2009";
            // JoinDate makes every photo take the album date; the loop below checks this for both
            // photos, although their file dates differ.
            saved.JoinDate = true;
            saved.DescriptionCz = "Řádek\r\nčeský";
            saved.DescriptionEn = "Line\r\nEnglish";
            saved.Photos[0].TitleCz = "Žluťoučký kůň";
            saved.Photos[0].TitleEn = "Horse";
            saved.Photos[1].NameCz = "Úpěl";
            saved.Photos[1].DescriptionEn = "Last\r\nline";
            saved.SavingProgress = new ToolStripProgressBar();
            saved.Save();

            foreach (string backup in backups)
                Assert.True(File.Exists(Path.Combine(album, backup)), backup);
            // Two photos give a maximum of 3, one step per photo plus one more, and the bar is
            // back at 0 after the save.
            Assert.Equal(saved.Photos.Count + 1, saved.SavingProgress.Maximum);
            Assert.Equal(0, saved.SavingProgress.Value);

            Album loaded = new Album(album);
            // Uložené i načtené soubory už nesmí zůstat otevřené
            foreach (string file in Directory.GetFiles(album))
                File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
            Assert.Equal(saved.NameCz, loaded.NameCz);
            Assert.Equal(saved.NameEn, loaded.NameEn);
            Assert.Equal(saved.Date, loaded.Date);
            Assert.True(loaded.JoinDate);
            Assert.Equal(saved.DescriptionCz, loaded.DescriptionCz);
            Assert.Equal(saved.DescriptionEn, loaded.DescriptionEn);
            Assert.Equal(2, loaded.Photos.Count);
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal("14.02.2009", loaded.Photos[i].Date);
                Assert.Equal(saved.Photos[i].TitleCz, loaded.Photos[i].TitleCz);
                Assert.Equal(saved.Photos[i].TitleEn, loaded.Photos[i].TitleEn);
                Assert.Equal(saved.Photos[i].NameCz, loaded.Photos[i].NameCz);
                Assert.Equal(saved.Photos[i].NameEn, loaded.Photos[i].NameEn);
                Assert.Equal(saved.Photos[i].DescriptionEn, loaded.Photos[i].DescriptionEn);
            }
        }

        [Fact]
        public void DeletePhotoRemovesItAndItsFiles()
        {
            Album opened = new Album(album);
            // After sorting, index 0 is img_a, so its photo and its tn_a thumbnail are deleted
            // while img_b's files stay.
            opened.DeletePhoto(0);

            Assert.Equal("img_b", Assert.Single(opened.Photos).FileName);
            Assert.False(File.Exists(Path.Combine(album, "img_a.jpg")));
            Assert.False(File.Exists(Path.Combine(album, "tn_a.jpg")));
            Assert.True(File.Exists(Path.Combine(album, "tn_b.jpg")));
        }
    }
}
