/*
 * Builds a per-user folder layout under Application.UserAppDataPath (database, save, temp and
 * params) and seeds it with a default database and ini files copied from the executable's folder.
 * It also maps a numeric setting to the area-inclusion flags, sets registration-dependent controls
 * and the window caption, and handles a timer that triggers redraws. init0 must run before the
 * folder checks, because they build their copy sources from strCurrentDirectoryOfEXELocation2.
 * Every folder getter returns a path under UserAppDataPath, and IsBaseFolderSelectedByDefault does
 * not change the result.
 */
using System;
using System.Web;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace oblaria
{
    public partial class MainForm : Form
    {
        public void initAreas()
        {
            // Values 1, 2 and 3 each set both flags; any other value leaves both flags as they
            // were.
            if (intTypeOfAreasIncluded == 1)
            {
                isWaitAreasInclude = true;
                isBlackAreasInclude = true;
            }
            else if (intTypeOfAreasIncluded == 2)
            {
                isWaitAreasInclude = false;
                isBlackAreasInclude = true;
            }
            else if (intTypeOfAreasIncluded == 3)
            {
                isWaitAreasInclude = true;
                isBlackAreasInclude = false;
            }
        }

        public void regprogforgiveawayoftheday()
        {
        }

        public void init0()
        {
            System.AppDomain.CurrentDomain.UnhandledException += delegate(Object sender, UnhandledExceptionEventArgs e)
            {
                if (e.IsTerminating == true)
                {
                    Object x = e.ExceptionObject;
                }
            };

            // Makes the executable's folder the working directory, so relative paths resolve next
            // to the program rather than wherever it was launched from.
            System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath));
            // Stored for the copy steps, which take their default files from InitialFiles and the
            // root of this folder.
            strCurrentDirectoryOfEXELocation2 = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        }

        public void testConfigurationFolders_FirstStart()
        {
            // Each folder check has its own try block, so a failure to create one folder is
            // swallowed and the next check still runs.
            try
            {
                if (!System.IO.Directory.Exists(GetCurrentApplicationDataFolderWithDatabase()))
                {
                    System.IO.Directory.CreateDirectory(GetCurrentApplicationDataFolderWithDatabase());
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
            }
            try
            {
                if (!System.IO.Directory.Exists(GetCurrentApplicationDataFolder_SAVE()))
                {
                    System.IO.Directory.CreateDirectory(GetCurrentApplicationDataFolder_SAVE());
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
            }
            try
            {
                if (!System.IO.Directory.Exists(GetCurrentApplicationDataFolder_TEMP()))
                {
                    System.IO.Directory.CreateDirectory(GetCurrentApplicationDataFolder_TEMP());
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
            }
            try
            {
                if (!System.IO.Directory.Exists(GetCurrentApplicationDataFolder_PARAMS()))
                {
                    // GetCurrentApplicationDataFolder_MyPictures1 returns the same "params" path
                    // as GetCurrentApplicationDataFolder_PARAMS, so this creates the folder that
                    // was tested.
                    System.IO.Directory.CreateDirectory(GetCurrentApplicationDataFolder_MyPictures1());
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
            }
            
            // copy databases
            if (!System.IO.File.Exists(GetCurrentMyPicturesFolder() + "\\database\\maindb2.db"))
            {
                // The target folder is the database folder created above, because
                // GetCurrentMyPicturesFolder plus "\database" equals
                // GetCurrentApplicationDataFolderWithDatabase. An existing maindb2.db is never
                // overwritten.
                System.IO.File.Copy(strCurrentDirectoryOfEXELocation2 + "\\InitialFiles\\maindb0.db", GetCurrentMyPicturesFolder() + "\\database\\maindb2.db");
            }

            //delete old database
            if (System.IO.File.Exists(GetCurrentMyPicturesFolder() + "\\database\\maindb.db"))
            {
                // Removes maindb.db from the database folder on every call, leaving maindb2.db as
                // the only copy kept there.
                System.IO.File.Delete(GetCurrentMyPicturesFolder() + "\\database\\maindb.db");
            }

            // copy ini file
            string strfileininit, strfileincurrentdir;
            if (!System.IO.File.Exists(GetCurrentApplicationDataFolder_PARAMS() + "\\Options.ini"))
            {
                strfileininit = strCurrentDirectoryOfEXELocation2 + "\\InitialFiles\\Options.ini";
                strfileincurrentdir = GetCurrentApplicationDataFolder_PARAMS() + "\\Options.ini";
                // Collapses any doubled backslash in the target path into a single one before
                // copying.
                strfileincurrentdir = strfileincurrentdir.Replace(@"\\", @"\");
                System.IO.File.Copy(strfileininit, strfileincurrentdir);
            }
            if (!System.IO.File.Exists(GetCurrentApplicationDataFolder_PARAMS() + "\\InitParams.ini"))
            {
                // InitParams.ini is taken from the executable's own folder, not from InitialFiles
                // like the other defaults.
                strfileininit = strCurrentDirectoryOfEXELocation2 + "\\InitParams.ini";
                strfileincurrentdir = GetCurrentApplicationDataFolder_PARAMS() + "\\InitParams.ini";
                strfileincurrentdir = strfileincurrentdir.Replace(@"\\", @"\");
                System.IO.File.Copy(strfileininit, strfileincurrentdir); 
            }
        }

        public void testConfigurationFolders()
        {
            // Runs the first-start setup before the checks below. Those checks repeat some of its
            // folder and file steps, and each step is skipped when its target already exists.
            testConfigurationFolders_FirstStart();

            try
            {
                // Ensures the database folder exists by its GetCurrentMyPicturesFolder-based path
                // before maindb2.db is copied into it.
                if (!System.IO.Directory.Exists(GetCurrentMyPicturesFolder() + "\\database"))
                {
                    System.IO.Directory.CreateDirectory(GetCurrentMyPicturesFolder() + "\\database");
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
            }
            try
            {
                if (!System.IO.Directory.Exists(GetCurrentApplicationDataFolder_PARAMS()))
                {
                    System.IO.Directory.CreateDirectory(GetCurrentApplicationDataFolder_PARAMS());
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
            }
            // copy databases
            if (!System.IO.File.Exists(GetCurrentMyPicturesFolder() + "\\database\\maindb2.db"))
            {
                System.IO.File.Copy(strCurrentDirectoryOfEXELocation2 + "\\InitialFiles\\maindb0.db", GetCurrentMyPicturesFolder() + "\\database\\maindb2.db");
            }
            // copy ini file
            if (!System.IO.File.Exists(GetCurrentApplicationDataFolder_PARAMS() + "\\Options.ini"))
            {
                System.IO.File.Copy(strCurrentDirectoryOfEXELocation2 + "\\InitialFiles\\Options.ini", GetCurrentApplicationDataFolder_PARAMS() + "\\Options.ini");
            }
            if (!System.IO.File.Exists(GetCurrentApplicationDataFolder_PARAMS() + "\\InitParams.ini"))
            {
                System.IO.File.Copy(strCurrentDirectoryOfEXELocation2 + "\\InitParams.ini", GetCurrentApplicationDataFolder_PARAMS() + "\\InitParams.ini");
            }
        }

        public void SetUserInterfaseToRegister()
        {
            // The label and link are shown only while the program is unregistered.
            label17.Visible = !Instance.boolIsProgramRegistered;
            linkLabel1.Visible = !Instance.boolIsProgramRegistered;

            // When the save controls are not forced on, bSave needs registration, and when
            // id_enable is set it also needs boolIsEnableSaveButton_id_entered.
            if (bool_IsSaveButtonAnableAllTheTime == true)
            {
                SetSaveElemetsEnable(true);
            }
            else
            {
                if (id_enable)
                {
                    bSave.Enabled = Instance.boolIsProgramRegistered && boolIsEnableSaveButton_id_entered;
                }
                else
                {
                    bSave.Enabled = Instance.boolIsProgramRegistered;
                }
            }

            // The caption is rebuilt with an empty prefix, so it reflects the registration state
            // just applied.
            SetCaptionOfMainWindow("");
        }

        public void SetCaptionOfMainWindow(string additionalString)
        {
            System.Reflection.Assembly rAssembly = this.GetType().Assembly;
            object[] attributes;

            // attributes[0] requires the assembly to carry an AssemblyCompany and an
            // AssemblyProduct attribute; if either is missing, indexing the empty array throws.
            attributes = rAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
            string companyname = ((System.Reflection.AssemblyCompanyAttribute)attributes[0]).Company;
            attributes = rAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
            string productname = ((System.Reflection.AssemblyProductAttribute)attributes[0]).Product;
            string md5key = "";
            if (license_key != "")
            {
                // Keys of 30 or more characters keep characters 0 to 17, replace characters 18 to
                // 22 with five asterisks and keep the rest. A 32-character key gives 18 + 5 + 9 =
                // 32 characters. Shorter or empty keys leave md5key empty.
                if (license_key.Length >= 30)
                {
                    md5key = license_key.Substring(0, 18) + "*****" + license_key.Substring(23, license_key.Length - 23);
                }
            }

            // Unregistered builds show a localized GS("mdUnregisteredversion") text and no key;
            // registered builds append the masked key.
            if (boolIsProgramRegistered == false)
                SetFormText(this, additionalString + " " + productname + "  " + GS("mdUnregisteredversion") + " (version " + current_version + ")");
            else
                SetFormText(this, additionalString + " " + productname + " (version " + current_version + ")" + " key: " + md5key);
        }

        public string GetCurrentApplicationDataFolder_MyPictures1()
        {
            return System.Windows.Forms.Application.UserAppDataPath + "\\params";
        }

        public string GetCurrentMyPicturesFolder_MyPictures1()
        {
            return System.Windows.Forms.Application.UserAppDataPath;
        }

        public string GetCurrentApplicationDataFolderWithDatabase()
        {
            if (IsBaseFolderSelectedByDefault)
            {
                return System.Windows.Forms.Application.UserAppDataPath + "\\database";
            }
            else
            {
                return System.Windows.Forms.Application.UserAppDataPath + "\\database";
            }
        }

        /// <summary>
        /// strMD5 must be at least two characters long, because Substring(0, 2) throws on anything
        /// shorter.
        /// </summary>
        public string GetFullNameOfCashedFile_old(string strMD5, string postfix, string str_count, string name)
        {
            string MD5one = strMD5;
            // The first two characters of the hash select the subfolder, which spreads cached
            // files over many folders. For example, "ab12…" goes under index\ab.
            string firstdir = MD5one.Substring(0, 2);

            string one = GetCurrentMyPicturesFolder() + "\\index\\" + firstdir;
            // In parser mode the subfolder is named by str_count instead of the hash prefix.
            if (IsItParserMode == true)
            {
                one = GetCurrentMyPicturesFolder() + "\\index\\" + str_count;
            }

            // make path
            try
            {
                // Creation failures are swallowed, so the returned path may point into a folder
                // that does not exist.
                if (!System.IO.Directory.Exists(one))
                {
                    System.IO.Directory.CreateDirectory(one);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
            }

            string toReturn;

            // Normal mode gives index\<prefix>\<hash><postfix>.jp_; for hash "ab12" and postfix
            // "_s" that is index\ab\ab12_s.jp_. Parser mode gives index\<str_count>\<name>.jpg.
            if (IsItParserMode == false) toReturn = GetCurrentMyPicturesFolder() + "\\index\\" + firstdir + "\\" + MD5one + postfix + ".jp_";
            else toReturn = GetCurrentMyPicturesFolder() + "\\index\\" + str_count + "\\" + name + ".jpg";
            // Doubled backslashes are collapsed first, and then every backslash becomes the
            // platform separator.
            toReturn = toReturn.Replace(@"\\", @"\").Replace('\\', System.IO.Path.DirectorySeparatorChar);
            return toReturn;
        }


        public string GetCurrentApplicationDataFolder_PARAMS()
        {
            return System.Windows.Forms.Application.UserAppDataPath + "\\params";
        }

        public string GetCurrentMyPicturesFolder()
        {
            // Both branches return UserAppDataPath itself, so this folder is the root that the
            // database and index paths are built on.
            if (IsBaseFolderSelectedByDefault)
            {
                return System.Windows.Forms.Application.UserAppDataPath;
            }
            else
            {
                return System.Windows.Forms.Application.UserAppDataPath + "";
            }
        }

        public string GetCurrentApplicationDataFolder_TEMP()
        {
            // The temp folder path is the same whichever branch is taken.
            if (IsBaseFolderSelectedByDefault)
            {
                return System.Windows.Forms.Application.UserAppDataPath + "\\temp";
            }
            else
            {
                return System.Windows.Forms.Application.UserAppDataPath + "\\temp";
            }
        }

        public string GetCurrentApplicationDataFolder_SAVE()
        {
            // The save folder path is the same whichever branch is taken.
            if (IsBaseFolderSelectedByDefault)
            {
                return System.Windows.Forms.Application.UserAppDataPath + "\\save";
            }
            else
            {
                return System.Windows.Forms.Application.UserAppDataPath + "\\save";
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Adds the timer interval in milliseconds on each tick, so the counter tracks elapsed
            // time since it was last reset.
            intCounterOfTicksAfterChanges = intCounterOfTicksAfterChanges + timer1.Interval;
            // Keeps the counter within a bounded range once past 10000. With a 100 ms interval it
            // reaches 10100, drops to 5000 and climbs again, so it never overflows.
            if (intCounterOfTicksAfterChanges > 10000) intCounterOfTicksAfterChanges = 5000;

            if (parametersChanged_MustRedraw)
            {
                boolIsGoodRenderImageShowed = false;
                // The flag is cleared before the redraw, so one change request leads to a single
                // fast redraw; a change made during the redraw sets the flag again for the next
                // tick.
                parametersChanged_MustRedraw = false;
                UpdateCurrentWorkedImage_(ENUM_SPEED_MODES.FAST);
            }
        }
    }
}
