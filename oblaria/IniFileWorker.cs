namespace oblaria
{
  using System;
  using System.IO;
  using System.Text;
  using System.Runtime.InteropServices;

  /// <summary>
  /// IniReadValue goes through the Win32 profile API using path, while ReadValue parses the file
  /// itself using filename.
  /// </summary>
  public class IniFileWorker
  {
    private string filename;
    public string path;

    [DllImport("kernel32")]
    private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
    [DllImport("kernel32")]
    private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

    /// <summary>
    /// Write Data to the INI File
    /// </summary>
    /// <PARAM name="Section"></PARAM>
    /// Section name
    /// <PARAM name="Key"></PARAM>
    /// Key Name
    /// <PARAM name="Value"></PARAM>
    /// Value Name
    public void IniWriteValue(string Section, string Key, string Value)
    {
      WritePrivateProfileString(Section, Key, Value, this.path);
    }

    /// <summary>
    /// Read Data Value From the Ini File
    /// </summary>
    /// <PARAM name="Section"></PARAM>
    /// <PARAM name="Key"></PARAM>
    /// <returns></returns>
    public string IniReadValue(string Section, string Key)
    {
      // Values longer than 254 characters come back cut short, and a missing key yields the empty
      // default.
      StringBuilder temp = new StringBuilder(255);
      int i = GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
      return temp.ToString();
    }

    /// <summary>
    /// When the file does not exist, filename stays null, and ReadValue then returns an empty
    /// string; path is set all the same, so IniWriteValue makes the file.
    /// </summary>
    public IniFileWorker(string filename)

    {
      path = Path.GetFullPath(filename);
      if (!File.Exists(filename))
        return;
      else
      {
        // Store the full pathname of the INI file
        this.filename = filename;
      }
    }

    private static string GetSectionName(string str)
    {
      string buf = "";
      // Only a whole line in brackets counts: "[Main]" gives "Main", and anything else, such as
      // leading spaces, gives "".
      if (str.StartsWith("[") && str.EndsWith("]"))
        buf = str.Substring(1, str.Length - 2);
      return buf;
    }//GetSectionName()

    //Получить значение из строки состоящей из({ключ},{значение}).
    private static string GetValueFromString(string str, string key)
    {
      string buf = "";
      // The value may itself contain '=', so the later parts are joined back; "a=b=c" with key "a"
      // gives "b=c". The key must match exactly, including any spaces.
      string[] values = str.Split('=');
      if (values[0] == key)
        for (int i = 1; i < values.Length; i++)
        {
          buf += values[i];
          if (i < values.Length - 1)
            buf += "=";
        }
      return buf;
    }//GetValueFromString()
    //Прочитать INI-файл.
    public string ReadValue(string section, string key)
    {
      string buf = "";
      // Any read error ends in an empty result rather than an exception.
      try
      {
        StreamReader file = File.OpenText(this.filename);
        string line = "";
        while ((line = file.ReadLine()) != null)
          if (GetSectionName(line) == section) //Нашли секцию с заданным именем.
            while ((line = file.ReadLine()) != null)
            {
              //	Мы либо нашли требуемый ключ, либо дошли до следующей
              //секции, либо прочитали весь файл.
              if (GetSectionName(line) != "" || buf != "")
                break;
              buf = GetValueFromString(line, key);
            } //while(line != null).
        file.Close();
      }
      catch (Exception)
      {
      }
      return buf;
    }//Read()
  }//class IniFile.
}//namespace oblaria.
