// Repeats of declarations from DataModel_Local1.Folders.cs whose twins in the other copy of the source are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
partial class DataModel_Local1
{
        /// <summary>
        /// Runs SQLite VACUUM, which rewrites the database file to reclaim space left by deleted
        /// rows. The command runs under local1dbLocker, so no other locked method of this class
        /// uses the shared connection meanwhile.
        /// </summary>
        public void VACUUM()
        {
            Monitor.Enter(MainForm.local1dbLocker);

            SQLiteCommand sqlcmd2 = new SQLiteCommand("VACUUM", connection_Local);
            sqlcmd2.ExecuteNonQuery();
            sqlcmd2.Dispose();

            Monitor.Exit(MainForm.local1dbLocker);
        }

        /// <summary>
        /// Counts every row of strTable. The table name is pasted into the SQL text, not passed as
        /// a parameter, so it must be a plain table name.
        /// </summary>
        public int ReadCountOfAllRows(string strTable)
        {
            Monitor.Enter(MainForm.local1dbLocker);

            // COUNT(*) returns one row, so this -1 survives only if the reader yields nothing.
            int readCount = -1;
            SQLiteCommand sqlcmd2 = new SQLiteCommand("SELECT COUNT(*) AS result " +
                " FROM " + strTable, connection_Local);

            SQLiteDataReader dr2 = sqlcmd2.ExecuteReader();
            while (dr2.Read())
            {
                readCount = dr2.GetInt32(dr2.GetOrdinal("result"));
            }
            dr2.Close();
            sqlcmd2.Dispose();

            Monitor.Exit(MainForm.local1dbLocker);

            return readCount;
        }

        /// <summary>
        /// Set once in the constructor and used to create connection_Local.
        /// </summary>
        public string connectionString_Local { get; set; }
        /// <summary>
        /// The one connection shared by all methods of this class. Most of them enter
        /// MainForm.local1dbLocker around each command so that only one thread uses it at a time.
        /// </summary>
        public SQLiteConnection connection_Local;
        //========================================
        public DataModel_Local1()
        {

            // Points SQLite at maindb2.db in the database subfolder of the current pictures
            // folder. Version=3 selects the SQLite 3 file format.
            connectionString_Local = String.Format("Data Source={0}; Version=3",
                MainForm.Instance.GetCurrentMyPicturesFolder() + "\\database\\maindb2.db");


            connection_Local = new SQLiteConnection(connectionString_Local);

            // The constructor opens the connection straight away, so any method can run commands
            // without calling open first.
            open();

          
        }

        /// <summary>
        /// The connection is opened only when its state is not Open, so calling this again on an
        /// open connection does nothing.
        /// </summary>
        public void open()
        {
            if (ConnectionState.Open != connection_Local.State)
            {
                connection_Local.Open();
            }
        }

        /// <summary>
        /// Closes the connection and then disposes it. The field still refers to the disposed
        /// object afterwards.
        /// </summary>
        public void close()
        {
            connection_Local.Close();
            connection_Local.Dispose();
        }


     

        //================================================
        //FOLDERS INSERT QUERIES
        //================================================
        //================================================
        //================================================
        //================================================
        public int GetFolderNodeIdByGuid(Guid in_guid)
        {
            // Returns the local integer IdFolders for a folder's global Guid. The result is -2
            // when no row matches; if several rows match, the last one read wins.
            // AddNewGroupFolderNode calls this while already holding the lock, which works because
            // Monitor is re-entrant on the owning thread.
            Monitor.Enter(MainForm.local1dbLocker);

            int Id = -2;

            SQLiteCommand sqlcmd2 = new SQLiteCommand("SELECT IdFolders " +
                                                    " FROM Folders WHERE IdFolders_Global =@IdFolders_Global", connection_Local);


            sqlcmd2.Parameters.Add("@IdFolders_Global", in_guid);
            SQLiteDataReader dr2 = sqlcmd2.ExecuteReader();


            while (dr2.Read())
            {
                Id = (int)dr2.GetInt32(dr2.GetOrdinal("IdFolders"));
            }
            dr2.Close();
            dr2.Dispose();
            sqlcmd2.Dispose();
            Monitor.Exit(MainForm.local1dbLocker);
            return Id;
        }
        //================================================
        //================================================

