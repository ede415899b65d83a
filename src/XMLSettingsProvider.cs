/*
 * Stores the user-scoped settings as a flat XML file named user.config in the current working
 * directory, with a GalleryCreator root and one element per setting. GetPropertyValues first fills
 * every property with its default. It then overwrites those it can read, walking the file in the
 * same order as the property collection. SetPropertyValues rewrites the whole file in that order,
 * which is the order the reader expects on the next load.
 */
using System;
using System.Text;
using System.Configuration;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace Com.Cyvavel.GalleryCreator
{
    /// <summary>
    /// SettingsProvider for saving user.config files - XML.
    /// </summary>
    class XMLSettingsProvider : SettingsProvider
    {
        public XMLSettingsProvider() { }

        #region Synthesed properties
        public override string ApplicationName
        {
            // The name comes from the Windows Forms product name; assigned values are ignored.
            get { return Application.ProductName; }
            set { ; }
        }

        #endregion

        public override void Initialize(string name, System.Collections.Specialized.NameValueCollection config)
        {
            // The name passed in by the settings system is replaced with ApplicationName.
            base.Initialize(this.ApplicationName, config);
        }

        public override SettingsPropertyValueCollection
            GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();

            foreach (SettingsProperty setting in collection)
            {
                SettingsPropertyValue value = new SettingsPropertyValue(setting);
                // Výchozí hodnota; bez ní by Mono nečtenou vlastnost uložilo prázdnou
                value.SerializedValue = setting.DefaultValue;
                // Nothing has changed yet, so the value is not dirty; the default stands until the
                // file supplies a value.
                value.IsDirty = false;
                values.Add(value);
            }

            if (File.Exists(GetSavingPath))
            {
                using (XmlTextReader xmlReader = new XmlTextReader(GetSavingPath))
                {
                    // With a null resolver, external entities and DTDs that the file references
                    // are not fetched.
                    xmlReader.XmlResolver = null;
                    // An XmlException outside a single property, such as a wrong root or broken
                    // XML, ends reading; values read so far are kept and the rest stay at their
                    // defaults.
                    try
                    {
                        // Go to start element only and check
                        xmlReader.ReadStartElement("GalleryCreator");
                        // Iterate settings
                        foreach (SettingsPropertyValue property in values)
                        {
                            if (IsUserScoped(property.Property))
                            {
                                try
                                {
                                    // Elements are matched strictly in order: if the next element
                                    // is not this property's, ReadStartElement throws, the
                                    // property keeps its default and the loop goes on.
                                    xmlReader.ReadStartElement(property.Name);
                                    // The text is stored as SerializedValue, from which the
                                    // settings system converts it to the property type.
                                    property.SerializedValue = xmlReader.ReadContentAsObject();
                                    xmlReader.ReadEndElement();
                                }
                                catch (XmlException)
                                {
                                    continue;
                                }
                            }
                        }
                        xmlReader.ReadEndElement();
                    }
                    catch (XmlException)
                    {
                    }
                }
            }

            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            // Opens or Creates file and overwrites it if exists
            using (XmlTextWriter xmlWriter = new XmlTextWriter(GetSavingPath, System.Text.Encoding.Unicode))
            {
                // Encoding.Unicode above makes the file UTF-16.
                xmlWriter.WriteStartDocument();
                xmlWriter.WriteStartElement("GalleryCreator");
                foreach (SettingsPropertyValue property in collection)
                {
                    if (IsUserScoped(property.Property))
                    {
                        xmlWriter.WriteStartElement(property.Name);
                        // Saving default value - can happen
                        if (property.SerializedValue == null)
                        {
                            // A null SerializedValue falls back to the live value's ToString(), so
                            // the text follows that type's own formatting.
                            xmlWriter.WriteValue(property.PropertyValue.ToString());
                        }
                        else
                        {
                            xmlWriter.WriteValue(property.SerializedValue);
                        }
                        // A full end tag is written even for empty values, so that ReadEndElement
                        // in GetPropertyValues has an end element to consume.
                        xmlWriter.WriteFullEndElement();
                    }
                }
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();
            }
        }


        /// <summary>
        /// Checks whether the property has UserScopedSettingAttribute attribute.
        /// </summary>
        /// <param name="property">Property to check.</param>
        /// <returns>True if the property has.</returns>
        private bool IsUserScoped(SettingsProperty property)
        {
            return property.Attributes.ContainsKey(typeof(UserScopedSettingAttribute));
        }

        // We will be saving in current directory, where Application will be running.
        private string GetSavingPath
        {
            get
            {
                // Read again on every call, so changing the working directory between load and
                // save moves the file.
                return Environment.CurrentDirectory + Path.DirectorySeparatorChar + "user.config";
            }
        }
    }
}
