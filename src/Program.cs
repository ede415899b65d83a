using System;
using System.Windows.Forms;

namespace Com.Cyvavel.GalleryCreator
{
    /// <summary>
    /// Start programu: dialog pro vytvoření alba a uložení jeho popisných souborů.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Hlavní vstupní bod aplikace.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            string folder = DiCreateGallery.Execute();
            if (folder != "")
                // Nové album dostane popisné soubory se seznamem fotek
                new Album(folder).Save();
        }
    }
}