        public DbQueryResult AddNewGroupFolderNode(ref FolderNode fn, int in_IdUpperFolders)
        {
            // Inserts a folder node unless a Folders row with the same RealName already exists. On
            // a match, it copies that row's Guid and IdFolders into fn and returns ALRADYPRESENT
            // without inserting, so in_IdUpperFolders is not used. Its helpers enter
            // local1dbLocker again on this thread, which Monitor allows.
            Monitor.Enter(MainForm.local1dbLocker);

            // A count of 1 or more means the name is taken; this check is what keeps RealName
            // unique across the Folders table.
            int count_rows_with_the_same_realname = ReadCountOfRows("Folders", "RealName", DbType.String, fn.RealName);
            if (count_rows_with_the_same_realname >= 1)//давамо да бидат уникални реалните имиња на сите фолдерс ноди
            {

                fn.guidID = ReadGUIDOfRow("Folders", "RealName", DbType.String, fn.RealName);
                fn.IdFolders = GetFolderNodeIdByGuid(fn.guidID);

                // This early return must release the lock itself, because the Exit at the end of
                // the method is not reached on this path.
                Monitor.Exit(MainForm.local1dbLocker);
                return DbQueryResult.ALRADYPRESENT;
            }
            //================================================

            SQLiteCommand sqlcmd2 = new SQLiteCommand("INSERT INTO Folders \r\n" +
                "(IdFolders_Global, IdUpperFolders, RealName, FullPath, VirtualName, CreatedDate, Type,npp, opened) \r\n" +
                "VALUES (@IdFolders_Global, @IdUpperFolders, @RealName, @FullPath, @VirtualName, @CreatedDate, @Type,@npp, @opened)", connection_Local);



            // The new Guid is the only key known before the insert. IdFolders is assigned by the
            // database, so after the insert it is looked up again by this Guid.
            Guid guid = Guid.NewGuid();

            sqlcmd2.Parameters.Add("@IdFolders_Global", guid);
            sqlcmd2.Parameters.Add("@IdUpperFolders", in_IdUpperFolders);
            sqlcmd2.Parameters.Add("@RealName", fn.RealName);
            sqlcmd2.Parameters.Add("@FullPath", fn.FullFolderPath);
            sqlcmd2.Parameters.Add("@VirtualName", fn.VirtualName);
            sqlcmd2.Parameters.Add("@npp", fn.npp);
            sqlcmd2.Parameters.Add("@opened", fn.opened);
            sqlcmd2.Parameters.Add("@CreatedDate", DbType.DateTime);
            sqlcmd2.Parameters.Add("@Type", fn.Type);


            sqlcmd2.Parameters["@CreatedDate"].Value = DateTime.Now;
            sqlcmd2.ExecuteNonQuery();

            sqlcmd2.Dispose();

            // This reads back the IdFolders the database gave the row just inserted, found through
            // the Guid written with it.
            fn.IdFolders = GetFolderNodeIdByGuid(guid);
            fn.guidID = guid;
            fn.CreatedDate = DateTime.Now;

            Monitor.Exit(MainForm.local1dbLocker);
            return DbQueryResult.OK;
        }


        //================================================
        //================================================
        //================================================

        public void UpdateFolderNodes_Chacked(FolderNode al)
        {
            // Writes the node's chacked flag as 1 (true) or 0 (false) into the opened column of
            // the Folders row with its IdFolders. An unknown id changes no row.
            Monitor.Enter(MainForm.local1dbLocker);

            int opened = 0;
            if (al.chacked)
            {
                opened = 1;
            }
            string selstr = @"UPDATE Folders SET opened = @opened WHERE IdFolders = @IdFolders";

            SQLiteCommand sqlcmd = new SQLiteCommand(selstr, connection_Local);


            sqlcmd.Parameters.Add("@IdFolders", al.IdFolders);
            sqlcmd.Parameters.Add("@opened", opened);

            sqlcmd.ExecuteNonQuery();
            sqlcmd.Dispose();

            Monitor.Exit(MainForm.local1dbLocker);
        }


        //================================================
        //QUEUE
        //================================================



        public string SelectFullNameFromOriginalByMD5(string MD5)
        {
            // Returns the FullName of the Originals row with this MD5, or an empty string when
            // none matches. If several rows match, the last one read wins.
            Monitor.Enter(MainForm.local1dbLocker);
            string FullName = "";
            SQLiteCommand sqlcmd2 = new SQLiteCommand(" \r\nSELECT FullName FROM Originals WHERE MD5 = @MD5", connection_Local);


            sqlcmd2.Parameters.Add("@MD5", MD5);
            SQLiteDataReader dr2 = sqlcmd2.ExecuteReader();
            while (dr2.Read())
            {
                FullName = (string)dr2.GetString(dr2.GetOrdinal("FullName"));
            }
            dr2.Close();
            dr2.Dispose();
            sqlcmd2.Dispose();

            Monitor.Exit(MainForm.local1dbLocker);
            return FullName;
        }



