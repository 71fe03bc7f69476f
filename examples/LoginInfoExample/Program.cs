/*
 * Reflection matches each argument's name to a LoginInfo property and converts the text after the
 * first '=' to that property's type.
 */
using System;
using System.Reflection;
using FtpSamples;

namespace LoginInfoExample
{
    //
    // Each argument Name=Value sets that LoginInfo property (bools as True/False, enums by number)
    // and saves them; then every setting that LoadConfig gives is printed.
    //
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                // Starting from the stored settings keeps any property not named in the arguments
                // at its saved value when all of them are written back.
                LoginInfo li = LoginInfo.LoadConfig();
                foreach (string arg in args)
                {
                    // Only the first '=' splits the argument, so "Password=a=b" sets Password to
                    // "a=b".
                    int pos = arg.IndexOf('=');
                    PropertyInfo property = typeof(LoginInfo).GetProperty(arg.Substring(0, pos));
                    string value = arg.Substring(pos + 1);
                    if (property.PropertyType.IsEnum)
                    {
                        property.SetValue(li, Enum.ToObject(property.PropertyType, int.Parse(value)));
                    }
                    else
                    {
                        // Convert.ChangeType parses the text, e.g. "FtpPort=2121" into the int
                        // 2121 and "PasvMode=False" into false.
                        property.SetValue(li, Convert.ChangeType(value, property.PropertyType));
                    }
                }
                li.SaveConfig();
            }

            LoginInfo loaded = LoginInfo.LoadConfig();
            foreach (PropertyInfo property in typeof(LoginInfo).GetProperties())
            {
                Console.WriteLine("{0} = {1}", property.Name, property.GetValue(loaded));
            }
        }
    }
}
