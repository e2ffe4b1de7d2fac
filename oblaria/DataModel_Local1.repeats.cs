// Repeats of declarations from DataModel_Local1.cs whose twins in the other copy of the source are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
partial class DataModel_Local1
{
        /// <summary>
        /// Returns one FolderNode per row in Folders, each created as ROOTGROUPFOLDERNODE whatever
        /// its IdUpperFolders, in the order SQLite returns the rows; an empty table gives an empty
        /// list. MainForm.local1dbLocker is taken here and released just before return, so other
        /// code taking that lock waits for the whole read.
        /// </summary>
        public System.Collections.ArrayList ReadRootFolderNodes()
        {
            System.Threading.Monitor.Enter(MainForm.local1dbLocker);
            System.Collections.ArrayList al = new System.Collections.ArrayList();

            // The correlated subquery counts Originals rows per folder; it has no alias, so it
            // comes back as the eleventh column, ordinal 10. The commented-out constant and block
            // below it are not executed.
            SQLiteCommand command = new SQLiteCommand(@" 
SELECT 
IdFolders, 
IdFolders_Global, 
IdUpperFolders, 
RealName, 
FullPath, 
VirtualName, 
CreatedDate, 
Type ,
npp,
opened, 

( 
SELECT COUNT(*) AS NumberOfImages FROM Originals WHERE IdFolders = fff.IdFolders 
)


--5 AS NumberOfImages
/*( 
SELECT COUNT(*) AS NumberOfImages FROM Originals WHERE IdFolders = fff.IdFolders 
) */ 

FROM Folders fff"
        , this.connection_Local);

            if (ConnectionState.Open != this.connection_Local.State)
            {
            }
            SQLiteDataReader reader = command.ExecuteReader();

            while (reader.Read())
            {
                FolderNode temp_FN = new FolderNode(FolderNodeTypes.ROOTGROUPFOLDERNODE);
                temp_FN.IdFolders = reader.GetInt32(reader.GetOrdinal("IdFolders"));
                temp_FN.guidID = reader.GetGuid(reader.GetOrdinal("IdFolders_Global"));
                temp_FN.IdUpperFolders = reader.GetInt32(reader.GetOrdinal("IdUpperFolders"));
                temp_FN.RealName = reader.GetString(reader.GetOrdinal("RealName"));
                temp_FN.FullFolderPath = (string)reader.GetString(reader.GetOrdinal("FullPath"));
                temp_FN.VirtualName = reader.GetString(reader.GetOrdinal("VirtualName"));
                // A CreatedDate that cannot be read as a date becomes the current time, so one bad
                // value does not stop the loop.
                try
                {
                    temp_FN.CreatedDate = reader.GetDateTime(reader.GetOrdinal("CreatedDate"));
                }
                catch (Exception ex)
                {
                    temp_FN.CreatedDate = System.DateTime.Now;
                }
                temp_FN.Type = reader.GetString(reader.GetOrdinal("Type"));
                temp_FN.npp = reader.GetInt32(reader.GetOrdinal("npp"));
                temp_FN.opened = (reader.GetInt32(reader.GetOrdinal("opened")));
                // chacked follows opened: only the value 1 sets it true; 0 or any other value
                // leaves it false.
                temp_FN.chacked = false;
                if (temp_FN.opened == 1) { temp_FN.chacked = true; }

                // Read by position because the count column has no name.
                temp_FN.NumberOfImages = reader.GetInt32(10);
                al.Add(temp_FN);

            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            System.Threading.Monitor.Exit(MainForm.local1dbLocker);
            return al;
        }
}
}