        /// <summary>
        /// Records a processed file in Originals with a new global Guid, its path, MD5, folder id
        /// and the excluded flag. Any exception from the insert is swallowed: a failing insert
        /// leaves no row and reports nothing, and the lock is still released.
        /// </summary>
        public void InsertNewFileToOriginals(QueueElement tempQE, string MD5, bool isExcludedBecauseBad)
        {
            Monitor.Enter(MainForm.local1dbLocker);

            SQLiteCommand sqlcmd2 = new SQLiteCommand("INSERT INTO Originals (\r\n                IdOriginalFiles_Global,\r\n                FullName,\r\n                MD5, \r\n                Excluded, \r\nIdFolders\r\n                ) \r\n                VALUES (\r\n                @IdOriginalFiles_Global,\r\n                @FullName,\r\n                @MD5, \r\n                @Excluded, \r\n@IdFolders\r\n                )", connection_Local);


            Guid guid = Guid.NewGuid();

            sqlcmd2.Parameters.Add("@IdOriginalFiles_Global", guid);
            sqlcmd2.Parameters.Add("@FullName", tempQE.FullName);
            sqlcmd2.Parameters.Add("@MD5", MD5);
            sqlcmd2.Parameters.Add("@Excluded", isExcludedBecauseBad);
            sqlcmd2.Parameters.Add("@IdFolders", tempQE.IdFolders);
            try
            {

                sqlcmd2.ExecuteNonQuery();
            }
            catch
            { }
            sqlcmd2.Dispose();

            Monitor.Exit(MainForm.local1dbLocker);

        }

 
        //================================================
        //CARCI
        //================================================





        public int SelectVariantsOfCIFromDb()
        {
            // Counts CARCI rows whose variant flags pass the filter built from MainForm's variant
            // settings. Unlike SelectAllCARCIToArrayList, it has no folder condition, so it counts
            // over every folder.
            Monitor.Enter(MainForm.local1dbLocker);

            int readCountv = -1;

            string buflastone = "";
            string return_value_str = "";


            if (MainForm.Instance.bool_CIvariants_Originals)
            {
                // With originals enabled, rows with all four flags at 0 match through this OR
                // branch, whatever the variant clause evaluates to.
                buflastone = " OR (Mirror=0 AND L90=0 AND R90=0 AND R180=0) ";
            }

            // #0 to #3 become "1,0" for an enabled variant (the flag may be 1 or 0) or "0" for a
            // disabled one (the flag must be 0). For example, Mirror and R90 on with the others
            // off gives (Mirror IN (1,0)) AND (L90 IN (0)) AND (R90 IN (1,0)) AND (R180 IN (0) AND
            // 1=1).
            return_value_str = "  (Mirror IN (#0)) AND (L90 IN (#1)) AND (R90 IN (#2)) AND (R180 IN (#3)  AND 1=#4)";

            // Becomes 1 once any of the four variants is enabled. If it stays 0, the trailing 1=0
            // makes the whole variant clause false, so only the buflastone branch can match.
            int all_true_is_zero = 0;



            if (MainForm.Instance.bool_CIvariants_Mirror)
            {
                return_value_str = return_value_str.Replace("#0", "1,0");
                all_true_is_zero = 1;

            }
            else
            {
                return_value_str = return_value_str.Replace("#0", "0");
            }

            if (MainForm.Instance.bool_CIvariants_L90)
            {
                return_value_str = return_value_str.Replace("#1", "1,0");
                all_true_is_zero = 1;
            }
            else
            {
                return_value_str = return_value_str.Replace("#1", "0");
            }

            if (MainForm.Instance.bool_CIvariants_R90)
            {
                return_value_str = return_value_str.Replace("#2", "1,0");
                all_true_is_zero = 1;
            }
            else
            {
                return_value_str = return_value_str.Replace("#2", "0");
            }

            if (MainForm.Instance.bool_CIvariants_R180)
            {
                return_value_str = return_value_str.Replace("#3", "1,0");
                all_true_is_zero = 1;
            }
            else
            {
                return_value_str = return_value_str.Replace("#3", "0");
            }

            //=====================================

            return_value_str = return_value_str.Replace("#4", all_true_is_zero + "");


            // The filter is put into the SQL text, not passed as parameters; only the fixed
            // fragments built above can reach it.
            SQLiteCommand sqlcmd2 = new SQLiteCommand("SELECT COUNT(*) AS result  \r\n" +
             "FROM CARCI \r\n" +
             "WHERE " + return_value_str +
             buflastone , connection_Local);

            SQLiteDataReader dr2 = sqlcmd2.ExecuteReader();
            while (dr2.Read())
            {
                readCountv = dr2.GetInt32(dr2.GetOrdinal("result"));
            }
            dr2.Close();
            dr2.Dispose();
            sqlcmd2.Dispose();

            Monitor.Exit(MainForm.local1dbLocker);

            return readCountv;
        }




