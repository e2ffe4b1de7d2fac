/*
 * Matches source cells to their best tile using eight workers that run on separate threads. Each
 * worker drains its own list of keys (ar1 to ar8) into dict_SourceMiniCells2_simple. For each key
 * it passes the cell's color_matrix to Get_ID_OfBestBlockForBoxColors_short, takes element 0 of
 * the returned array as the chosen tile index, and copies that tile's MD5 and IdCARCI from
 * cellImages_2x2Box onto the cell. All workers share one progress counter. Each worker clears its
 * own running flag when it ends, and any worker that then sees all eight flags false sets
 * bool_Is777ThreadsFinishFlag, so all eight flags must be true before any worker starts.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace oblaria
{
  public partial class MainForm : System.Windows.Forms.Form
  {
	 /// <summary>
	 /// MatchCellsOfList1 to MatchCellsOfList8 share the same body and differ only in which list
	 /// arN they drain and which boolFRunning_N they clear. Each cell in ar1 gets its best-matching
	 /// tile recorded on its SCellSimpleObj2 entry.
	 /// </summary>
	 public void MatchCellsOfList1()
	 {
		// Count is read on every pass, and the list is cleared only after the loop ends. For
		// example, if ar1 holds 3 keys, there are 3 passes and the shared counter grows by 3.
		for ( int i = 0; i < ar1.Count; i++ )
		{
		   // All eight workers bump this one counter, so progressbarCreation_current reflects
		   // cells handled across every list, not just this one.
		   int_counterForProgressBar1 += 1;
		   progressbarCreation_current = int_counterForProgressBar1;
		   // Each element must be an int key into dict_SourceMiniCells2_simple. A key that appears
		   // in two lists is matched twice, by two workers writing to the same entry.
		   int posI = (int)ar1[ i ];
		   SCellSimpleObj2 mcDest_I = dict_SourceMiniCells2_simple[ posI ];
		   // The whole result array is kept on the cell, and its first element is the tile index
		   // used for the four lookups below.
		   mcDest_I.array = this.Get_ID_OfBestBlockForBoxColors_short(mcDest_I.color_matrix);
		   mcDest_I.newid = mcDest_I.array[0];
		   mcDest_I.newIdMD5 = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).MD5;
		   // The user-selected MD5 starts out equal to the matched tile's MD5, so both fields hold
		   // the same value until something changes the user choice.
		   mcDest_I.newMD5_user_selected = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).MD5;
		   mcDest_I.newCARCIId = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).IdCARCI;
		}
		// After clearing, running this worker again does no matching and only clears its flag and
		// repeats the finish check.
		ar1.Clear();
		// The flag is cleared only after every cell in the list has been written, so seeing it
		// false means this list's results are complete.
		boolFRunning_1 = false;
		// A full fence: the cleared flag is seen by the other workers before their flags are read,
		// so when the last two finish together, at least one of them sees both flags cleared.
		System.Threading.Thread.MemoryBarrier();
		// The non-short-circuit & reads all eight flags every time, but it gives the same result
		// as &&: true only when every flag is false.
		if (
		  ( boolFRunning_1 == false ) &
		  ( boolFRunning_2 == false ) &
		  ( boolFRunning_3 == false ) &
		  ( boolFRunning_4 == false ) &
		  ( boolFRunning_5 == false ) &
		  ( boolFRunning_6 == false ) &
		  ( boolFRunning_7 == false ) &
		  ( boolFRunning_8 == false 
		  )
		 )
		{
		   // These methods only ever set this flag to true, so it stays true until something else
		   // resets it for the next run.
		   bool_Is777ThreadsFinishFlag = true;
		}
	 }

	 /// <summary>
	 /// Same steps as MatchCellsOfList1, for ar2 and boolFRunning_2.
	 /// </summary>
	 public void MatchCellsOfList2()
	 {
		// Iterates ar2 exactly as MatchCellsOfList1 iterates ar1, sharing the same progress
		// counter.
		for ( int i = 0; i < ar2.Count; i++ )
		{
		   int_counterForProgressBar1 += 1;
		   progressbarCreation_current = int_counterForProgressBar1;
		   int posI = (int)ar2[ i ];
		   SCellSimpleObj2 mcDest_I = dict_SourceMiniCells2_simple[ posI ];
		   mcDest_I.array = this.Get_ID_OfBestBlockForBoxColors_short(mcDest_I.color_matrix);
		   mcDest_I.newid = mcDest_I.array[0];
		   mcDest_I.newIdMD5 = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).MD5;
		   mcDest_I.newMD5_user_selected = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).MD5;
		   mcDest_I.newCARCIId = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).IdCARCI;
		}
		ar2.Clear();
		// Clearing boolFRunning_2 before the fence and the check follows the same order as worker
		// 1, so this worker can also be the one that detects completion.
		boolFRunning_2 = false;
		System.Threading.Thread.MemoryBarrier();
		if (
		  ( boolFRunning_1 == false ) &
		  ( boolFRunning_2 == false ) &
		  ( boolFRunning_3 == false ) &
		  ( boolFRunning_4 == false ) &
		  ( boolFRunning_5 == false ) &
		  ( boolFRunning_6 == false ) &
		  ( boolFRunning_7 == false ) &
		  ( boolFRunning_8 == false 
		  )
		 )
		{
		   // Any of the eight workers can end up setting this, whichever finishes last and sees
		   // every flag cleared.
		   bool_Is777ThreadsFinishFlag = true;
		}
	 }

	 /// <summary>
	 /// Same steps as MatchCellsOfList1, for ar3 and boolFRunning_3.
	 /// </summary>
	 public void MatchCellsOfList3()
	 {
		// An empty ar3 skips the loop, so this worker goes straight to clearing its flag.
		for ( int i = 0; i < ar3.Count; i++ )
		{
		   int_counterForProgressBar1 += 1;
		   progressbarCreation_current = int_counterForProgressBar1;
		   int posI = (int)ar3[ i ];
		   SCellSimpleObj2 mcDest_I = dict_SourceMiniCells2_simple[ posI ];
		   mcDest_I.array = this.Get_ID_OfBestBlockForBoxColors_short(mcDest_I.color_matrix);
		   mcDest_I.newid = mcDest_I.array[0];
		   mcDest_I.newIdMD5 = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).MD5;
		   mcDest_I.newMD5_user_selected = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).MD5;
		   mcDest_I.newCARCIId = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).IdCARCI;
		}
		ar3.Clear();
		// If boolFRunning_3 were left true, no worker could ever see all flags false and the
		// finish flag would never be set.
		boolFRunning_3 = false;
		System.Threading.Thread.MemoryBarrier();
		if (
		  ( boolFRunning_1 == false ) &
		  ( boolFRunning_2 == false ) &
		  ( boolFRunning_3 == false ) &
		  ( boolFRunning_4 == false ) &
		  ( boolFRunning_5 == false ) &
		  ( boolFRunning_6 == false ) &
		  ( boolFRunning_7 == false ) &
		  ( boolFRunning_8 == false 
		  )
		 )
		{
		   // This worker may set the finish flag even though it started before others, as long as
		   // it is the one that sees all eight flags cleared.
		   bool_Is777ThreadsFinishFlag = true;
		}
	 }

	 /// <summary>
	 /// Same steps as MatchCellsOfList1, for ar4 and boolFRunning_4.
	 /// </summary>
	 public void MatchCellsOfList4()
	 {
		// Works ar4 with the same per-cell steps, writing results onto dictionary entries rather
		// than into the list.
		for ( int i = 0; i < ar4.Count; i++ )
		{
		   int_counterForProgressBar1 += 1;
		   progressbarCreation_current = int_counterForProgressBar1;
		   int posI = (int)ar4[ i ];
		   SCellSimpleObj2 mcDest_I = dict_SourceMiniCells2_simple[ posI ];
		   mcDest_I.array = this.Get_ID_OfBestBlockForBoxColors_short(mcDest_I.color_matrix);
		   mcDest_I.newid = mcDest_I.array[0];
		   mcDest_I.newIdMD5 = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).MD5;
		   mcDest_I.newMD5_user_selected = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).MD5;
		   mcDest_I.newCARCIId = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).IdCARCI;
		}
		ar4.Clear();
		// The flag goes false only after ar4 has been emptied.
		boolFRunning_4 = false;
		System.Threading.Thread.MemoryBarrier();
		if (
		  ( boolFRunning_1 == false ) &
		  ( boolFRunning_2 == false ) &
		  ( boolFRunning_3 == false ) &
		  ( boolFRunning_4 == false ) &
		  ( boolFRunning_5 == false ) &
		  ( boolFRunning_6 == false ) &
		  ( boolFRunning_7 == false ) &
		  ( boolFRunning_8 == false 
		  )
		 )
		{
		   bool_Is777ThreadsFinishFlag = true;
		}
	 }

	 /// <summary>
	 /// Same steps as MatchCellsOfList1, for ar5 and boolFRunning_5.
	 /// </summary>
	 public void MatchCellsOfList5()
	 {
		// Works ar5 in the same way, adding to the shared counter once per key.
		for ( int i = 0; i < ar5.Count; i++ )
		{
		   int_counterForProgressBar1 += 1;
		   progressbarCreation_current = int_counterForProgressBar1;
		   int posI = (int)ar5[ i ];
		   SCellSimpleObj2 mcDest_I = dict_SourceMiniCells2_simple[ posI ];
		   mcDest_I.array = this.Get_ID_OfBestBlockForBoxColors_short(mcDest_I.color_matrix);
		   mcDest_I.newid = mcDest_I.array[0];
		   mcDest_I.newIdMD5 = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).MD5;
		   mcDest_I.newMD5_user_selected = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).MD5;
		   mcDest_I.newCARCIId = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).IdCARCI;
		}
		ar5.Clear();
		// This clears only worker 5's flag. The finish check below still reads all eight.
		boolFRunning_5 = false;
		System.Threading.Thread.MemoryBarrier();
		if (
		  ( boolFRunning_1 == false ) &
		  ( boolFRunning_2 == false ) &
		  ( boolFRunning_3 == false ) &
		  ( boolFRunning_4 == false ) &
		  ( boolFRunning_5 == false ) &
		  ( boolFRunning_6 == false ) &
		  ( boolFRunning_7 == false ) &
		  ( boolFRunning_8 == false 
		  )
		 )
		{
		   bool_Is777ThreadsFinishFlag = true;
		}
	 }

	 /// <summary>
	 /// Same steps as MatchCellsOfList1, for ar6 and boolFRunning_6.
	 /// </summary>
	 public void MatchCellsOfList6()
	 {
		// Works ar6 in the same way.
		for ( int i = 0; i < ar6.Count; i++ )
		{
		   int_counterForProgressBar1 += 1;
		   progressbarCreation_current = int_counterForProgressBar1;
		   int posI = (int)ar6[ i ];
		   SCellSimpleObj2 mcDest_I = dict_SourceMiniCells2_simple[ posI ];
		   mcDest_I.array = this.Get_ID_OfBestBlockForBoxColors_short(mcDest_I.color_matrix);
		   mcDest_I.newid = mcDest_I.array[0];
		   mcDest_I.newIdMD5 = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).MD5;
		   mcDest_I.newMD5_user_selected = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).MD5;
		   mcDest_I.newCARCIId = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).IdCARCI;
		}
		ar6.Clear();
		// Worker 6 reports completion by clearing this flag, following the same order as the other
		// workers.
		boolFRunning_6 = false;
		System.Threading.Thread.MemoryBarrier();
		if (
		  ( boolFRunning_1 == false ) &
		  ( boolFRunning_2 == false ) &
		  ( boolFRunning_3 == false ) &
		  ( boolFRunning_4 == false ) &
		  ( boolFRunning_5 == false ) &
		  ( boolFRunning_6 == false ) &
		  ( boolFRunning_7 == false ) &
		  ( boolFRunning_8 == false 
		  )
		 )
		{
		   bool_Is777ThreadsFinishFlag = true;
		}
	 }

	 /// <summary>
	 /// Same steps as MatchCellsOfList1, for ar7 and boolFRunning_7.
	 /// </summary>
	 public void MatchCellsOfList7()
	 {
		// Works ar7 in the same way.
		for ( int i = 0; i < ar7.Count; i++ )
		{
		   int_counterForProgressBar1 += 1;
		   progressbarCreation_current = int_counterForProgressBar1;
		   int posI = (int)ar7[ i ];
		   SCellSimpleObj2 mcDest_I = dict_SourceMiniCells2_simple[ posI ];
		   mcDest_I.array = this.Get_ID_OfBestBlockForBoxColors_short(mcDest_I.color_matrix);
		   mcDest_I.newid = mcDest_I.array[0];
		   mcDest_I.newIdMD5 = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).MD5;
		   mcDest_I.newMD5_user_selected = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).MD5;
		   mcDest_I.newCARCIId = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).IdCARCI;
		}
		ar7.Clear();
		// Worker 7 reports completion by clearing this flag.
		boolFRunning_7 = false;
		System.Threading.Thread.MemoryBarrier();
		if (
		  ( boolFRunning_1 == false ) &
		  ( boolFRunning_2 == false ) &
		  ( boolFRunning_3 == false ) &
		  ( boolFRunning_4 == false ) &
		  ( boolFRunning_5 == false ) &
		  ( boolFRunning_6 == false ) &
		  ( boolFRunning_7 == false ) &
		  ( boolFRunning_8 == false 
		  )
		 )
		{
		   bool_Is777ThreadsFinishFlag = true;
		}
	 }

	 /// <summary>
	 /// Same steps as MatchCellsOfList1, for ar8 and boolFRunning_8.
	 /// </summary>
	 public void MatchCellsOfList8()
	 {
		// Works ar8, the last of the eight lists, in the same way.
		for ( int i = 0; i < ar8.Count; i++ )
		{
		   int_counterForProgressBar1 += 1;
		   progressbarCreation_current = int_counterForProgressBar1;
		   int posI = (int)ar8[ i ];
		   SCellSimpleObj2 mcDest_I = dict_SourceMiniCells2_simple[ posI ];
		   mcDest_I.array = this.Get_ID_OfBestBlockForBoxColors_short(mcDest_I.color_matrix);
		   mcDest_I.newid = mcDest_I.array[0];
		   mcDest_I.newIdMD5 = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).MD5;
		   mcDest_I.newMD5_user_selected = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).MD5;
		   mcDest_I.newCARCIId = ( ( CellImage )cellImages_2x2Box[ mcDest_I.array[0] ] ).IdCARCI;
		}
		ar8.Clear();
		// Worker 8 reports completion by clearing this flag. Its order in the check below is not
		// tied to when it finishes.
		boolFRunning_8 = false;
		System.Threading.Thread.MemoryBarrier();
		if (
		  ( boolFRunning_1 == false ) &
		  ( boolFRunning_2 == false ) &
		  ( boolFRunning_3 == false ) &
		  ( boolFRunning_4 == false ) &
		  ( boolFRunning_5 == false ) &
		  ( boolFRunning_6 == false ) &
		  ( boolFRunning_7 == false ) &
		  ( boolFRunning_8 == false 
		  )
		 )
		{
		   // Set by whichever worker first sees all eight flags cleared. A worker that ends
		   // earlier skips this line.
		   bool_Is777ThreadsFinishFlag = true;
		}
	 }



    /// <summary>
    /// Frees the form's designer-held components before releasing the form itself.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Components are disposed only on an explicit Dispose call, when disposing is true, and only
      // if the container exists.
      if (disposing && components != null)
      {
        components.Dispose();
      }

      // The base form's cleanup runs in every case, whether or not components were disposed.
      base.Dispose(disposing);
    }
  }
}
