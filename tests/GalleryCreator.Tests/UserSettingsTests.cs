/*
 * Checks that UserSettings values survive a save to user.config in the test folder, including a
 * later save of an instance whose values were never read.
 */
using Xunit;

namespace Com.Cyvavel.GalleryCreator
{
    public class UserSettingsTests : CurrentFolderTest
    {
        [Fact]
        public void SavedSettingsComeBackFromUserConfig()
        {
            UserSettings settings = new UserSettings();
            settings.PreferredFileFormat = PreferredFileFormat.XML;
            settings.FileSourceDirectory = "/fotky/zdroj";
            settings.ImageWidth = 800;
            settings.Save();
            // Uložení bez čtení hodnot je nesmí smazat
            new UserSettings().Save();

            UserSettings loaded = new UserSettings();
            Assert.Equal(PreferredFileFormat.XML, loaded.PreferredFileFormat);
            Assert.Equal("/fotky/zdroj", loaded.FileSourceDirectory);
            // ImageWidth is a decimal, hence 800m; ImagePrefix was never set and keeps its default
            // img_.
            Assert.Equal(800m, loaded.ImageWidth);
            Assert.Equal("img_", loaded.ImagePrefix);
        }
    }
}