        /// <summary>
        /// Loads the CARCI rows of the folders selected in MainForm whose flags pass the same
        /// variant filter as SelectVariantsOfCIFromDb. Each row becomes a CARCIElement in a new
        /// list returned by the call.
        /// </summary>
        public ArrayList SelectAllCARCIToArrayList()
        {
            Monitor.Enter(MainForm.local1dbLocker);

            ArrayList alCARCI = new ArrayList();

            string buflastone = "";
            string return_value_str = "";


            if (MainForm.Instance.bool_CIvariants_Originals)
            {
                buflastone = " OR (Mirror=0 AND L90=0 AND R90=0 AND R180=0) ";
            }

            return_value_str = "  (Mirror IN (#0)) AND (L90 IN (#1)) AND (R90 IN (#2)) AND (R180 IN (#3)  AND 1=#4)";

            int all_true_is_zero = 0;



            if (MainForm.Instance.bool_CIvariants_Mirror)
            {
                return_value_str = return_value_str.Replace("#0", "1,0");
                all_true_is_zero = 1;

            }
            else
            {
                return_value_str = return_value_str.Replace("#0", "0");
            }

            if (MainForm.Instance.bool_CIvariants_L90)
            {
                return_value_str = return_value_str.Replace("#1", "1,0");
                all_true_is_zero = 1;
            }
            else
            {
                return_value_str = return_value_str.Replace("#1", "0");
            }

            if (MainForm.Instance.bool_CIvariants_R90)
            {
                return_value_str = return_value_str.Replace("#2", "1,0");
                all_true_is_zero = 1;
            }
            else
            {
                return_value_str = return_value_str.Replace("#2", "0");
            }

            if (MainForm.Instance.bool_CIvariants_R180)
            {
                return_value_str = return_value_str.Replace("#3", "1,0");
                all_true_is_zero = 1;
            }
            else
            {
                return_value_str = return_value_str.Replace("#3", "0");
            }

            //=====================================

            return_value_str = return_value_str.Replace("#4", all_true_is_zero + "");


            // The variant clause and buflastone share one pair of parentheses, so the IdFolders
            // condition covers both sides of the OR; without them AND would bind tighter.
            // GetIdsOfSelectedFolders' result is placed straight after IN, so it must be a
            // parenthesised SQL list.
            SQLiteCommand sqlcmd2 = new SQLiteCommand(" \r\n\r\n\r\n\r\nSELECT \r\n" +
                "IdCARCI,\r\n" +
                "IdCARCI_Global,\r\n" +
                "IdFolders,\r\n" +
                "MD5, \r\n" +
                "OrientationCurrent,\r\n" +
                "OrientationOrig,\r\n" +
                "Mirror,\r\n" +
                "L90,\r\n" +
                "R90,\r\n" +
                "R180,\r\n" +
                "LabData,\r\n" +
                "Excluded\r\n" +
                "FROM CARCI WHERE IdFolders IN " + MainForm.Instance.GetIdsOfSelectedFolders() + " AND \r\n" +
                "(" + return_value_str + buflastone + ")\r\n" +
                ";\r\n" +
                "", connection_Local);


            SQLiteDataReader dr2 = sqlcmd2.ExecuteReader();
            while (dr2.Read())
            {
                CARCIElement qe = new CARCIElement();
                qe.IdCARCI = (int)dr2.GetInt32(dr2.GetOrdinal("IdCARCI"));
                qe.IdCARCI_Global = dr2.GetGuid(dr2.GetOrdinal("IdCARCI_Global"));
                qe.IdFolders = (int)dr2.GetInt32(dr2.GetOrdinal("IdFolders"));
                qe.MD5 = (string)dr2.GetString(dr2.GetOrdinal("MD5"));

                // The stored integers are cast back to ENUM_ORIENTATION; InsertNewCARCIToDB writes
                // them with (int) casts.
                qe.OrientationCurrent = (ENUM_ORIENTATION)dr2.GetInt32(dr2.GetOrdinal("OrientationCurrent"));
                qe.OrientationOrig = (ENUM_ORIENTATION)dr2.GetInt32(dr2.GetOrdinal("OrientationOrig"));
                qe.Mirror = (int)dr2.GetInt32(dr2.GetOrdinal("Mirror"));
                qe.L90 = (int)dr2.GetInt32(dr2.GetOrdinal("L90"));
                qe.R90 = (int)dr2.GetInt32(dr2.GetOrdinal("R90"));
                qe.R180 = (int)dr2.GetInt32(dr2.GetOrdinal("R180"));
                qe.LabData = (string)dr2.GetString(dr2.GetOrdinal("LabData"));
                qe.Excluded = (int)dr2.GetInt32(dr2.GetOrdinal("Excluded"));

                alCARCI.Add(qe);
            }
            dr2.Close();
            dr2.Dispose();
            sqlcmd2.Dispose();

            Monitor.Exit(MainForm.local1dbLocker);

            return alCARCI;
        }


