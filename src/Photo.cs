using System;
using System.IO;

namespace Com.Cyvavel.GalleryCreator
{
    /// <summary>
    /// Wraps an individual photo.
    /// </summary>
    class Photo
    {
        /// <summary>
        /// The full path keeps the extension. FileName, taken from it, does not.
        /// </summary>
        private string filePath;            // Path to the photo
        private string fileName;            // File name without extension
        private string titleCz;		        // Czech Photo title
        private string titleEn;		        // English Photo title
        private string nameCz;		        // Czech Photo name
        private string nameEn;		        // English Photo name
        private string date;                // Photo date
        private string descriptionCz;       // Czech Photo descripton
        private string descriptionEn;       // English Photo descripton

        /// <summary>
        /// Gets or sets a path to the photo.
        /// </summary>
        public string FilePath
        {
            // Like every text property here, the getter returns empty instead of null, so callers
            // and writers never get null.
            get { if (string.IsNullOrEmpty(filePath)) return string.Empty; else return filePath; }
            set { filePath = value; }
        }

        /// <summary>
        /// Gets or sets a file name without extension.
        /// </summary>
        public string FileName
        {
            get { if (string.IsNullOrEmpty(fileName)) return string.Empty; else return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// Czech Photo title. E.g.: "A pic worth anything".
        /// </summary>
        public string TitleCz
        {
            get { if (string.IsNullOrEmpty(titleCz)) return string.Empty; else return titleCz; }
            set { titleCz = value; }
        }

        /// <summary>
        /// English Photo title. E.g.: "A pic worth anything".
        /// </summary>
        public string TitleEn
        {
            get { if (string.IsNullOrEmpty(titleEn)) return string.Empty; else return titleEn; }
            set { titleEn = value; }
        }

        /// <summary>
        /// Czech Photo name. E.g.: "Yearning for life" High shipments", 30.04.2006".
        /// </summary>
        public string NameCz
        {
            get { if (string.IsNullOrEmpty(nameCz)) return string.Empty; else return nameCz; }
            set { nameCz = value; }
        }

        /// <summary>
        /// English Photo name. E.g.: "Yearning for life," High shipments", 30.04.2006".
        /// </summary>
        public string NameEn
        {
            get { if (string.IsNullOrEmpty(nameEn)) return string.Empty; else return nameEn; }
            set { nameEn = value; }
        }

        /// <summary>
        /// Madified date of the photo. E.g.: "30.04.2006".
        /// </summary>
        public string Date
        {
            get { if (string.IsNullOrEmpty(date)) return string.Empty; else return date; }
            set { date = value; }
        }

        /// <summary>
        /// Czech Photo description. E.g.: Czech description for a photo.
        /// </summary>
        public string DescriptionCz
        {
            get { if (string.IsNullOrEmpty(descriptionCz)) return string.Empty; else return descriptionCz; }
            set { descriptionCz = value; }
        }

        /// <summary>
        /// English Photo description. E.g.: English description for a photo.
        /// </summary>
        public string DescriptionEn
        {
            get { if (string.IsNullOrEmpty(descriptionEn)) return string.Empty; else return descriptionEn; }
            set { descriptionEn = value; }
        }

        /// <summary>
        /// Constructor taking a path to the photo.
        /// </summary>
        /// <param name="filePath">Path to the photo.</param>
        public Photo(string filePath)
        {
            this.filePath = filePath;
            // For example, "X:\album\img01.jpg" gives the file name "img01". That file name is the
            // key used in data files and for sorting.
            this.fileName = Path.GetFileNameWithoutExtension(filePath);
        }

        /// <summary>
        /// Deletes files for this photo, including thumbnail.
        /// </summary>
        public void DeleteFiles()
        {
            UserSettings userSettings = new UserSettings();
            string photoFileName = filePath;
            // The thumbnail sits in the same directory with the same extension, and every
            // occurrence of the image prefix in the name is replaced. With prefixes "img" and
            // "th", "img01.jpg" becomes "th01.jpg". Replace is case-sensitive.
            string thumbFileName = Path.GetDirectoryName(filePath) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(filePath).Replace(userSettings.ImagePrefix, userSettings.ThumbnailPrefix) + Path.GetExtension(filePath);

            // File.Delete does not throw when the file is already gone. It throws when the
            // directory is missing.
            File.Delete(photoFileName);
            File.Delete(thumbFileName);
        }
    }
}
