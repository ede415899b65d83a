using System;
using System.IO;
using Xunit;

// Testy mění aktuální adresář, proto neběží souběžně
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Com.Cyvavel.GalleryCreator
{
    /// <summary>
    /// Základ testů: dočasný adresář s replace.def nastavený jako aktuální, kde leží i user.config.
    /// </summary>
    public abstract class CurrentFolderTest : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance per test, so every test gets its own random folder.
        /// </summary>
        protected readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string previous = Environment.CurrentDirectory;

        protected CurrentFolderTest()
        {
            Directory.CreateDirectory(folder);
            // replace.def is loaded by a relative name, so it must sit in the current directory.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "replace.def"), Path.Combine(folder, "replace.def"));
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            // The folder is restored first because Windows will not delete a directory that is
            // current.
            Environment.CurrentDirectory = previous;
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Uloží preferovaný formát popisných souborů do user.config.
        /// </summary>
        protected static void SetPreferredFileFormat(PreferredFileFormat format)
        {
            // user.config lives in the current folder, so the setting applies only to this test.
            UserSettings settings = new UserSettings();
            settings.PreferredFileFormat = format;
            settings.Save();
        }
    }
}