        /// <summary>
        /// Loads only the rows of one folder whose four variant flags are all 0, ignoring
        /// MainForm's variant settings. DeleteFolder uses it to collect MD5 values before it
        /// deletes the rows.
        /// </summary>
        public ArrayList SelectAllCARCIFromIdFoldersToArrayList(int IdFolders)
        {
            Monitor.Enter(MainForm.local1dbLocker);

            ArrayList alCARCI = new ArrayList();
            SQLiteCommand sqlcmd2 = new SQLiteCommand(" \r\n\r\n\r\n\r\nSELECT \r\n" +
                "IdCARCI,\r\n" +
                "IdCARCI_Global,\r\n" +
                "IdFolders,\r\n" +
                "MD5, \r\n" +
                "OrientationCurrent,\r\n" +
                "OrientationOrig,\r\n" +
                "Mirror,\r\n" +
                "L90,\r\n" +
                "R90,\r\n" +
                "R180,\r\n" +
                "LabData,\r\n" +
                "Excluded \r\n" +
                "FROM CARCI WHERE IdFolders=@IdFolders AND Mirror=0 AND L90=0 AND R90=0 AND R180=0", connection_Local);


            sqlcmd2.Parameters.Add("@IdFolders", IdFolders);
            SQLiteDataReader dr2 = sqlcmd2.ExecuteReader();
            while (dr2.Read())
            {
                CARCIElement qe = new CARCIElement();
                qe.IdCARCI = (int)dr2.GetInt32(dr2.GetOrdinal("IdCARCI"));
                qe.IdCARCI_Global = dr2.GetGuid(dr2.GetOrdinal("IdCARCI_Global"));
                qe.IdFolders = (int)dr2.GetInt32(dr2.GetOrdinal("IdFolders"));
                qe.MD5 = (string)dr2.GetString(dr2.GetOrdinal("MD5"));

                qe.OrientationCurrent = (ENUM_ORIENTATION)dr2.GetInt32(dr2.GetOrdinal("OrientationCurrent"));
                qe.OrientationOrig = (ENUM_ORIENTATION)dr2.GetInt32(dr2.GetOrdinal("OrientationOrig"));
                qe.Mirror = (int)dr2.GetInt32(dr2.GetOrdinal("Mirror"));
                qe.L90 = (int)dr2.GetInt32(dr2.GetOrdinal("L90"));
                qe.R90 = (int)dr2.GetInt32(dr2.GetOrdinal("R90"));
                qe.R180 = (int)dr2.GetInt32(dr2.GetOrdinal("R180"));
                qe.LabData = (string)dr2.GetString(dr2.GetOrdinal("LabData"));
                qe.Excluded = (int)dr2.GetInt32(dr2.GetOrdinal("Excluded"));

                alCARCI.Add(qe);
            }
            dr2.Close();
            dr2.Dispose();
            sqlcmd2.Dispose();

            Monitor.Exit(MainForm.local1dbLocker);

            return alCARCI;
        }




        /// <summary>
        /// Inserts every element of list, which must all be CARCIElement or the cast throws, inside
        /// one transaction committed after the loop. Each row gets a fresh global Guid; any
        /// IdCARCI_Global already set on an element is not written.
        /// </summary>
        public void InsertNewCARCIToDB(ArrayList list)
        {
            Monitor.Enter(MainForm.local1dbLocker);

            SQLiteTransaction transaction = connection_Local.BeginTransaction(); // this will make insertion fast

            for (int i = 0; i < list.Count; i++)
            {
                CARCIElement qe = new CARCIElement();
                qe = (CARCIElement)list[i];

                SQLiteCommand sqlcmd2 = new SQLiteCommand("INSERT INTO CARCI (\r\n" +
                "IdCARCI_Global,\r\n" +
                "IdFolders,\r\n" +
                "MD5, \r\n" +
                "OrientationCurrent,\r\n" +
                "OrientationOrig,\r\n" +
                "Mirror,\r\n" +
                "L90,\r\n" +
                "R90,\r\n" +
                "R180,\r\n" +
                "LabData,\r\n" +
                "Excluded\r\n" +
                ") \r\n" +
                "VALUES (\r\n" +
                "@IdCARCI_Global,\r\n" +
                "@IdFolders,\r\n" +
                "@MD5, \r\n" +
                "@OrientationCurrent,\r\n" +
                "@OrientationOrig,\r\n" +
                "@Mirror,\r\n" +
                "@L90,\r\n" +
                "@R90,\r\n" +
                "@R180,\r\n" +
                "@LabData,\r\n" +
                "@Excluded\r\n" +
                ")", connection_Local);


                // The Guid is new for every row, so inserting the same element twice creates two
                // rows with different global ids.
                Guid guid = Guid.NewGuid();

                sqlcmd2.Parameters.Add("@IdCARCI_Global", guid);
                sqlcmd2.Parameters.Add("@IdFolders", qe.IdFolders);
                sqlcmd2.Parameters.Add("@MD5", qe.MD5);
                // Enum values are stored as their integers, matching the casts used when rows are
                // read back.
                sqlcmd2.Parameters.Add("@OrientationCurrent", (int)qe.OrientationCurrent);
                sqlcmd2.Parameters.Add("@OrientationOrig", (int)qe.OrientationOrig);
                sqlcmd2.Parameters.Add("@Mirror", qe.Mirror);
                sqlcmd2.Parameters.Add("@L90", qe.L90);
                sqlcmd2.Parameters.Add("@R90", qe.R90);
                sqlcmd2.Parameters.Add("@R180", qe.R180);
                sqlcmd2.Parameters.Add("@LabData", qe.LabData);
                sqlcmd2.Parameters.Add("@Excluded", qe.Excluded);

                sqlcmd2.ExecuteNonQuery();
                sqlcmd2.Dispose();


            } // for каде што вообопшто ги внесувам сите            

            // The rows inserted in the loop are committed together here.
            transaction.Commit();
            transaction.Dispose();

            Monitor.Exit(MainForm.local1dbLocker);

        }

