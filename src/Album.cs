using System;
using Nini.Config;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Configuration;
using System.Windows.Forms;
using System.Xml;

namespace Com.Cyvavel.GalleryCreator
{
    /// <summary>
    /// Holds one album directory: its photos and the Czech and English texts read from and saved to
    /// the album data files. Photos found on disk are merged with the entries from the data file.
    /// </summary>
    class Album
    {
        private string directory;
        private string albumName;
        private string nameCz;
        private string nameEn;
        private string date;
        private bool joinDate;
        private string descriptionCz;
        private string descriptionEn;
        /// <summary>
        /// Kept sorted by file name through AddPhoto. Saved files list photos in this order.
        /// </summary>
        private List<Photo> photos;
        private StringTranslator translator;
        private bool changed;
        private ToolStripProgressBar savingProgress;

        /// <summary>
        /// Directory where album resides.
        /// </summary>
        public string Directory { get { if (String.IsNullOrEmpty(directory)) return string.Empty; else return directory; } }
        /// <summary>
        /// Name of the album for internal purposes, as its directory name. E.g.: "album"
        /// </summary>
        public string AlbumName { get { if (!String.IsNullOrEmpty(nameCz)) return nameCz; if (!String.IsNullOrEmpty(nameEn)) return nameEn; if (String.IsNullOrEmpty(albumName)) return string.Empty; else return albumName; } }
        /// <summary>
        /// Album name in Czech.
        /// </summary>
        public string NameCz { get { if (String.IsNullOrEmpty(nameCz)) return string.Empty; else return nameCz; } set { nameCz = value; } }
        /// <summary>
        /// Album name in English.
        /// </summary>
        public string NameEn { get { if (String.IsNullOrEmpty(nameEn)) return string.Empty; else return nameEn; } set { nameEn = value; } }
        /// <summary>
        /// Date album was added to gallery. E.g.: "14.02.2009"
        /// </summary>
        public string Date { get { if (String.IsNullOrEmpty(date)) return string.Empty; else return date; } set { date = value; } }
        /// <summary>
        /// Specifies whether to save <c>Date</c> for all photos instead of modification date of each.
        /// </summary>
        public bool JoinDate { get { return joinDate; } set { joinDate = value; } }
        /// <summary>
        /// Album description in Czech.
        /// </summary>
        public string DescriptionCz { get { if (String.IsNullOrEmpty(descriptionCz)) return string.Empty; else return descriptionCz; } set { descriptionCz = value; } }
        /// <summary>
        /// Album description in English.
        /// </summary>
        public string DescriptionEn { get { if (String.IsNullOrEmpty(descriptionEn)) return string.Empty; else return descriptionEn; } set { descriptionEn = value; } }
        /// <summary>
        /// Album photos.
        /// </summary>
        internal List<Photo> Photos { get { return photos; } set { photos = value; } }
        /// <summary>
        /// Specifies whether album is changed.
        /// </summary>
        public bool Changed { get { return changed; } set { changed = value; } }
        /// <summary>
        /// A progress bar to show the current state of saving. Only one instance can be used and must be assigned before Save() is called.
        /// </summary>
        public ToolStripProgressBar SavingProgress { get { return savingProgress; } set { savingProgress = value; } }
        /// <summary>
        /// A field initializer runs before the constructor body, so the settings are already there
        /// when the constructor reads the directory.
        /// </summary>
        private UserSettings userSettings = new UserSettings();

