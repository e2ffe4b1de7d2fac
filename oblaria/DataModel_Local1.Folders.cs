/*
 * Reads every row of the local Folders table into a list of FolderNode objects, each created as a
 * root group folder node, and attaches to each a count of its rows in Originals. Access to the
 * local database is serialized by holding the shared lock object on MainForm while the query runs.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Threading;

using System.Windows.Forms;


using Finisar.SQLite;

namespace oblaria
{
    public partial class DataModel_Local1
    {
        //================================================



        public ArrayList ReadRootFolderNodes()
        {
            // Other code that locks the same object waits until this read finishes and the lock is
            // released at the end.
            Monitor.Enter(MainForm.local1dbLocker);

            ArrayList listFolderNode = new ArrayList();
            // The count subquery has no outer alias, so it is read by position as the eleventh
            // column, index 10; the commented-out SQL after it is ignored by SQLite.
            SQLiteCommand sqlcmd2 = new SQLiteCommand(" \r\n" +
"SELECT \r\n" +
"IdFolders, \r\n" +
"IdFolders_Global, \r\n" +
"IdUpperFolders, \r\n" +
"RealName, \r\n" +
"FullPath, \r\n" +
"VirtualName, \r\n" +
"CreatedDate, \r\n" +
"Type ,\r\n" +
"npp,\r\n" +
"opened, \r\n" +
"\r\n"+
"( \r\n" +
"SELECT COUNT(*) AS NumberOfImages FROM Originals WHERE IdFolders = fff.IdFolders \r\n" +
")\r\n" +
"\r\n"+
"\r\n"+
"--5 AS NumberOfImages\r\n"+
"/*( \r\n" +
"SELECT COUNT(*) AS NumberOfImages FROM Originals WHERE IdFolders = fff.IdFolders \r\n" +
") */ \r\n" +
"\r\n" +
"FROM Folders fff", connection_Local);




            SQLiteDataReader dr2 = sqlcmd2.ExecuteReader();
            while (dr2.Read())
            {
                FolderNode qe = new FolderNode(FolderNodeTypes.ROOTGROUPFOLDERNODE);
                qe.IdFolders = (int)dr2.GetInt32(dr2.GetOrdinal("IdFolders"));
                qe.guidID = dr2.GetGuid(dr2.GetOrdinal("IdFolders_Global"));
                qe.IdUpperFolders = (int)dr2.GetInt32(dr2.GetOrdinal("IdUpperFolders"));
                qe.RealName = (string)dr2.GetString(dr2.GetOrdinal("RealName"));
                qe.FullFolderPath = (string)dr2.GetString(dr2.GetOrdinal("FullPath"));
                qe.VirtualName = (string)dr2.GetString(dr2.GetOrdinal("VirtualName"));
                // If CreatedDate cannot be read as a date, the current time is used instead.
                try
                {
                    qe.CreatedDate = (DateTime)dr2.GetDateTime(dr2.GetOrdinal("CreatedDate"));
                }
                catch
                {
                    qe.CreatedDate = DateTime.Now;
                }
                qe.Type = (string)dr2.GetString(dr2.GetOrdinal("Type"));
                qe.npp = (int)dr2.GetInt32(dr2.GetOrdinal("npp"));
                qe.opened = (int)dr2.GetInt32(dr2.GetOrdinal("opened"));
                qe.chacked = false;
                // Only an opened value of 1 marks the node checked.
                if (qe.opened == 1)
                {
                    qe.chacked = true;
                }
                // Adding a column before the subquery would shift this index.
                qe.NumberOfImages = (int)dr2.GetInt32(10);
                qe.NumberOfImages.ToString();

                listFolderNode.Add(qe);
            }
            dr2.Close();
            dr2.Dispose();
            sqlcmd2.Dispose();

            // The list is new on each call and is empty when Folders has no rows.
            Monitor.Exit(MainForm.local1dbLocker);
            return listFolderNode;
        }
    }
}