        /// <summary>
        /// Adds every FileData in list to Queue under the same IdFolder, each with a new global
        /// Guid, inside one transaction committed after the loop.
        /// </summary>
        public void InsertIdFoldersAndFilesToQueue(ArrayList list, int IdFolder)
        {
            Monitor.Enter(MainForm.local1dbLocker);

            SQLiteTransaction transaction = connection_Local.BeginTransaction(); // this will make insertion fast

            for (int i = 0; i < list.Count; i++)
            {
                SQLiteCommand sqlcmd2 = new SQLiteCommand("INSERT INTO Queue (\r\n                IdQueue_Global,\r\n                IdFolders,\r\n                FullName\r\n                ) \r\n                VALUES (\r\n                @IdQueue_Global,\r\n                @IdFolders,\r\n                @FullName\r\n                )", connection_Local);
                // Only FullName is taken from each FileData; its other fields are not stored.
                string filename = ((FileData)list[i]).FullName;


                Guid guid = Guid.NewGuid();

                sqlcmd2.Parameters.Add("@IdQueue_Global", guid);

                sqlcmd2.Parameters.Add("@IdFolders", IdFolder);
                sqlcmd2.Parameters.Add("@FullName", filename);

                sqlcmd2.ExecuteNonQuery();
                sqlcmd2.Dispose();


            } // for каде што вообопшто ги внесувам сите            

            transaction.Commit();
            transaction.Dispose();

            Monitor.Exit(MainForm.local1dbLocker);
        }


        /// <summary>
        /// Reads the whole Queue table into QueueElement objects. The query has no ORDER BY, so the
        /// list is in whatever order SQLite returns the rows.
        /// </summary>
        public ArrayList GetQueueElementsArrayList()
        {
            Monitor.Enter(MainForm.local1dbLocker);

            ArrayList alQueue = new ArrayList();
            SQLiteCommand sqlcmd2 = new SQLiteCommand(" \r\nSELECT \r\nIdQueue, \r\nIdQueue_Global, \r\nIdFolders, \r\nFullName \r\nFROM Queue", connection_Local);

            SQLiteDataReader dr2 = sqlcmd2.ExecuteReader();
            while (dr2.Read())
            {
                QueueElement qe = new QueueElement();
                qe.IdQueue = (int)dr2.GetInt32(dr2.GetOrdinal("IdQueue"));
                qe.IdQueue_Global = dr2.GetGuid(dr2.GetOrdinal("IdQueue_Global"));
                qe.IdFolders = (int)dr2.GetInt32(dr2.GetOrdinal("IdFolders"));
                qe.FullName = (string)dr2.GetString(dr2.GetOrdinal("FullName"));

                alQueue.Add(qe);
            }
            dr2.Close();
            dr2.Dispose();
            sqlcmd2.Dispose();

            Monitor.Exit(MainForm.local1dbLocker);
            return alQueue;
        }




        public void DeleteAllPhotosFromDataBase(ArrayList arraylist)
        {

        }



        /// <summary>
        /// Maps 1 to 12 to the localised month name through GS. Any other number returns an empty
        /// string.
        /// </summary>
        public string GetMonths(int intMonth)
        {
            string strMonth = "";

            switch (intMonth)
            {
                case 1:
                    {
                        strMonth = MainForm.Instance.GS("month_January");
                        break;
                    }
                case 2:
                    {

                        strMonth = MainForm.Instance.GS("month_February");
                        break;
                    }
                case 3:
                    {

                        strMonth = MainForm.Instance.GS("month_March");
                        break;
                    }
                case 4:
                    {

                        strMonth = MainForm.Instance.GS("month_April");
                        break;
                    }
                case 5:
                    {

                        strMonth = MainForm.Instance.GS("month_May");
                        break;
                    }
                case 6:
                    {

                        strMonth = MainForm.Instance.GS("month_June");
                        break;
                    }
                case 7:
                    {

                        strMonth = MainForm.Instance.GS("month_July");
                        break;
                    }
                case 8:
                    {

                        strMonth = MainForm.Instance.GS("month_August");
                        break;
                    }
                case 9:
                    {

                        strMonth = MainForm.Instance.GS("month_September");
                        break;
                    }
                case 10:
                    {

                        strMonth = MainForm.Instance.GS("month_October");
                        break;
                    }
                case 11:
                    {

                        strMonth = MainForm.Instance.GS("month_November");
                        break;
                    }
                case 12:
                    {

                        strMonth = MainForm.Instance.GS("month_December");
                        break;
                    }


            }
            return strMonth;
        }





