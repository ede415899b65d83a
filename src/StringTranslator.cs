/*
 * Loads a list of replacement pairs from a text file and uses it to convert strings both ways:
 * Reading turns each pair's value back into its key, and Writing turns each key into its value.
 * Pairs run one after another in file order, so a pair can act on text produced by an earlier one.
 * The Quotation property keeps one pair for the double quote in the same list and makes Translate
 * strip surrounding quotes when reading and add them when writing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Com.Cyvavel.GalleryCreator
{
    public class StringTranslator
    {
        #region Fields

        /// <summary>
        /// Pairs in file order; the Quotation setter appends its quote pair last, so it runs after
        /// all loaded pairs.
        /// </summary>
        private List<TranslatorPair> translatorList;
        /// <summary>
        /// Translate checks this flag, not the list, to decide whether to strip or add outer
        /// quotes.
        /// </summary>
        private bool quotation;

        #endregion

        #region Constructors

        public StringTranslator(string fileName)
        {
            translatorList = new List<TranslatorPair>();
            quotation = false;

            // A missing file is not an error: the translator then has no pairs, and only the
            // quoting steps have any effect.
            if (File.Exists(fileName))
            {
                // The file is decoded with code page 1250, not UTF-8.
                using (StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding(1250)))
                {
                    string strLine;
                    int i;
                    string key;
                    string value;
                    while (null != (strLine = sr.ReadLine()))
                    {
                        strLine = strLine.Trim();
                        // Blank lines and lines starting with # are skipped; every other line must
                        // contain ==.
                        if (strLine != string.Empty && strLine[0] != '#')
                        {
                            // Splits at the first ==, so the value may itself contain ==; e.g. 'a
                            // == b' gives key 'a' and value 'b'.
                            i = strLine.IndexOf("==");
                            if (i != -1)
                            {
                                key = strLine.Substring(0, i).Trim();
                                value = strLine.Substring(i + 2, strLine.Length - i - 2).Trim();
                                // new line hack
                                if (key == "$ENTER$")
                                {
                                    // Writing replaces CRLF line breaks with this pair's value,
                                    // and Reading turns it back into CRLF.
                                    key = "\r\n";
                                }
                                translatorList.Add(new TranslatorPair(key, value));
                            }
                            else
                            {
                                // One malformed line stops loading with an InvalidDataException
                                // that names the file and the line.
                                throw new InvalidDataException("Soubor '" + fileName + "' je poškozen. (" + strLine + ")");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The chained constructor first sets the flag to false; assigning through the property
        /// then adds the quote pair when true.
        /// </summary>
        public StringTranslator(string fileName, bool quotation) : this(fileName)
        {
            this.Quotation = quotation;
        }
        #endregion

        #region Properties
        public bool Quotation
        {
            get
            {
                return quotation;
            }

            set
            {
                // Looks only for the first pair whose key is a double quote; such a pair may also
                // come from the file, and turning quotation off removes it.
                int iKey = -1;
                for (int i = 0; i < translatorList.Count; i++)
                {
                    if (translatorList[i].Key == "\"")
                    {
                        iKey = i;
                        break;
                    }
                }

                if (value)
                {
                    if (iKey == -1)
                    {
                        // Adding quotation
                        translatorList.Add(new TranslatorPair("\"", "\"\""));
                    }
                }
                else
                {
                    if (iKey != -1)
                    {
                        // Removing quotation
                        translatorList.RemoveAt(iKey);
                    }
                }
                quotation = value;
            }
        }
        #endregion

        #region Methods

        // Swaps sourceString to its translation (according to the direction of translation)
        // the result is returned
        public string Translate(string sourceString, TranslateDirection td)
        {
            // Cleaning from quotation
            if (quotation && td == TranslateDirection.Reading)
            {
                // Each end is checked on its own, so an unbalanced quote is still dropped; e.g.
                // "a""b" becomes a""b before the pairs run, and the quote pair then gives a"b.
                if (sourceString.Length > 0 && sourceString[0] == '"')
                {
                    sourceString = sourceString.Substring(1, sourceString.Length - 1);
                }
                if (sourceString.Length > 0 && sourceString[sourceString.Length - 1] == '"')
                {
                    sourceString = sourceString.Substring(0, sourceString.Length - 1);
                }
            }
            
            // Translating
            foreach (TranslatorPair p in translatorList)
            {
                // Both directions use the same list order, so Reading undoes Writing only when no
                // pair's output contains another pair's text.
                if (td == TranslateDirection.Reading)
                {
                    sourceString = sourceString.Replace(p.Value, p.Key);
                }
                else
                {
                    sourceString = sourceString.Replace(p.Key, p.Value);
                }
            }

            // Adding quotation
            if (quotation && td == TranslateDirection.Writing)
            {
                // Wrapping comes after the quote pair has doubled inner quotes; e.g. a"b becomes
                // a""b and then "a""b".
                sourceString = "\"" + sourceString + "\"";
            }

            return sourceString;
        }

        public string TranslateReading(string sourceString)
        {
            return Translate(sourceString, TranslateDirection.Reading);
        }

        public string TranslateWriting(string sourceString)
        {
            return Translate(sourceString, TranslateDirection.Writing);
        }

        /// <summary>
        /// Demo entry point: loads replace.def from the current directory, turns quotation on and
        /// prints round trips of sample text in both directions.
        /// </summary>
        [STAThread]
        static void Main()
        {
            StringTranslator st = new StringTranslator("replace.def");
            st.Quotation = true;
            string strTest = "Test string with enter <br /> and smile <img class='smile' src='./_images/gallery/icon_biggrin.gif' alt='Vysmátý smajlík' />.";
            Console.WriteLine(strTest);
            string result = st.Translate(strTest, TranslateDirection.Reading);
            Console.WriteLine(result);
            Console.WriteLine(st.Translate(result, TranslateDirection.Writing));

            strTest = "Test string with enter \r\n and smile ;-).";
            Console.WriteLine(strTest);
            result = st.Translate(strTest, TranslateDirection.Writing);
            Console.WriteLine(result);
            Console.WriteLine(st.Translate(result, TranslateDirection.Reading));
        }

        #endregion
    }

    /// <summary>
    /// Immutable key and value from one line of the file: the key is the plain text, the value its
    /// replacement when writing.
    /// </summary>
    class TranslatorPair
    {
        private string key;
        private string value;

        public TranslatorPair(string key, string value)
        {
            this.key = key;
            this.value = value;
        }

        public string Key
        {
            get
            {
                return key;
            }
        }

        public string Value
        {
            get
            {
                return value;
            }
        }
    }

    /// <summary>
    /// State of class: In property read/in other direction write
    /// </summary>
    public enum TranslateDirection { Reading, Writing };
}