        /// <summary>
        /// Constructor loads all data of an album from its file.
        /// </summary>
        /// <param name="directory">Album directory.</param>
        public Album(string directory)
        {            
            // Korekce zadaného adresáře
            directory = directory.TrimEnd(System.IO.Path.DirectorySeparatorChar);
            // Uložení cesty k albu
            this.directory = directory;
            // Uložení jména albumu
            albumName = directory.Substring(directory.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
            // Inicializace kolekce fotografií
            photos = new List<Photo>();
            // Inicializace objektu na překlady
            translator = new StringTranslator(ConfigurationManager.AppSettings["TranslatorFile"]);
            // Načtení seznamu fotografií
            ReadPhotosFromDirectory();
            // Načtení dat alba
            ReadAlbumData();
        }

        /// <summary>
        /// Reads data from album file.
        /// Both INI and XML formats supported.
        /// </summary>
        protected void ReadAlbumData()
        {
            // Both formats share this base name. The INI pair adds ".txt" and "_en.txt", and XML
            // adds ".xml".
            string InfoFileNameWithoutExtension = ConfigurationManager.AppSettings["InfoFileNameWithoutExtension"];

            // Pokud je cesta k albu platná
            if (System.IO.Directory.Exists(directory))
            {
                string czechFileName;
                string englishFileName;
                string xmlFileName;
                bool czechFileExists;
                bool englishFileExists;
                bool xmlFileExists;

                // Sestavení jména souboru s daty českého popisku
                czechFileName = directory + System.IO.Path.DirectorySeparatorChar + InfoFileNameWithoutExtension + ".txt";
                // Sestavení jména souboru s daty anglického popisku
                englishFileName = directory + System.IO.Path.DirectorySeparatorChar + InfoFileNameWithoutExtension + "_en.txt";
                // Sestavení jména souboru s daty v XML
                xmlFileName = directory + System.IO.Path.DirectorySeparatorChar + InfoFileNameWithoutExtension + ".xml";

                czechFileExists = File.Exists(czechFileName);
                englishFileExists = File.Exists(englishFileName);
                xmlFileExists = File.Exists(xmlFileName);

                // Rozhodnutí, ze kterého formátu se má načítat; není-li preferovaný k dispozici, použije se druhý
                switch (userSettings.PreferredFileFormat)
                {
                    case PreferredFileFormat.INI:
                    {
                        if (czechFileExists || englishFileExists)
                            LoadFromIni(czechFileName, englishFileName);
                        else if (xmlFileExists)
                            LoadFromXML(xmlFileName);
                        break;
                    }
                    case PreferredFileFormat.XML:
                    {
                        if (xmlFileExists)
                            LoadFromXML(xmlFileName);
                        else if (czechFileExists || englishFileExists)
                            LoadFromIni(czechFileName, englishFileName);
                        break;
                    }
                }
            }
            else throw new ArgumentException("Adresář " + directory + " neexistuje.");
        }

        /// <summary>
        /// Reads list of photos within the directory.
        /// </summary>
        protected void ReadPhotosFromDirectory()
        {
            // Pokud je cesta k albu platná
            if (System.IO.Directory.Exists(directory))
            {
                // Načtení jmen souborů v albu
                string[] files = System.IO.Directory.GetFiles(directory);

                // The album name falls back to the directory name. It stays that way unless a data
                // file supplies names.
                nameCz = albumName;
                nameEn = albumName;
                // Pro každý soubor
                foreach (string file in files)
                {
                    // Získání jména souboru
                    string photoName = System.IO.Path.GetFileName(file);

                    if (date != "")
                        // Nastav ho na datum poslední změny
                        date = System.IO.File.GetLastWriteTime(file).ToShortDateString();

                    // Pokud je to fotka v albu
                    if (photoName.StartsWith(userSettings.ImagePrefix, StringComparison.OrdinalIgnoreCase))
                    {
                        // Vytvoříme objekt fotky
                        Photo photo = new Photo(file);
                        // Nastavuji název na jméno souboru
                        photo.NameCz = photo.FileName;
                        // Photo names default to the file name without extension.
                        photo.NameEn = photo.FileName;
                        // Nastavuji datum na datum poslední změny
                        photo.Date = System.IO.File.GetLastWriteTime(file).ToShortDateString();
                        // Přidáme na seznam fotek alba v tomto pořadí
                        AddPhoto(photo);
                    }
                }
            }
            else throw new ArgumentException("Adresář " + directory + " neexistuje.");
        }

        /// <summary>
        /// Loads data for album from INI format files. When file does not exist, it is skiped.
        /// Either one file must exist.
        /// </summary>
        /// <param name="czechFileName">File name of a Czech album description file.</param>
        /// <param name="englishFileName">File name of an English album description file.</param>
        protected void LoadFromIni(string czechFileName, string englishFileName)
        {
            // Zdroje konfigurace pro oba jazyky
            IniConfigSource sourceCz = null;
            IniConfigSource sourceEn = null;

            if (System.IO.File.Exists(czechFileName))
                // Pokud soubor s daty existuje, načteme z něj konfiguraci
                sourceCz = new IniConfigSource(new StreamReader(czechFileName, Encoding.GetEncoding(1250)));

            if (System.IO.File.Exists(englishFileName))
                // Pokud soubor s daty existuje, načteme z něj konfiguraci
                sourceEn = new IniConfigSource(new StreamReader(englishFileName, Encoding.GetEncoding(1250)));

            // Nothing is loaded and the changed flag is left alone when neither file exists.
            if (sourceCz == null && sourceEn == null)
                return;

            // INI values are translated with Quotation on. It is switched off again after reading.
            translator.Quotation = true;
            if (sourceCz != null)
            {
                // načtení informací o albu (sekce head)
                IConfig cfgHead = sourceCz.Configs["head"];
                if (cfgHead != null)
                {
                    NameCz = translator.TranslateReading(cfgHead.GetString("name"));
                    Date = cfgHead.GetString("date");
                    // Only the exact string "1" enables one date for all photos.
                    JoinDate = (cfgHead.GetString("oneDateForAll") == "1");
                    DescriptionCz = translator.TranslateReading(cfgHead.GetString("desc"));
                }
            }
            if (sourceEn != null)
            {
                // načtení informací o albu (sekce head)
                IConfig cfgHead = sourceEn.Configs["head"];
                if (cfgHead != null)
                {
                    NameEn = translator.TranslateReading(cfgHead.GetString("name"));
                    DescriptionEn = translator.TranslateReading(cfgHead.GetString("desc"));
                    // Date and the one-date flag come from the Czech file. The English file
                    // supplies them only when no Czech file exists.
                    if (sourceCz == null)
                    {
                        Date = cfgHead.GetString("date");
                        JoinDate = (cfgHead.GetString("oneDateForAll") == "1");
                    }
                }
            }
            if (sourceCz != null || sourceEn != null)
            {
                // načtení sekcí s fotografiemi
                IConfigSource source = (sourceCz != null ? sourceCz : sourceEn);
                // Photo sections come from the Czech file when present. The English file is read
                // by the same index i, so both files must hold the same sections in the same
                // order. SaveToIni writes them that way.
                for (int i = 0; i < source.Configs.Count; i++)
                {
                    if (source.Configs[i].Name.StartsWith(userSettings.ImagePrefix, StringComparison.OrdinalIgnoreCase))
                    {
                        // Hledání fotografie v seznamu fotek alba
                        Photo photo = GetPhotoByFileName(source.Configs[i].Name);
                        bool photoInitialized = false;

                        // Pokud nebyla nalezena, vytvoř novou fotku
                        if (photo == null)
                        {
                            // A photo listed in the file but not found by the directory scan is
                            // assumed to be a ".jpg" in the album directory.
                            photo = new Photo(directory + Path.DirectorySeparatorChar + source.Configs[i].Name + ".jpg");
                            photoInitialized = true;
                        }

                        // načtení dat fotografie
                        if (sourceCz != null)
                        {
                            photo.TitleCz = translator.TranslateReading(sourceCz.Configs[i].GetString("title"));
                            photo.NameCz = translator.TranslateReading(sourceCz.Configs[i].GetString("name"));
                            photo.Date = sourceCz.Configs[i].GetString("date");
                            photo.DescriptionCz = translator.TranslateReading(sourceCz.Configs[i].GetString("desc"));
                        }
                        if (sourceEn != null)
                        {
                            photo.TitleEn = translator.TranslateReading(sourceEn.Configs[i].GetString("title"));
                            photo.NameEn = translator.TranslateReading(sourceEn.Configs[i].GetString("name"));
                            if (sourceCz == null)
                                photo.Date = sourceEn.Configs[i].GetString("date");
                            photo.DescriptionEn = translator.TranslateReading(sourceEn.Configs[i].GetString("desc"));
                        }

                        // Pokud byla nalezena a inicializována, přidej ji
                        if (photoInitialized)
                            AddPhoto(photo);
                    }
                }
            }
            translator.Quotation = false;

            // Freshly loaded data counts as unchanged.
            changed = false;
        }

        /// <summary>
        /// Loads data for album from XML file.
        /// </summary>
        /// <param name="xmlFileName">XML file name.</param>
        protected void LoadFromXML(string xmlFileName)
        {
            if (!System.IO.File.Exists(xmlFileName))
                return;

            // The reader is disposed by the using block below once the document is loaded.
            StreamReader xmlSource = new StreamReader(xmlFileName, Encoding.GetEncoding(1250));
            translator.Quotation = false;

            // Načtení souboru s daty alba jako XML dokumentu
            XmlDocument xmlDoc = new XmlDocument();
            using (xmlSource)
                xmlDoc.Load(xmlSource);

            // Načtení hlavní sekce
            try
            {
                // Every element read here is required. A missing one makes SelectSingleNode return
                // null, and the resulting exception becomes the ArgumentException below.
                XmlNode mainNode = xmlDoc.SelectSingleNode("Album");
                NameCz = translator.TranslateReading(mainNode.SelectSingleNode("CzechName").InnerText);
                NameEn = translator.TranslateReading(mainNode.SelectSingleNode("EnglishName").InnerText);
                Date = mainNode.SelectSingleNode("Date").InnerText;
                DescriptionCz = translator.TranslateReading(mainNode.SelectSingleNode("CzechDescription").InnerText);
                DescriptionEn = translator.TranslateReading(mainNode.SelectSingleNode("EnglishDescription").InnerText);
                JoinDate = (mainNode.SelectSingleNode("OneDateForAll").InnerText == "1");

                // Načtení fotografií
                XmlNodeList photos = mainNode.SelectSingleNode("Photos").ChildNodes;
                // Every child of Photos is taken as a photo. The Count attribute written by
                // SaveToXML is not read.
                for (int i = 0; i < photos.Count; i++)
                {
                    // Získání jména souboru fotografie
                    string photoFileName = photos[i].SelectSingleNode("FileName").InnerText;

                    // Hledání fotografie v seznamu fotek alba
                    Photo photo = GetPhotoByFileName(photoFileName);
                    bool photoInitialized = false;

                    // Pokud nebyla nalezena, vytvoř novou fotku
                    if (photo == null)
                    {
                        // As with INI, a photo not on disk is assumed to be a ".jpg" named by
                        // FileName.
                        photo = new Photo(directory + Path.DirectorySeparatorChar + photoFileName + ".jpg");
                        photoInitialized = true;
                    }

                    // Inicializace atributů fotky podle XML
                    photo.TitleCz = translator.TranslateReading(photos[i].SelectSingleNode("CzechTitle").InnerText);
                    photo.TitleEn = translator.TranslateReading(photos[i].SelectSingleNode("EnglishTitle").InnerText);
                    photo.NameCz = translator.TranslateReading(photos[i].SelectSingleNode("CzechName").InnerText);
                    photo.NameEn = translator.TranslateReading(photos[i].SelectSingleNode("EnglishName").InnerText);
                    photo.Date  = photos[i].SelectSingleNode("Date").InnerText;
                    photo.DescriptionCz = translator.TranslateReading(photos[i].SelectSingleNode("CzechDescription").InnerText);
                    photo.DescriptionEn = translator.TranslateReading(photos[i].SelectSingleNode("EnglishDescription").InnerText);

                    // Pokud fotka neexistuje v seznamu (je nová), přidej ji tam
                    if (photoInitialized)
                        AddPhoto(photo);
                }
            }
            catch
            {
                // Any failure while reading the elements surfaces as this single message. The
                // original exception is not kept.
                throw new ArgumentException("Zdrojový soubor je poškozen a nemohl být načten.");
            }
            changed = false;
        }

        /// <summary>
        /// Saves all album data into album files.
        /// </summary>
        public void Save()
        {
            // With one date for all, the album date overwrites each photo's own date in memory
            // before writing. The earlier per-photo dates are lost even if JoinDate is later
            // turned off.
            if (joinDate)
                // Pokud je nastaveno datum album za jedno
                for (int I = 0; I < photos.Count; I++)
                    photos[I].Date = date;

            // Nastavení zkráceného názvu souboru s daty fotografií
            string fileName = ConfigurationManager.AppSettings["InfoFileNameWithoutExtension"];

            // Pokud je cesta k albu platná
            if (System.IO.Directory.Exists(directory))
            {
                // Sestavení jména souboru s daty českého popisku
                string czechFileName = directory + System.IO.Path.DirectorySeparatorChar + fileName + ".txt";
                // Sestavení jména souboru starých dat
                string czechBackupFileName = directory + System.IO.Path.DirectorySeparatorChar + @"~" + fileName + ".txt";

                // Sestavení jména souboru s daty anglického popisku
                string englishFileName = directory + System.IO.Path.DirectorySeparatorChar + fileName + "_en.txt";
                // Sestavení jména souboru starých dat
                string englishBackupFileName = directory + System.IO.Path.DirectorySeparatorChar + @"~" + fileName + "_en.txt";

                string xmlFileName = directory + System.IO.Path.DirectorySeparatorChar + fileName + ".xml";
                string xmlBackupFileName = directory + System.IO.Path.DirectorySeparatorChar + @"~" + fileName + ".xml";

                // The existence checks are taken before any file is moved to its backup name.
                bool czechFileExists = File.Exists(czechFileName);
                bool englishFileExists = File.Exists(englishFileName);
                bool xmlFileExists = File.Exists(xmlFileName);

                // Rozhodnutí o tom, do kterého formátu se má ukládat
                switch (userSettings.PreferredFileFormat)
                {
                    // Only the files of the preferred format are backed up and rewritten. Files of
                    // the other format are left as they were.
                    case PreferredFileFormat.INI:
                        if (userSettings.CreateBackupFiles)
                        {
                            // Pokud existuje starý soubor s daty českého popisu
                            if (czechFileExists)
                            {
                                // File.Move throws when the target exists, so the previous "~"
                                // backup is deleted first. Only one generation of backup is kept.
                                if (File.Exists(czechBackupFileName))
                                    // Smaž starý pomocný soubor, pokud existuje
                                    File.Delete(czechBackupFileName);
                                // Označ soubor s daty k záloze
                                File.Move(czechFileName, czechBackupFileName);
                            }
                        }
                        if (userSettings.CreateBackupFiles)
                        {
                            // Pokud existuje starý soubor s daty anglického popisu
                            if (englishFileExists)
                            {
                                if (File.Exists(englishBackupFileName))
                                    // Smaž starý pomocný soubor, pokud existuje
                                    File.Delete(englishBackupFileName);
                                // Označ soubor s daty k záloze
                                File.Move(englishFileName, englishBackupFileName);
                            }
                        }
                        // Without backups, the writers below truncate the existing files.
                        SaveToIni(czechFileName, englishFileName);
                        break;
                    case PreferredFileFormat.XML:
                        if (userSettings.CreateBackupFiles)
                        {
                            // Pokud existuje starý soubor s daty
                            if (xmlFileExists)
                            {
                                if (File.Exists(xmlBackupFileName))
                                    // Smaž starý pomocný soubor, pokud existuje
                                    File.Delete(xmlBackupFileName);
                                // Označ soubor s daty k záloze
                                File.Move(xmlFileName, xmlBackupFileName);
                            }
                        }
                        // The XML file is truncated and rewritten in the same way.
                        SaveToXML(xmlFileName);
                        break;
                }
            }
            else
                throw new ArgumentException("Adresář " + directory + " neexistuje.");
        }

        public void SaveToIni(string czechFileName, string englishFileName)
        {
            // Both files are always opened, truncated and written, in Windows-1250.
            System.IO.StreamWriter czechFile = new StreamWriter(czechFileName, false, Encoding.GetEncoding(1250));
            System.IO.StreamWriter englishFile = new StreamWriter(englishFileName, false, Encoding.GetEncoding(1250));

            if (czechFile == null && englishFile == null)
                throw new ArgumentNullException("Metoda SaveToIni musí mít specifikovaný alespoň jeden parameter.");

            // INI values are translated with Quotation on, the same as when they are read back.
            translator.Quotation = true;

            IniConfigSource sourceCz = null;
            IniConfigSource sourceEn = null;

            if (czechFile != null)
                sourceCz = new IniConfigSource();
            if (englishFile != null)
                sourceEn = new IniConfigSource();

            if (savingProgress != null)
            {
                // One step for the head section plus one per photo. With 10 photos, Maximum is 11,
                // Value is 1 after the head and 11 after the last photo.
                savingProgress.Maximum = photos.Count + 1;
                savingProgress.Value = 0;
            }
            
            if (sourceCz != null)
            {
                // Zápis hlavní sekce head
                IConfig cfgHead = sourceCz.AddConfig("head");
                cfgHead.Set("name", translator.TranslateWriting(NameCz));   // Název alba
                // Both files carry the same date and one-date flag. LoadFromIni takes them from
                // the Czech file when it exists.
                cfgHead.Set("date", Date);                                  // Kdy bylo přidáno
                cfgHead.Set("desc", translator.TranslateWriting(DescriptionCz));// Popis
                // The rights key is always written as "0".
                cfgHead.Set("rights", "0");
                cfgHead.Set("oneDateForAll", (JoinDate ? "1" : "0"));    // Jedno datum pro všechny fotografie v albu
            }

            if (sourceEn != null)
            {
                // Zápis hlavní sekce head
                IConfig cfgHead = sourceEn.AddConfig("head");
                cfgHead.Set("name", translator.TranslateWriting(NameEn));   // Název alba
                cfgHead.Set("date", Date);                                  // Kdy bylo přidáno
                cfgHead.Set("desc", translator.TranslateWriting(DescriptionEn));// Popis
                cfgHead.Set("rights", "0");
                cfgHead.Set("oneDateForAll", (JoinDate ? "1" : "0"));    // Jedno datum pro všechny fotografie v albu
            }
                
            if (savingProgress != null)
                savingProgress.Value = 1;

            // Sections are written in list order, which is sorted by file name. Both files get the
            // same order, which keeps the index pairing LoadFromIni relies on.
            for (int I = 0; I < photos.Count; I++)
            {
                if (sourceCz != null)
                {
                    // Tvorba sekce s daty pro každou fotografii
                    IConfig cfgPhoto = sourceCz.AddConfig(photos[I].FileName);
                    cfgPhoto.Set("title", translator.TranslateWriting(photos[I].TitleCz));       // Titulek fotografie
                    cfgPhoto.Set("name", translator.TranslateWriting(photos[I].NameCz));         // Jméno fotografie
                    cfgPhoto.Set("date", photos[I].Date);          // Datum
                    cfgPhoto.Set("desc", translator.TranslateWriting(photos[I].DescriptionCz));  // Popis k fotografii
                    cfgPhoto.Set("rights", "0");
                }

                if (sourceEn != null)
                {
                    // Tvorba sekce s daty pro každou fotografii
                    IConfig cfgPhoto = sourceEn.AddConfig(photos[I].FileName);
                    cfgPhoto.Set("title", translator.TranslateWriting(photos[I].TitleEn));       // Titulek fotografie
                    cfgPhoto.Set("name", translator.TranslateWriting(photos[I].NameEn));         // Jméno fotografie
                    cfgPhoto.Set("date", photos[I].Date);          // Datum
                    cfgPhoto.Set("desc", translator.TranslateWriting(photos[I].DescriptionEn));  // Popis k fotografii
                    cfgPhoto.Set("rights", "0");
                }
                if (savingProgress != null)
                    savingProgress.Value++;
            }
            if (sourceCz != null)
                // Uložení dat do fyzického *.ini souboru
                sourceCz.Save(czechFile);
            if (sourceEn != null)
                // Uložení dat do fyzického *.ini souboru
                sourceEn.Save(englishFile);

            translator.Quotation = false;
            changed = false;

            // The bar returns to zero once saving ends.
            if (savingProgress != null)
                savingProgress.Value = 0;
        }

        public void SaveToXML(string xmlFileName)
        {
            System.IO.StreamWriter xmlFile = new StreamWriter(xmlFileName, false, Encoding.GetEncoding(1250));
            if (xmlFile == null)
                throw new ArgumentNullException("Metoda SaveToXML musí mít specifikovaný parameter.");

            // XML text is translated with Quotation off, matching LoadFromXML.
            translator.Quotation = false;

            XmlDocument xmlDoc = new XmlDocument();
		    XmlDeclaration xmldecl;
		    xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
			
            if (savingProgress != null)
            {
                // Same progress scheme as SaveToIni: one step for the album head, then one per
                // photo.
                savingProgress.Maximum = photos.Count + 1;
                savingProgress.Value = 0;
            }

            XmlElement mainNode = xmlDoc.CreateElement("Album");
            // DocumentElement is still null here, so the declaration becomes the first child and
            // the Album root follows it.
            xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);
            xmlDoc.AppendChild(mainNode);

			// Zápis hlavní sekce
			CreateXmlElement(xmlDoc, mainNode, "CzechName", translator.TranslateWriting(NameCz));       // Název alba
			// Element names must match those LoadFromXML requires. It treats every one of them as
			// mandatory.
			CreateXmlElement(xmlDoc, mainNode, "EnglishName", translator.TranslateWriting(NameEn));       // Název alba
			CreateXmlElement(xmlDoc, mainNode, "Date", Date);                                 // Datum
			CreateXmlElement(xmlDoc, mainNode, "CzechDescription", translator.TranslateWriting(DescriptionCz));// Popis
			CreateXmlElement(xmlDoc, mainNode, "EnglishDescription", translator.TranslateWriting(DescriptionEn));// Popis
			CreateXmlElement(xmlDoc, mainNode, "OneDateForAll", (JoinDate ? "1" : "0"));                     // Jedno datum pro všechny fotografie v albu

            if (savingProgress != null)
                savingProgress.Value = 1;

            // Vytvoření celkového seznamu fotografií a zápis počtu záznamů
            XmlElement photosNode = xmlDoc.CreateElement("Photos");
            // Informational only. Loading counts the child nodes instead.
            photosNode.SetAttribute("Count", photos.Count.ToString());
            mainNode.AppendChild(photosNode);

            for (int I = 0; I < photos.Count; I++)
            {
                // Vytvoření odkazu na další fotku v seznamu
                XmlElement photoNode = xmlDoc.CreateElement("Photo");
                photosNode.AppendChild(photoNode);

                // Tvorba sekce s daty pro každou fotografii
                CreateXmlElement(xmlDoc, photoNode, "FileName", photos[I].FileName);   // Jméno souboru fotografie
                CreateXmlElement(xmlDoc, photoNode, "CzechTitle", translator.TranslateWriting(photos[I].TitleCz));  // Titulek fotografie
                CreateXmlElement(xmlDoc, photoNode, "EnglishTitle", translator.TranslateWriting(photos[I].TitleEn));  // Titulek fotografie
                CreateXmlElement(xmlDoc, photoNode, "CzechName", translator.TranslateWriting(photos[I].NameCz));    // Jméno fotografie
                CreateXmlElement(xmlDoc, photoNode, "EnglishName", translator.TranslateWriting(photos[I].NameEn));    // Jméno fotografie
                CreateXmlElement(xmlDoc, photoNode, "Date", photos[I].Date);     // Datum
                CreateXmlElement(xmlDoc, photoNode, "CzechDescription", translator.TranslateWriting(photos[I].DescriptionCz));    // Popis k fotografii
                CreateXmlElement(xmlDoc, photoNode, "EnglishDescription", translator.TranslateWriting(photos[I].DescriptionEn));    // Popis k fotografii

                if (savingProgress != null)
                    savingProgress.Value++;
            }
            // Disposing the writer flushes the document and closes the file.
            using (xmlFile)
                xmlDoc.Save(xmlFile);
            changed = false;

            if (savingProgress != null)
                savingProgress.Value = 0;
            
        }