        /// <summary>
        /// Reads the column named IskomijParam from strTable rows where strParameterName equals
        /// value. Both names go into the SQL text; only value is a parameter, typed by dt. The
        /// column is cast to string, so it must hold text. With no match an empty string is
        /// returned; with several, the last row read wins.
        /// </summary>
        public string ReadStringValueFromTale(string strTable, string IskomijParam, string strParameterName, DbType dt, object value)
        {
            Monitor.Enter(MainForm.local1dbLocker);

            string value2 = "";
            SQLiteCommand sqlcmd2 = new SQLiteCommand("SELECT " + IskomijParam + "   FROM " + strTable + " WHERE " + strParameterName + " =@param", connection_Local);

            // The parameter is added with the DbType dt first, and the value is assigned on the
            // next line. ReadCountOfRows and ReadGUIDOfRow follow the same pattern.
            sqlcmd2.Parameters.Add("@param", dt);
            sqlcmd2.Parameters["@param"].Value = value;
            SQLiteDataReader dr2 = sqlcmd2.ExecuteReader();
            while (dr2.Read())
            {
                value2 = (string)dr2[IskomijParam];
            }
            dr2.Close();
            dr2.Dispose();
            sqlcmd2.Dispose();

            Monitor.Exit(MainForm.local1dbLocker);
            return value2;
        }

        /// <summary>
        /// Counts the rows of strTable where strParameterName equals value, under local1dbLocker.
        /// AddNewGroupFolderNode uses it to detect a RealName that is already taken.
        /// </summary>
        public int ReadCountOfRows(string strTable, string strParameterName, DbType dt, object value)
        {
            Monitor.Enter(MainForm.local1dbLocker);

            int readCount = -1;
            SQLiteCommand sqlcmd2 = new SQLiteCommand("SELECT COUNT(*) AS result " +
                " FROM " + strTable + " WHERE " + strParameterName + " =@param", connection_Local);


            sqlcmd2.Parameters.Add("@param", dt);
            sqlcmd2.Parameters["@param"].Value = value;
            SQLiteDataReader dr2 = sqlcmd2.ExecuteReader();
            while (dr2.Read())
            {
                readCount = dr2.GetInt32(dr2.GetOrdinal("result"));
            }
            dr2.Close();
            dr2.Dispose();
            sqlcmd2.Dispose();

            Monitor.Exit(MainForm.local1dbLocker);

            return readCount;
        }


        /// <summary>
        /// Returns IdFolders_Global of the matching row whatever strTable is, so the table must
        /// have that column. The value is read as a string and parsed with new Guid(string), so it
        /// must be Guid text. With no match, the default Guid from the declaration is returned.
        /// </summary>
        public Guid ReadGUIDOfRow(string strTable, string strParameterName, DbType dt, object value)
        {
            Monitor.Enter(MainForm.local1dbLocker);

            Guid readGuid = new Guid();
            SQLiteCommand sqlcmd2 = new SQLiteCommand("SELECT IdFolders_Global AS result " +
                " FROM " + strTable + " WHERE " + strParameterName + " =@param", connection_Local);


            sqlcmd2.Parameters.Add("@param", dt);
            sqlcmd2.Parameters["@param"].Value = value;
            SQLiteDataReader dr2 = sqlcmd2.ExecuteReader();
            while (dr2.Read())
            {
                readGuid = new Guid((string)dr2["result"]);
            }
            dr2.Close();
            dr2.Dispose();

            Monitor.Exit(MainForm.local1dbLocker);

            return readGuid;
        }





        /// <summary>
        /// Runs the same count as ReadCountOfRows but does not enter local1dbLocker; locking is
        /// left to the caller.
        /// </summary>
        public int ReadCountOfRowsForTransaction(string strTable, string strParameterName, DbType dt, object value)
        {
            int readCount = -1;
            SQLiteCommand sqlcmd2 = new SQLiteCommand("SELECT COUNT(*) AS result " +
                " FROM " + strTable + " WHERE " + strParameterName + " =@param", connection_Local);

            sqlcmd2.Parameters.Add("@param", dt);
            sqlcmd2.Parameters["@param"].Value = value;
            SQLiteDataReader dr2 = sqlcmd2.ExecuteReader();
            while (dr2.Read())
            {
                readCount = dr2.GetInt32(dr2.GetOrdinal("result"));
            }
            dr2.Close();
            dr2.Dispose();
            sqlcmd2.Dispose();

            return readCount;
        }
      
