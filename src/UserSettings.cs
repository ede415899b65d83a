/*
 * Declares the program's user-scoped settings as typed properties over the ApplicationSettingsBase
 * indexer, with XMLSettingsProvider doing the loading and saving. Each property reads and writes
 * the indexer under a key equal to its own name, and the provider stores each value as an XML
 * element of that name. Defaults are given as strings in DefaultSettingValueAttribute and
 * converted to the property type, and they apply until the provider finds a stored value.
 */
using System;
using System.Configuration;

namespace Com.Cyvavel.GalleryCreator
{
    /// <summary>
    /// Application user settings read from/saved to user.config file in application folder.
    /// Use UserSettings.Instance to get all settings.
    /// </summary>
    [SettingsProviderAttribute(typeof(XMLSettingsProvider))]
    class UserSettings : ApplicationSettingsBase
    {
        #region Behavioral settings
        /// <summary>
        /// XMLSettingsProvider checks for UserScopedSettingAttribute before reading or saving a
        /// property; without it the property would keep its default and never be written.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("")]
        public String FileSourceDirectory
        {
            // The indexer key must equal the property name, because the base class looks settings
            // up by that name; renaming only one side breaks the lookup.
            get { return ((String)(this["FileSourceDirectory"])); }
            set { this["FileSourceDirectory"] = value; }
        }

        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("")]
        public String FileTargetDirectory
        {
            get { return ((String)(this["FileTargetDirectory"])); }
            set { this["FileTargetDirectory"] = value; }
        }

        /// <summary>
        /// The default string "640" is converted to Decimal; all image and thumbnail sizes are
        /// Decimal, not int.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("640")]
        public Decimal ImageWidth
        {
            get { return ((Decimal)(this["ImageWidth"])); }
            set { this["ImageWidth"] = value; }
        }

        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("640")]
        public Decimal ImageHeight
        {
            get { return ((Decimal)(this["ImageHeight"])); }
            set { this["ImageHeight"] = value; }
        }

        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("120")]
        public Decimal ThumbnailWidth
        {
            get { return ((Decimal)(this["ThumbnailWidth"])); }
            set { this["ThumbnailWidth"] = value; }
        }

        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("120")]
        public Decimal ThumbnailHeight
        {
            get { return ((Decimal)(this["ThumbnailHeight"])); }
            set { this["ThumbnailHeight"] = value; }
        }

        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("true")]
        public Boolean FilenameToLowerCase
        {
            get { return ((Boolean)(this["FilenameToLowerCase"])); }
            set { this["FilenameToLowerCase"] = value; }
        }

        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("img_")]
        public String ImagePrefix
        {
            get { return ((String)(this["ImagePrefix"])); }
            set { this["ImagePrefix"] = value; }
        }

        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("tn_")]
        public String ThumbnailPrefix
        {
            get { return ((String)(this["ThumbnailPrefix"])); }
            set { this["ThumbnailPrefix"] = value; }
        }
 
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("false")]
        public Boolean EnableEnglish
        {
            get
            {
                return ((Boolean)(this["EnableEnglish"]));
            }
            set
            {
                this["EnableEnglish"] = value;
            }
        }

        /// <summary>
        /// The default "INI" is converted to the enum by member name.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("INI")]
        public PreferredFileFormat PreferredFileFormat
        {
            get { return ((PreferredFileFormat)(this["PreferredFileFormat"])); }
            set { this["PreferredFileFormat"] = value; }
        }

        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("true")]
        public Boolean CreateBackupFiles
        {
            get { return ((Boolean)(this["CreateBackupFiles"])); }
            set { this["CreateBackupFiles"] = value; }
        }

        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("true")]
        public Boolean AutoSaveEnabled
        {
            get { return ((Boolean)(this["AutoSaveEnabled"])); }
            set { this["AutoSaveEnabled"] = value; }
        }

        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("1")]
        public Decimal AutoSaveInterval
        {
            get { return ((Decimal)(this["AutoSaveInterval"])); }
            set { this["AutoSaveInterval"] = value; }
        }
        #endregion
    }

    /// <summary>
    /// Members are saved and read back by name, so renaming one breaks values already in
    /// user.config and the INI default above.
    /// </summary>
    public enum PreferredFileFormat
    {
        INI,
        XML
    }
}
