using System;
using System.IO;
using System.Xml.Linq;

namespace FtpSamples
{
    //
    // Keeps the settings in one XML file in the program's own folder,
    // one element a setting, so that they persist across runs.
    //
    public static class Util
    {
        static string _fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.xml");

        //
        // Stores the value as a string; a null value removes the setting,
        // so that it reads back as its default.
        //
        public static void SaveProperty(string name, object value)
        {
            XDocument doc = Load();
            // Setting a null value removes the element.
            doc.Root.SetElementValue(name, value == null ? null : value.ToString());
            doc.Save(_fileName, SaveOptions.DisableFormatting);
        }

        public static object GetProperty(string name, object defaultValue)
        {
            XElement element = Load().Root.Element(name);
            if (element == null)
            {
                return defaultValue;
            }
            // This is always the stored string, whatever type the default has. Callers convert it
            // themselves.
            return element.Value;
        }

        public static int GetIntProperty(string name, int defaultValue)
        {
            // The stored text is parsed by Convert.ToInt32, so text that is not a number throws
            // FormatException instead of giving the default.
            return Convert.ToInt32(GetProperty(name, defaultValue));
        }

        static XDocument Load()
        {
            // With no file there is an empty root, and the first save creates the file.
            if (!File.Exists(_fileName))
            {
                return new XDocument(new XElement("Settings"));
            }
            // Whitespace is kept on load, so a value made only of spaces reads back as spaces
            // rather than empty.
            return XDocument.Load(_fileName, LoadOptions.PreserveWhitespace);
        }
    }
}
