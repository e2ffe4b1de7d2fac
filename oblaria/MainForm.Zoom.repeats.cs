// Repeats of declarations from MainForm.Zoom.cs whose twins in the other copy of the source are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
partial class MainForm
{


        /// <summary>
        /// Lists the files in the directory held by the path field, filtered by checkFile on each
        /// extension when Extensions is set, and descends into subdirectories when Recursive is
        /// true. A missing starting directory throws, while errors during listing are swallowed and
        /// whatever was already collected is returned.
        /// </summary>
        public System.Collections.ArrayList getFiles()
        {
            DirectoryInfo source = new DirectoryInfo(path);
            FileInfo[] allfiles;
            DirectoryInfo[] subDirs;

            // Collect results here
            System.Collections.ArrayList Results = new System.Collections.ArrayList();

            // Ensure all info is correct
            if (!source.Exists)
            {
                throw new Exception("Source directory doesn't exist: " + path);
            }

            try
            {
                // Fetch all files	
                allfiles = source.GetFiles();
                // A failure anywhere in this block jumps to the empty catch, so the directory
                // contributes only the files added before it, and the subdirectory step still
                // runs.
                foreach (FileInfo file in allfiles)
                {
                    if (Extensions != null)
                    {
                        if (checkFile(file.Extension))
                        {
                            Results.Add(new FileData(file.FullName, file.Name, file.Extension, file.Length, file.DirectoryName));
                        }
                    }
                    else
                    {
                        Results.Add(new FileData(file.FullName, file.Name, file.Extension, file.Length, file.DirectoryName));
                    }
                }
            }
            catch{}

            allfiles = null;

            // Without Recursive, only the top directory's own files are returned.
            if (!Recursive)
            {
                return Results;
            }

            try
            {
                subDirs = source.GetDirectories();
                foreach (DirectoryInfo dir in subDirs)
                {
                    // path is overwritten to pass each subdirectory to the recursive call and is
                    // not restored, so after a recursive listing it holds the last directory
                    // visited rather than the starting one.
                    path = dir.FullName;
                    System.Collections.ArrayList Got = new System.Collections.ArrayList();
                    // If a nested call throws, for example because a subdirectory vanished after
                    // GetDirectories, the catch below ends this loop and the remaining sibling
                    // subdirectories are skipped.
                    Got = getFiles();
                    for (int ii = 0; ii < Got.Count; ii++)
                    {
                        FileData fdget;
                        fdget = (FileData)Got[ii];
                        // Each nested result is copied into a new FileData and appended in order:
                        // the files of this directory come first, then each subdirectory's files,
                        // depth first.
                        Results.Add(new FileData(fdget.FullName, fdget.Name, fdget.Extension, fdget.Length, fdget.Folder));
                    }
                }
            }
            catch{}

            subDirs = null;
            source = null;


            return Results;
        }




		/// <summary>
		/// Adds 26 zoom entries in ascending order, from 1:20 up to 15:1, where each value is the
		/// ratio written as a factor. For example, 1:8 gives 1/8 = 0.125 and 3:1 gives 3.
		/// </summary>
		void InitZoomValueStrings()
		{
			ZoomValueStrings = new System.Collections.ArrayList();

			ZoomValueItem ddd;

			ddd = new ZoomValueItem();
			// Values below 1 are 1/n written as double literals, for example 1:15 is 1/15 ≈
			// 0.0667. Steps are finest at the reduced end, and above 10:1 the list jumps straight
			// to 15:1.
			ddd.value = 0.05;
			ddd.name = "1:20";
			ZoomValueStrings.Add(ddd);
			ddd.value = 0.06666666666666667;
			ddd.name = "1:15";
			ZoomValueStrings.Add(ddd);
			ddd.value = 0.07142857142857142;
			ddd.name = "1:14";
			ZoomValueStrings.Add(ddd);
			ddd.value = 0.07692307692307693;
			ddd.name = "1:13";
			ZoomValueStrings.Add(ddd);

			ddd.value = 0.08333333333333333;
			ddd.name = "1:12";
			ZoomValueStrings.Add(ddd);
			ddd.value = 0.09090909090909091;
			ddd.name = "1:11";
			ZoomValueStrings.Add(ddd);
			ddd.value = 0.1;
			ddd.name = "1:10";
			ZoomValueStrings.Add(ddd);
			ddd.value = 0.1111111111111111;
			ddd.name = "1:9";
			ZoomValueStrings.Add(ddd);

			ddd.value = 0.125;
			ddd.name = "1:8";
			ZoomValueStrings.Add(ddd);
			ddd.value = 0.14285714285714285;
			ddd.name = "1:7";
			ZoomValueStrings.Add(ddd);
			ddd.value = 0.16666666666666666;
			ddd.name = "1:6";
			ZoomValueStrings.Add(ddd);
			ddd.value = 0.2;
			ddd.name = "1:5";
			ZoomValueStrings.Add(ddd);

			ddd.value = 0.25;
			ddd.name = "1:4";
			ZoomValueStrings.Add(ddd);
			ddd.value = 0.3333333333333333;
			ddd.name = "1:3";
			ZoomValueStrings.Add(ddd);
			ddd.value = 0.5;
			ddd.name = "1:2";
			ZoomValueStrings.Add(ddd);
			ddd.value = 1;
			ddd.name = "1:1";
			ZoomValueStrings.Add(ddd);

			ddd.value = 2;
			ddd.name = "2:1";
			ZoomValueStrings.Add(ddd);
			ddd.value = 3;
			ddd.name = "3:1";
			ZoomValueStrings.Add(ddd);
			ddd.value = 4;
			ddd.name = "4:1";
			ZoomValueStrings.Add(ddd);
			ddd.value = 5;
			ddd.name = "5:1";
			ZoomValueStrings.Add(ddd);

			ddd.value = 6;
			ddd.name = "6:1";
			ZoomValueStrings.Add(ddd);
			ddd.value = 7;
			ddd.name = "7:1";
			ZoomValueStrings.Add(ddd);
			ddd.value = 8;
			ddd.name = "8:1";
			ZoomValueStrings.Add(ddd);
			ddd.value = 9;
			ddd.name = "9:1";
			ZoomValueStrings.Add(ddd);

			ddd.value = 10;
			ddd.name = "10:1";
			ZoomValueStrings.Add(ddd);
			ddd.value = 15;
			ddd.name = "15:1";
			ZoomValueStrings.Add(ddd);
		}
}
}