        /// <summary>
        /// Appends a child element holding value as a text node. The text is escaped when the
        /// document is saved.
        /// </summary>
        protected void CreateXmlElement(XmlDocument xmlDoc, XmlElement parentNode, string name, string value)
        {
            XmlElement newElem = xmlDoc.CreateElement(name);
            XmlText newText = xmlDoc.CreateTextNode(value);
            parentNode.AppendChild(newElem);
            newElem.AppendChild(newText);
        }

        /// <summary>
        /// Adds a photo to the album in proper order.
        /// </summary>
        /// <param name="photo">Photo to be added.</param>
        protected void AddPhoto(Photo photo)
        {
            // Sorting after every add keeps the list ordered by file name, so saved files and
            // indexes stay in that order.
            photos.Add(photo);
            photos.Sort(new PhotoComparer());
        }

        /// <summary>
        /// Gets a photo of the album based on file name.
        /// </summary>
        /// <param name="fileName">File name of a photo to get.</param>
        /// <returns>Photo found, or null if not found.</returns>
        protected Photo GetPhotoByFileName(string fileName)
        {
            // The match is exact and case-sensitive. The first photo with that name is returned.
            foreach (Photo photo in photos)
                if (photo.FileName == fileName)
                    return photo;
            return null;
        }

        /// <summary>
        /// Removes a given photo from the album, including file.
        /// </summary>
        /// <param name="photoIndex">Index of photo to remove.</param>
        public void DeletePhoto(int photoIndex)
        {
            // Files are deleted before the list entry is removed. If deletion throws, the photo
            // stays in the album. An index outside the list throws.
            photos[photoIndex].DeleteFiles();
            photos.RemoveAt(photoIndex);
        }

        /// <summary>
        /// The main entry point for the application, used for debugging album behavior.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // The constructor throws ArgumentException if this directory does not exist.
            new Album(@"X:\temp");
        }
    }
}
