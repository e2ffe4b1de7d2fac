using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Reestr
{
    /// <summary>
    /// Offers two read paths: IniReadValue goes through the Win32 profile API on path, while
    /// ReadValue parses the file line by line.
    /// </summary>
    public class IniFileWorker
    {
        private string filename;
        public string path;

        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, path);
        }

        public string IniReadValue(string Section, string Key)
        {
            // The buffer holds 255 characters; the API truncates longer values.
            StringBuilder temp = new StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, path);
            return temp.ToString();

        }

        /// <summary>
        /// Path and filename are set whether or not the file exists yet.
        /// </summary>
        public IniFileWorker(string filename)
        {
            if (!File.Exists(filename))
            {
                this.path = filename;
                this.filename = filename;
            }
            else
            {
               
                this.path = filename;
                this.filename = filename;
            }
        }

        // Получить имя секции
        private static string GetSectionName(string str)
        {
            string sectionName = "";
            if (str.StartsWith("[") && str.EndsWith("]"))
            {
                sectionName = str.Substring(1, str.Length - 2);
            }
            return sectionName;
        }

        // Получить значение из строки с ключиком
        private static string GetValueFromString(string str, string key)
        {
            string value = "";

            // The key must match the text before '=' exactly, spaces included.
            string[] words = str.Split(new[] { '=' }, 2);

            if (words[0] == key)
            {
                value = words[1];
            }
            return value;
        }

        // Чтение значения по ключу из определенной секции
        public string ReadValue(string section, string key)
        {
            string str = "";
            StreamReader sr = File.OpenText(this.filename);
            string input = "";

            // Пока считанные данные не равны null повторять цикл
            while ((input = sr.ReadLine()) != null)
            {
                if (GetSectionName(input) == section)
                {
                    // если нашли нужную секцию выходим во вложеный цикл и считываем значение по ключу
                    while ((input = sr.ReadLine()) != null)
                    {
                        // если попали в следующую секцию значит ключа в этой секции нет- значит выходим
                        if (GetSectionName(input) != "" || str != "")
                        {
                            break;
                        }
                        str = GetValueFromString(input, key);
                    }
                }
            }
            sr.Close();
            // Returns an empty string when the section or key is not found.
            return str;
        }

    }
}