        /// <summary>
        /// Same query and result as ReadCountOfRowsForTransaction, also without entering
        /// local1dbLocker.
        /// </summary>
        public int ReadCountOfRows1(string strTable, string strParameterName, DbType dt, object value)
        {
            int readCount = -1;
            SQLiteCommand sqlcmd2 = new SQLiteCommand("SELECT COUNT(*) AS result " +
                " FROM " + strTable + " WHERE " + strParameterName + " =@param", connection_Local);


            sqlcmd2.Parameters.Add("@param", dt);
            sqlcmd2.Parameters["@param"].Value = value;
            SQLiteDataReader dr2 = sqlcmd2.ExecuteReader();
            while (dr2.Read())
            {
                readCount = dr2.GetInt32(dr2.GetOrdinal("result"));
            }
            dr2.Close();
            dr2.Dispose();
            sqlcmd2.Dispose();

            return readCount;
        }


        /// <summary>
        /// Removes one queue entry by IdQueue. Exceptions from the delete are ignored, so a failed
        /// delete passes without notice while the lock is still released.
        /// </summary>
        public void DeleteFromQueue(QueueElement qe)
        {
            Monitor.Enter(MainForm.local1dbLocker);

            SQLiteCommand sqlcmd2 = new SQLiteCommand("\r\n            DELETE FROM Queue WHERE IdQueue=@param;\r\n            ", connection_Local);


            sqlcmd2.Parameters.Add("@param", qe.IdQueue);
            try
            {
                sqlcmd2.ExecuteNonQuery();
            }
            catch
            { }
            sqlcmd2.Dispose();

            Monitor.Exit(MainForm.local1dbLocker);
        }



        /// <summary>
        /// Removes only the Folders row. Rows in Queue, Originals and CARCI that carry this
        /// IdFolders are left in place; DeleteFolder removes all four.
        /// </summary>
        public void DeleteFolder_FirstStep(int IdFolders)
        {
            Monitor.Enter(MainForm.local1dbLocker);



            SQLiteCommand sqlcmd2 = new SQLiteCommand("\r\n            DELETE FROM Folders WHERE IdFolders=@param;  \r\n            ", connection_Local);


            sqlcmd2.Parameters.Add("@param", IdFolders);

            sqlcmd2.ExecuteNonQuery();
            sqlcmd2.Dispose();

            Monitor.Exit(MainForm.local1dbLocker);
        }


        /// <summary>
        /// Deletes a folder, its rows in Queue, Originals and CARCI, and then the cached file
        /// derived from each of its CARCI rows' MD5.
        /// </summary>
        public void DeleteFolder(int IdFolders)
        {

            // The CARCI rows are read before the delete, because afterwards their MD5 values can
            // no longer be found.
            ArrayList al = SelectAllCARCIFromIdFoldersToArrayList(IdFolders);

            Monitor.Enter(MainForm.local1dbLocker);

            // One command text carries four DELETE statements; the dependent tables are cleared
            // before the Folders row itself.
            SQLiteCommand sqlcmd2 = new SQLiteCommand("\r\n            DELETE FROM Queue WHERE IdFolders=@param; \r\n            DELETE FROM Originals WHERE IdFolders=@param;  \r\n            DELETE FROM CARCI WHERE IdFolders=@param;  \r\n            DELETE FROM Folders WHERE IdFolders=@param;  \r\n            ", connection_Local);


            sqlcmd2.Parameters.Add("@param", IdFolders);

            sqlcmd2.ExecuteNonQuery();
            sqlcmd2.Dispose();

            Monitor.Exit(MainForm.local1dbLocker);



            // The cache files are deleted after the lock is released. Paths that do not exist are
            // skipped, and exceptions from File.Delete are ignored.
            for (int i = 0; i < al.Count; i++)
            {
                CARCIElement ce = (CARCIElement)al[i];

                
                // For each image, only the path GetFullNameOfCashedFile_old builds from its MD5
                // with these arguments is removed.
                string path = MainForm.Instance.GetFullNameOfCashedFile_old(ce.MD5, "_b", "qqq", "qqq");
                if (File.Exists(path))
                {
                    try
                    {
                        File.Delete(path);
                    }
                    catch
                    {
                    }
                }
            }
        }


        /// <summary>
        /// Empties CARCI, Originals, Queue, Folders and OriginalFiles in one command; the tables
        /// themselves remain. Cached files on disk are not touched.
        /// </summary>
        public void CleanAllImagesFromDB()
        {
            Monitor.Enter(MainForm.local1dbLocker);

            SQLiteCommand sqlcmd2 = new SQLiteCommand("DELETE FROM CARCI; DELETE FROM Originals; DELETE FROM Queue; DELETE FROM Folders; DELETE FROM OriginalFiles;", connection_Local);
            sqlcmd2.ExecuteNonQuery();
            sqlcmd2.Dispose();

            Monitor.Exit(MainForm.local1dbLocker);
        }
}
}
