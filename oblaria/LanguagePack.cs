using System;
using System.Drawing;
using System.IO;

namespace oblaria
{
    /// <summary>
    /// A language pack file (*.xml) as offered in the Language menu. The file is read with
    /// MultiLanguage, so a pack is accepted exactly when MultiLanguage can load it and its root
    /// carries the name attributes.
    /// </summary>
    public class LanguagePack
    {
        /// <summary>
        /// The root's "name" attribute: the pack's file name without ".xml", e.g. "English".
        /// It is what the program stores as the chosen language.
        /// </summary>
        public string strName = "";

        /// <summary>
        /// The root's "LongName" attribute, shown in the menu.
        /// </summary>
        public string strName2 = "";

        /// <summary>
        /// The flag picture for the menu: the resource "flag_" + strName (e.g. flag_English),
        /// or flag_None when there is no flag for that language.
        /// </summary>
        public Image imgFlag;

        private bool isOk;

        public LanguagePack(string fullName)
        {
            MultiLanguage pack;
            try
            {
                // MultiLanguage appends ".xml" to the name it is given.
                pack = new MultiLanguage(Path.Combine(Path.GetDirectoryName(fullName), Path.GetFileNameWithoutExtension(fullName)));
            }
            catch (Exception)
            {
                // Not a language pack: bad XML, no Strings element or a repeated string name.
                return;
            }
            strName = pack.strName;
            strName2 = pack.strName2;
            isOk = strName.Length > 0 && strName2.Length > 0;
            if (isOk)
            {
                imgFlag = Resource.ResourceManager.GetObject("flag_" + strName) as Image;
                if (imgFlag == null)
                {
                    imgFlag = Resource.flag_None;
                }
            }
        }

        /// <summary>
        /// True when the file loaded as a language pack and has both names.
        /// </summary>
        public bool IsOk()
        {
            return isOk;
        }
    }
}
