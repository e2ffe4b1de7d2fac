/*
 * Wraps a single SQLite connection to a local database file and exposes the reads, inserts and
 * deletes used for folders, original files, the processing queue and the CARCI image records. The
 * connection is opened in the constructor and shared by every method. Almost every method takes
 * the static MainForm.local1dbLocker monitor for the whole of its work, so calls from different
 * threads run one at a time. Folder rows are the parent of Queue, Originals and CARCI rows through
 * IdFolders, and the delete methods remove those child rows before the folder row. The CARCI
 * queries build their WHERE clause from option flags read from MainForm.Instance.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Finisar.SQLite;

namespace oblaria
{

    public partial class DataModel_Local1
    {
        /// <summary>
        /// The one connection every method in this class runs its commands on; it is opened by the
        /// constructor and released only by close().
        /// </summary>
        public SQLiteConnection connection_Local;
        private string connectionStringLocal;
        /// <summary>
        /// Holds the connection string the constructor builds; changing it later does not affect
        /// connection_Local, which was already created from the earlier value.
        /// </summary>
        public string connectionString_Local
        {//connection string for local database
            get { return this.connectionStringLocal; }
            set { this.connectionStringLocal = value; }
        }
        public DataModel_Local1()
        {
            // Points at maindb2.db inside a "database" subfolder of the folder returned by
            // GetCurrentMyPicturesFolder, using SQLite format version 3; MainForm.Instance must
            // already exist when this runs.
            connectionString_Local = string.Format("Data Source={0}; Version=3", MainForm.Instance.GetCurrentMyPicturesFolder()+"\\database\\maindb2.db");

            // Creating the object therefore opens the file at once, so any open failure surfaces
            // from the constructor.
            this.connection_Local = new SQLiteConnection(this.connectionString_Local);
            this.open();
            
        }
        //open default DB connection
        public void open()
        {
            // Opens the connection only when it is not already open, so repeated calls do not
            // reopen it.
            if (ConnectionState.Open != this.connection_Local.State)
            {
                this.connection_Local.Open();
            }
        }

        /// <summary>
        /// Rebuilds the database file to reclaim free space; SQLite refuses VACUUM inside an open
        /// transaction, and holding the shared lock keeps the transactional insert methods of this
        /// class from running at the same time.
        /// </summary>
        public void VACUUM()
        {
            // The monitor is static on MainForm, so it serializes this instance against every
            // other caller that takes the same lock, not just against other calls on this object.
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);

            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            SQLiteCommand command = new SQLiteCommand("VACUUM", this.connection_Local);
            command.ExecuteNonQuery();
            command.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
        }
        //close default db connection
        public void close()
        {
            // After Dispose the connection object is spent; this instance should not be used for
            // further queries.
            this.connection_Local.Close();
            this.connection_Local.Dispose();
        }
        
        /// <summary>
        /// Maps a folder's GUID to its integer IdFolders, returning -2 when no row matches; if
        /// several rows matched, the last one read would win.
        /// </summary>
        public int GetFolderNodeIdByGuid(System.Guid in_guid)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            int res = -2;
            SQLiteCommand command = new SQLiteCommand("SELECT IdFolders " +
                " FROM Folders WHERE IdFolders_Global =@IdFolders_Global", this.connection_Local);

            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            // The GUID is bound as a parameter, so it must be stored in the same form the provider
            // writes for a Guid, as done by AddNewGroupFolderNode.
            command.Parameters.Add("@IdFolders_Global", in_guid);
            SQLiteDataReader reader = command.ExecuteReader();

            while (reader.Read())
            {
                res = reader.GetInt32(reader.GetOrdinal("IdFolders"));
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return res;
        }
        
        /// <summary>
        /// Adds a folder row unless one with the same RealName already exists, and in both cases
        /// fills fn with the row's GUID and integer id so the caller can use it right away.
        /// </summary>
        public DbQueryResult AddNewGroupFolderNode(ref FolderNode fn, int in_IdUpperFolders)
        {

            // The nested calls below enter the same monitor again; Monitor is reentrant on one
            // thread, so each inner Exit only undoes its own Enter and this outer hold stays in
            // place.
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            try
            {
            // Any count of 1 or more, including duplicates left by earlier inserts, is treated as
            // already present.
            int searchD = this.ReadCountOfRows("Folders", "RealName", System.Data.DbType.String, fn.RealName);
            if (searchD >= 1)
            {
                // Reads IdFolders_Global from the matching row, then resolves that GUID to the
                // integer id; with duplicate names the last row read supplies the GUID.
                fn.guidID = ReadGUIDOfRow("Folders", "RealName", System.Data.DbType.String, fn.RealName);
                fn.IdFolders = GetFolderNodeIdByGuid(fn.guidID);
                // The lock is released by hand before each return, and by the catch block when
                // something throws, so every exit path leaves the monitor exactly once.
                System.Threading.Monitor.Exit(MainForm.local1dbLocker);
                return DbQueryResult.ALRADYPRESENT;
            }
            else
            {
                // IdFolders is not in the column list, so the database assigns it; that is why the
                // id is read back by GUID after the insert.
                SQLiteCommand command = new SQLiteCommand("INSERT INTO Folders " +
                    "(IdFolders_Global, IdUpperFolders, RealName, FullPath, VirtualName, CreatedDate, Type" +
                    ",npp, opened) " +
                    "VALUES (@IdFolders_Global, @IdUpperFolders, @RealName, @FullPath, @VirtualName, @CreatedDate, @Type" +
                    ",@npp, @opened)", this.connection_Local);
                if (ConnectionState.Open != this.connection_Local.State)
                {
                }
                // A fresh GUID is the only key known before the insert and is used to find the new
                // row again.
                System.Guid guid_F_G = System.Guid.NewGuid();
                command.Parameters.Add("@IdFolders_Global", guid_F_G);
                command.Parameters.Add("@IdUpperFolders", in_IdUpperFolders);
                command.Parameters.Add("@RealName", fn.RealName);
                command.Parameters.Add("@FullPath", fn.FullFolderPath);
                command.Parameters.Add("@VirtualName", fn.VirtualName);

                command.Parameters.Add("@npp", fn.npp);
                command.Parameters.Add("@opened", fn.opened);

                // CreatedDate is added with an explicit DateTime type and given its value two
                // lines later.
                command.Parameters.Add("@CreatedDate", System.Data.DbType.DateTime);
                command.Parameters.Add("@Type", fn.Type);
                command.Parameters["@CreatedDate"].Value = System.DateTime.Now;
                command.ExecuteNonQuery();
                command.Dispose();
                // Looks up the integer id the database just assigned, by the GUID written above.
                fn.IdFolders = this.GetFolderNodeIdByGuid(guid_F_G);
                fn.guidID = guid_F_G;
                // This timestamp is taken after the insert, so it can differ slightly from the
                // CreatedDate value stored in the row.
                fn.CreatedDate = DateTime.Now;
                System.Threading.Monitor.Exit(MainForm.local1dbLocker);
                return DbQueryResult.OK;

            }
            }
            catch
            {
                // Releases the lock taken at the top and rethrows, so a failed lookup or insert
                // does not leave the monitor held.
                System.Threading.Monitor.Exit(MainForm.local1dbLocker);
                throw;
            }
        }
        /// <summary>
        /// Writes the node's chacked flag into the opened column of its folder row, as 1 for true
        /// and 0 for false.
        /// </summary>
        public void UpdateFolderNodes_Chacked(FolderNode al)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            int cheef = 0;
            if (al.chacked) { cheef = 1; }
            string sql = "UPDATE Folders SET opened = @opened WHERE IdFolders = @IdFolders";
            SQLiteCommand command = new SQLiteCommand(sql, this.connection_Local);
            command.Parameters.Add("@IdFolders", al.IdFolders);
            command.Parameters.Add("@opened", cheef);
            command.ExecuteNonQuery();
            command.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
        }
        /// <summary>
        /// Returns the FullName of the original file with the given MD5, or an empty string when
        /// none matches; with several matches the last row read is returned.
        /// </summary>
        public string SelectFullNameFromOriginalByMD5(string MD5)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            string temp_FullName = "";
            SQLiteCommand command = new SQLiteCommand(@" 
SELECT FullName FROM Originals WHERE MD5 = @MD5", this.connection_Local);

            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            command.Parameters.Add("@MD5", MD5);
            SQLiteDataReader reader = command.ExecuteReader();

            while (reader.Read())
            {
                temp_FullName = reader.GetString(reader.GetOrdinal("FullName"));
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return temp_FullName;
        }
        /// <summary>
        /// Records one original file in Originals under a new GUID, with the MD5 and folder id
        /// taken from the arguments and the queue element.
        /// </summary>
        public void InsertNewFileToOriginals(QueueElement tempQE, string MD5,bool isExcludedBecauseBad)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            SQLiteCommand command = new SQLiteCommand("INSERT INTO Originals (" +
                "IdOriginalFiles_Global," +
                "FullName," +
                "MD5, " +
                "Excluded, " +
                        "IdFolders" +
                "" +
                ") " +
                "VALUES (" +
                "@IdOriginalFiles_Global," +
                "@FullName," +
                "@MD5, " +
                "@Excluded, " +
                        "@IdFolders" +
                "" +
                ")", this.connection_Local);
            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            System.Guid OrigFG = System.Guid.NewGuid();
            command.Parameters.Add("@IdOriginalFiles_Global", OrigFG);
            command.Parameters.Add("@FullName", tempQE.FullName);
            command.Parameters.Add("@MD5", MD5);
            // The bool is bound directly, so the Excluded column gets whatever the provider stores
            // for true and false.
            command.Parameters.Add("@Excluded", isExcludedBecauseBad);
            command.Parameters.Add("@IdFolders", tempQE.IdFolders);
            // Any exception from the insert is caught and dropped, so the method returns normally
            // and the lock below is always released.
            try{
            command.ExecuteNonQuery();
            }
            catch (Exception ex) { }
            command.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
        }
        /// <summary>
        /// Counts CARCI rows whose variant flags match the options enabled on MainForm; COUNT
        /// always yields a row, so -1 stays only if no row is read.
        /// </summary>
        public int SelectVariantsOfCIFromDb()
        {

            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            int res = -1;
            string additianalvarinatds = "";
            string parametr_varinatds = "";

            // With the originals option on, rows with all four variant flags at 0 are added by an
            // OR after the main clause; AND binds tighter than OR, so this clause stands on its
            // own.
            if (MainForm.Instance.bool_CIvariants_Originals)
            {
                additianalvarinatds = " OR (Mirror=0 AND L90=0 AND R90=0 AND R180=0) ";
            }

            // Each #n placeholder becomes "1,0" when its option is on and "0" when off, and #4
            // becomes 1 only if at least one option is on.
            parametr_varinatds = "  (Mirror IN (#0)) AND (L90 IN (#1)) AND (R90 IN (#2)) AND (R180 IN (#3)  AND 1=#4)";
            // Set to 1 by any enabled variant option; left at 0 it produces 1=0 below, which makes
            // the whole variant clause false.
            int cheef = 0;

            // Example: with only Mirror on, the clause becomes (Mirror IN (1,0)) AND (L90 IN (0))
            // AND (R90 IN (0)) AND (R180 IN (0) AND 1=1), matching mirrored or plain rows with no
            // rotation.
            if (MainForm.Instance.bool_CIvariants_Mirror)
            {
                parametr_varinatds = parametr_varinatds.Replace("#0", "1,0");
                cheef = 1;
            }
            else
            {
                parametr_varinatds = parametr_varinatds.Replace("#0", "0");
            }

            if (MainForm.Instance.bool_CIvariants_L90)
            {
                parametr_varinatds = parametr_varinatds.Replace("#1", "1,0");
                cheef = 1;
            }
            else
            {
                parametr_varinatds = parametr_varinatds.Replace("#1", "0");
            }

            if (MainForm.Instance.bool_CIvariants_R90)
            {
                parametr_varinatds = parametr_varinatds.Replace("#2", "1,0");
                cheef = 1;
            }
            else
            {
                parametr_varinatds = parametr_varinatds.Replace("#2", "0");
            }

            if (MainForm.Instance.bool_CIvariants_R180)
            {
                parametr_varinatds = parametr_varinatds.Replace("#3", "1,0");
                cheef = 1;
            }
            else
            {
                parametr_varinatds = parametr_varinatds.Replace("#3", "0");
            }

            // Example: with all four options off, the clause ends in 1=0, so the count is 0 unless
            // the originals option adds its OR clause.
            parametr_varinatds = parametr_varinatds.Replace("#4", cheef.ToString());

            // The condition is spliced into the SQL text rather than bound, since it changes the
            // query's structure; the values in it come only from the fixed strings above.
            SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) AS result  \r\n" +
                "FROM CARCI \r\nWHERE " + parametr_varinatds + additianalvarinatds
                + "", this.connection_Local);

            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            SQLiteDataReader reader = command.ExecuteReader();

            while (reader.Read())
            {
                res = reader.GetInt32(reader.GetOrdinal("result"));
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return res;

        }
        /// <summary>
        /// Loads every CARCI row in the folders currently selected on MainForm that passes the same
        /// variant filter as SelectVariantsOfCIFromDb, as CARCIElement objects in an ArrayList.
        /// </summary>
        public System.Collections.ArrayList SelectAllCARCIToArrayList()
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            System.Collections.ArrayList results = new System.Collections.ArrayList();
            string additianalvarinatds = "";
            string parametr_varinatds = "";

            if (MainForm.Instance.bool_CIvariants_Originals)
            {
                additianalvarinatds = " OR (Mirror=0 AND L90=0 AND R90=0 AND R180=0) ";
            }

            // Same placeholder substitution as in SelectVariantsOfCIFromDb; for example, with no
            // option on and the originals option on, only rows with all variant flags at 0 are
            // returned.
            parametr_varinatds = "  (Mirror IN (#0)) AND (L90 IN (#1)) AND (R90 IN (#2)) AND (R180 IN (#3)  AND 1=#4)";
            int cheef = 0;

            if (MainForm.Instance.bool_CIvariants_Mirror)
            {
                parametr_varinatds = parametr_varinatds.Replace("#0", "1,0");
                cheef = 1;
            }
            else
            {
                parametr_varinatds = parametr_varinatds.Replace("#0", "0");
            }

            if (MainForm.Instance.bool_CIvariants_L90)
            {
                parametr_varinatds = parametr_varinatds.Replace("#1", "1,0");
                cheef = 1;
            }
            else
            {
                parametr_varinatds = parametr_varinatds.Replace("#1", "0");
            }

            if (MainForm.Instance.bool_CIvariants_R90)
            {
                parametr_varinatds = parametr_varinatds.Replace("#2", "1,0");
                cheef = 1;
            }
            else
            {
                parametr_varinatds = parametr_varinatds.Replace("#2", "0");
            }

            if (MainForm.Instance.bool_CIvariants_R180)
            {
                parametr_varinatds = parametr_varinatds.Replace("#3", "1,0");
                cheef = 1;
            }
            else
            {
                parametr_varinatds = parametr_varinatds.Replace("#3", "0");
            }

            parametr_varinatds = parametr_varinatds.Replace("#4", cheef.ToString());

            // The string from GetIdsOfSelectedFolders follows IN directly, so it must already be a
            // parenthesized list; the variant clause and its OR part are wrapped in one pair of
            // brackets so the folder filter applies to both.
            SQLiteCommand command = new SQLiteCommand(@" 


SELECT 
                IdCARCI,
                IdCARCI_Global,
                IdFolders,
                MD5, 
                OrientationCurrent,
                OrientationOrig,
                Mirror,
                L90,
                R90,
                R180,
                LabData,
                Excluded
FROM CARCI WHERE IdFolders IN " + MainForm.Instance.GetIdsOfSelectedFolders() + @" AND 
(" + parametr_varinatds + additianalvarinatds + @")
;
"
, this.connection_Local);

            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            SQLiteDataReader reader = command.ExecuteReader();

            // Orientation columns are stored as integers and cast back to ENUM_ORIENTATION; the
            // reader getters expect non-NULL values in every column read here.
            while (reader.Read())
            {
                CARCIElement tempCARCI = new CARCIElement();
                tempCARCI.IdCARCI = reader.GetInt32(reader.GetOrdinal("IdCARCI"));
                tempCARCI.IdCARCI_Global = reader.GetGuid(reader.GetOrdinal("IdCARCI_Global"));
                tempCARCI.IdFolders = reader.GetInt32(reader.GetOrdinal("IdFolders"));
                tempCARCI.MD5 = reader.GetString(reader.GetOrdinal("MD5"));
                tempCARCI.OrientationCurrent = (ENUM_ORIENTATION)reader.GetInt32(reader.GetOrdinal("OrientationCurrent"));
                tempCARCI.OrientationOrig = (ENUM_ORIENTATION)reader.GetInt32(reader.GetOrdinal("OrientationOrig"));
                tempCARCI.Mirror = reader.GetInt32(reader.GetOrdinal("Mirror"));
                tempCARCI.L90 = reader.GetInt32(reader.GetOrdinal("L90"));
                tempCARCI.R90 = reader.GetInt32(reader.GetOrdinal("R90"));
                tempCARCI.R180 = reader.GetInt32(reader.GetOrdinal("R180"));
                tempCARCI.LabData = reader.GetString(reader.GetOrdinal("LabData"));
                tempCARCI.Excluded = reader.GetInt32(reader.GetOrdinal("Excluded"));
                results.Add(tempCARCI);
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return results;
        }
        /// <summary>
        /// Returns the CARCI rows of one folder that have all four variant flags at 0, ignoring the
        /// variant options on MainForm.
        /// </summary>
        public System.Collections.ArrayList SelectAllCARCIFromIdFoldersToArrayList(int IdFolders)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            System.Collections.ArrayList results = new System.Collections.ArrayList();
            SQLiteCommand command = new SQLiteCommand(@" 


SELECT 
                IdCARCI,
                IdCARCI_Global,
                IdFolders,
                MD5, 
                OrientationCurrent,
                OrientationOrig,
                Mirror,
                L90,
                R90,
                R180,
                LabData,
                Excluded 
FROM CARCI WHERE IdFolders=@IdFolders AND Mirror=0 AND L90=0 AND R90=0 AND R180=0"
, this.connection_Local);

            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            command.Parameters.Add("@IdFolders", IdFolders);
            SQLiteDataReader reader = command.ExecuteReader();

            while (reader.Read())
            {
                CARCIElement tempCARCI = new CARCIElement();
                tempCARCI.IdCARCI = reader.GetInt32(reader.GetOrdinal("IdCARCI"));
                tempCARCI.IdCARCI_Global = reader.GetGuid(reader.GetOrdinal("IdCARCI_Global"));
                tempCARCI.IdFolders = reader.GetInt32(reader.GetOrdinal("IdFolders"));
                tempCARCI.MD5 = reader.GetString(reader.GetOrdinal("MD5"));
                tempCARCI.OrientationCurrent = (ENUM_ORIENTATION)reader.GetInt32(reader.GetOrdinal("OrientationCurrent"));
                tempCARCI.OrientationOrig = (ENUM_ORIENTATION)reader.GetInt32(reader.GetOrdinal("OrientationOrig"));
                tempCARCI.Mirror = reader.GetInt32(reader.GetOrdinal("Mirror"));
                tempCARCI.L90 = reader.GetInt32(reader.GetOrdinal("L90"));
                tempCARCI.R90 = reader.GetInt32(reader.GetOrdinal("R90"));
                tempCARCI.R180 = reader.GetInt32(reader.GetOrdinal("R180"));
                tempCARCI.LabData = reader.GetString(reader.GetOrdinal("LabData"));
                tempCARCI.Excluded = reader.GetInt32(reader.GetOrdinal("Excluded"));
                results.Add(tempCARCI);
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return results;
        }
        /// <summary>
        /// Inserts every CARCIElement in the list inside one transaction, so either all rows are
        /// written or, on any error, none are.
        /// </summary>
        public void InsertNewCARCIToDB(System.Collections.ArrayList list)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            // The transaction is begun on the shared connection while the lock is held, so no
            // other locked method can interleave commands with it.
            SQLiteTransaction transaction = connection_Local.BeginTransaction();
            try
            {
            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            // Each element must be a CARCIElement; any other item makes the cast throw, which
            // rolls back everything inserted so far.
            for (int i = 0; i < list.Count; i++)
            {
                CARCIElement tempCARCIElement = new CARCIElement();
                tempCARCIElement = (CARCIElement)list[i];
                SQLiteCommand command = new SQLiteCommand("INSERT INTO CARCI (" +
                "IdCARCI_Global," +
                "IdFolders," +
                "MD5, " +
                "OrientationCurrent," +
                "OrientationOrig," +
                "Mirror," +
                "L90," +
                "R90," +
                "R180," +
                "LabData," +
                "Excluded" +
                ") " +
                "VALUES (" +
                "@IdCARCI_Global," +
                "@IdFolders," +
                "@MD5, " +
                "@OrientationCurrent," +
                "@OrientationOrig," +
                "@Mirror," +
                "@L90," +
                "@R90," +
                "@R180," +
                "@LabData," +
                "@Excluded" +
                ")", this.connection_Local);
                if (ConnectionState.Open != this.connection_Local.State)
                {
                }
                // Each row gets a new GUID here; the element's own IdCARCI_Global is not written.
                System.Guid guid_CARCI_G = System.Guid.NewGuid();
                command.Parameters.Add("@IdCARCI_Global", guid_CARCI_G);
                command.Parameters.Add("@IdFolders", tempCARCIElement.IdFolders);
                command.Parameters.Add("@MD5", tempCARCIElement.MD5);
                command.Parameters.Add("@OrientationCurrent", (int)tempCARCIElement.OrientationCurrent);
                command.Parameters.Add("@OrientationOrig", (int)tempCARCIElement.OrientationOrig);
                command.Parameters.Add("@Mirror", tempCARCIElement.Mirror);
                command.Parameters.Add("@L90", tempCARCIElement.L90);
                command.Parameters.Add("@R90", tempCARCIElement.R90);
                command.Parameters.Add("@R180", tempCARCIElement.R180);
                command.Parameters.Add("@LabData", tempCARCIElement.LabData);
                command.Parameters.Add("@Excluded", tempCARCIElement.Excluded);

                command.ExecuteNonQuery();
                command.Dispose();
            }
            // Commits only after every insert succeeded; an error anywhere before this lands in
            // the catch below.
            transaction.Commit();
            }
            catch
            {
                // Undoes the partial inserts, then releases the transaction and the lock before
                // rethrowing, since the lines after the try block are skipped on this path.
                transaction.Rollback();
                transaction.Dispose();
                System.Threading.Monitor.Exit(MainForm.local1dbLocker);
                throw;
            }
            transaction.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
        }
        /// <summary>
        /// Adds one Queue row per FileData in the list, all under the same folder id, inside a
        /// single transaction that is rolled back if any insert fails.
        /// </summary>
        public void InsertIdFoldersAndFilesToQueue(System.Collections.ArrayList list, int IdFolder)
        {
            //IdFolder-  это идентификатор папки в которую копируются изображения
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            SQLiteTransaction transaction = connection_Local.BeginTransaction();
            try
            {
            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            for (int i = 0; i < list.Count; i++)
            {
                SQLiteCommand command = new SQLiteCommand("INSERT INTO Queue (" +
                "IdQueue_Global," +
                "IdFolders," +
                "FullName" +
                ") " +
                "VALUES (" +
                "@IdQueue_Global," +
                "@IdFolders," +
                "@FullName" +
                ")", this.connection_Local);
                // Items must be FileData; only their FullName is stored.
                string TempFileName = ((FileData)list[i]).FullName;
                if (ConnectionState.Open != this.connection_Local.State)
                {
                }
                // Each queue row gets its own new GUID.
                System.Guid QueueFG = System.Guid.NewGuid();
                command.Parameters.Add("@IdQueue_Global", QueueFG);
                command.Parameters.Add("@IdFolders", IdFolder);
                command.Parameters.Add("@FullName", TempFileName);

                command.ExecuteNonQuery();
                command.Dispose();
            }
            transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                transaction.Dispose();
                System.Threading.Monitor.Exit(MainForm.local1dbLocker);
                throw;
            }
            transaction.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
        }
        /// <summary>
        /// Reads the whole Queue table into QueueElement objects; the query has no ORDER BY, so the
        /// row order is left to SQLite.
        /// </summary>
        public System.Collections.ArrayList GetQueueElementsArrayList()
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            System.Collections.ArrayList results = new System.Collections.ArrayList();
            SQLiteCommand command = new SQLiteCommand(@" 
SELECT 
IdQueue, 
IdQueue_Global, 
IdFolders, 
FullName 
FROM Queue", this.connection_Local);

            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            SQLiteDataReader reader = command.ExecuteReader();

            while (reader.Read())
            {
                QueueElement tempQueueElement = new QueueElement();
                tempQueueElement.IdQueue = reader.GetInt32(reader.GetOrdinal("IdQueue"));
                tempQueueElement.IdQueue_Global = reader.GetGuid(reader.GetOrdinal("IdQueue_Global"));
                tempQueueElement.IdFolders = reader.GetInt32(reader.GetOrdinal("IdFolders"));
                tempQueueElement.FullName = reader.GetString(reader.GetOrdinal("FullName"));
                results.Add(tempQueueElement);
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return results;
        }
        public void DeleteAllPhotosFromDataBase(System.Collections.ArrayList arraylist)
        {
        }
        /// <summary>
        /// Turns a month number 1 to 12 into the localized name looked up through
        /// MainForm.Instance.GS; any other value gives an empty string.
        /// </summary>
        public string GetMonths(int intMonth)
        {
            string res = "";
            switch (intMonth)
            {
                case 1:
                    res = MainForm.Instance.GS("month_January");
                    break;
                case 2:
                    res = MainForm.Instance.GS("month_February");
                    break;
                case 3:
                    res = MainForm.Instance.GS("month_March");
                    break;
                case 4:
                    res = MainForm.Instance.GS("month_April");
                    break;
                case 5:
                    res = MainForm.Instance.GS("month_May");
                    break;
                case 6:
                    res = MainForm.Instance.GS("month_June");
                    break;
                case 7:
                    res = MainForm.Instance.GS("month_July");
                    break;
                case 8:
                    res = MainForm.Instance.GS("month_August");
                    break;
                case 9:
                    res = MainForm.Instance.GS("month_September");
                    break;
                case 10:
                    res = MainForm.Instance.GS("month_October");
                    break;
                case 11:
                    res = MainForm.Instance.GS("month_November");
                    break;
                case 12:
                    res = MainForm.Instance.GS("month_December");
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// Reads one text column from the first table and filter column named by the arguments,
        /// where the filter column equals value; returns an empty string when nothing matches and
        /// the last match when several do.
        /// </summary>
        public string ReadStringValueFromTale(string strTable, string IskomijParam, string strParameterName, DbType dt, object value)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            string res = "";
            // Table and column names are joined into the SQL text, and only the compared value is
            // bound as @param, so the names must come from code, not from free input.
            SQLiteCommand command = new SQLiteCommand("SELECT " + IskomijParam + "  " +
                " FROM " + strTable + " WHERE " + strParameterName + " =@param", this.connection_Local);
            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            // The parameter is created with the given DbType first and gets its value next, so the
            // type follows dt rather than being inferred from value.
            command.Parameters.Add("@param", dt);
            command.Parameters["@param"].Value = value;
            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                // The cast needs a text value; a NULL or non-text column throws here.
                res = (string)reader[IskomijParam];
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return res;
        }
        /// <summary>
        /// Returns the number of rows in the named table; -1 remains only if the COUNT query yields
        /// no row.
        /// </summary>
        public int ReadCountOfAllRows(string strTable)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            int res = -1;
            SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) AS result " +
                " FROM " + strTable, this.connection_Local);
            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                res = reader.GetInt32(reader.GetOrdinal("result"));
            }
            reader.Close();
            command.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return res;

        }
        /// <summary>
        /// Counts rows of strTable where strParameterName equals value, bound with type dt;
        /// AddNewGroupFolderNode uses it to detect a folder name that already exists.
        /// </summary>
        public int ReadCountOfRows(string strTable,string strParameterName, DbType dt,object value)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            int res = -1;
            SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) AS result " +
                " FROM " + strTable + " WHERE " + strParameterName+" =@param", this.connection_Local);
            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            command.Parameters.Add("@param", dt);
            command.Parameters["@param"].Value = value;
            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                res = reader.GetInt32(reader.GetOrdinal("result"));
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return res;

        }
        /// <summary>
        /// Finds the IdFolders_Global of a row matching the filter and parses it as a GUID; returns
        /// Guid.Empty when nothing matches.
        /// </summary>
        public System.Guid ReadGUIDOfRow(string strTable,string strParameterName, DbType dt,object value)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            System.Guid res = new System.Guid();
            res = System.Guid.Empty;
            // Whatever table is passed, the selected column is IdFolders_Global, so only tables
            // with that column can be used.
            SQLiteCommand command = new SQLiteCommand("SELECT IdFolders_Global AS result " +
                " FROM " + strTable + " WHERE " + strParameterName + " =@param", this.connection_Local);
            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            command.Parameters.Add("@param", dt);
            command.Parameters["@param"].Value = value;
            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                // The stored value is cast to string and parsed, so it must be text in a GUID
                // format; anything else throws.
                res = new System.Guid((string)reader["result"]);
            }
            reader.Close();
            reader.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return res;
        }
        /// <summary>
        /// Same count as ReadCountOfRows but without taking the monitor, for callers that already
        /// hold it or are running inside their own transaction on this connection.
        /// </summary>
        public int ReadCountOfRowsForTransaction(string strTable, string strParameterName, DbType dt, object value)
        {
            int res = -1;
            SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) AS result " +
                " FROM " + strTable + " WHERE " + strParameterName + " =@param", this.connection_Local);
            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            command.Parameters.Add("@param", dt);
            command.Parameters["@param"].Value = value;
            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                res = reader.GetInt32(reader.GetOrdinal("result"));
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            return res;

        }
        /// <summary>
        /// Another count identical to ReadCountOfRowsForTransaction; serialization is left entirely
        /// to the caller.
        /// </summary>
        public int ReadCountOfRows1(string strTable, string strParameterName, DbType dt, object value)
        {//БЕЗ БЛОКИРОВКИ!!!!
            int res = -1;
            SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) AS result " +
                " FROM " + strTable + " WHERE " + strParameterName + " =@param", this.connection_Local);
            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            command.Parameters.Add("@param", dt);
            command.Parameters["@param"].Value = value;
            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                res = reader.GetInt32(reader.GetOrdinal("result"));
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            return res;

        }
        /// <summary>
        /// Removes one queue entry by its integer IdQueue; a missing id simply deletes nothing.
        /// </summary>
        public void DeleteFromQueue(QueueElement qe)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            SQLiteCommand command = new SQLiteCommand(@"
            DELETE FROM Queue WHERE IdQueue=@param;
            ", this.connection_Local);
            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            command.Parameters.Add("@param",qe.IdQueue);
            // An exception from the delete is caught and dropped, so the lock below is always
            // released.
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }
            command.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
        }

        /// <summary>
        /// Deletes only the Folders row, leaving any Queue, Originals and CARCI rows that still
        /// carry this IdFolders.
        /// </summary>
        public void DeleteFolder_FirstStep(int IdFolders)
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            SQLiteCommand command = new SQLiteCommand(@"
            DELETE FROM Folders WHERE IdFolders=@param;  
            ", this.connection_Local);
            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            command.Parameters.Add("@param", IdFolders);
            
            command.ExecuteNonQuery();
            command.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
        }

        /// <summary>
        /// Removes a folder and all its Queue, Originals and CARCI rows, then deletes the cached
        /// files of the CARCI records that were read beforehand.
        /// </summary>
        public void DeleteFolder(int IdFolders)
        {
            // Must run before the delete, since the MD5 values are needed afterwards; it takes and
            // releases the lock itself, and it returns only rows with all variant flags at 0.
            System.Collections.ArrayList list_CARCI = SelectAllCARCIFromIdFoldersToArrayList(IdFolders);

            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            try
            {
            // Child tables are cleared before Folders, in one command bound to a single @param
            // shared by all four statements.
            SQLiteCommand command = new SQLiteCommand(@"
            DELETE FROM Queue WHERE IdFolders=@param; 
            DELETE FROM Originals WHERE IdFolders=@param;  
            DELETE FROM CARCI WHERE IdFolders=@param;  
            DELETE FROM Folders WHERE IdFolders=@param;  
            ", this.connection_Local);
            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            command.Parameters.Add("@param", IdFolders);

            command.ExecuteNonQuery();
            command.Dispose();
            }
            catch
            {
                System.Threading.Monitor.Exit(MainForm.local1dbLocker);
                throw;
            }
            // The lock is released before the file deletions, so disk work does not hold up other
            // database callers.
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            //удаление файлов

            for (int i = 0; i < list_CARCI.Count; i++)
            {
                // Each MD5 is turned into a cache file name by GetFullNameOfCashedFile_old; a file
                // that is absent or cannot be deleted is skipped and the loop goes on.
                CARCIElement ce= (CARCIElement)list_CARCI[i];
                string MD5_here = ce.MD5;
                //имя файла для текущего кеша
                    string TempFullName_old = MainForm.Instance.GetFullNameOfCashedFile_old(MD5_here, "_b", "qqq", "qqq");
                    if (File.Exists(TempFullName_old))
                    {
                        try { File.Delete(TempFullName_old); }
                        catch (Exception ee) { }
                    }

            }
        }

        /// <summary>
        /// Empties CARCI, Originals, Queue, Folders and OriginalFiles in one command under the
        /// lock, releasing the lock and rethrowing if it fails.
        /// </summary>
        public void CleanAllImagesFromDB()
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            try
            {
            if (ConnectionState.Open != this.connection_Local.State)
                {
                }
                // The statements run in the written order, so child tables are emptied before
                // Folders; this is not wrapped in a transaction, so a failure partway can leave
                // earlier tables already cleared.
                SQLiteCommand command = new SQLiteCommand("DELETE FROM CARCI; DELETE FROM Originals; DELETE FROM Queue; DELETE FROM Folders; DELETE FROM OriginalFiles;", this.connection_Local);
                command.ExecuteNonQuery();
                command.Dispose();
            }
            catch
            {
                System.Threading.Monitor.Exit(MainForm.local1dbLocker);
                throw;
            }
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
        }
    }
}
