/*
 * Runs one mosaic-building pass and supplies the color-distance measures used to rank candidate
 * tiles. methodCreationOfMosaic loads the tile index and deals source cell ids round-robin into
 * the work lists ar1 to ar8. It then raises bool_isBegin1 and blocks until
 * bool_Is777ThreadsFinishFlag becomes true. When isDeleteDubles is on, it reassigns tiles level by
 * level so that nearby cells avoid repeating the same image MD5. It then writes every cell to
 * output.xml and clears the running flag. The two distance methods return summed squared
 * differences over l, a and b components between sampled regions and a CellImage's stored values.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace oblaria
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Blocks its caller for the whole run, including one-second sleeps while waiting on the
        /// finish flag and before the output file is moved, so it suits a background thread. The
        /// objNewFileToAdd argument is not read here.
        /// </summary>
        public void methodCreationOfMosaic(object objNewFileToAdd)
        {
            MainForm.Instance.WriteLogFile1("1"); ;
            // Upper bound on how many best images are kept: eight for each cell in the square of
            // side 2r+1 around a cell. With a checked radius of 3 that is 8 * 7 * 7 = 392.
            intMaxZizeOfBestImages = 8 * ((GetCheckedMaxRadius() * 2 + 1) * (GetCheckedMaxRadius() * 2 + 1));
            MainForm.Instance.WriteLogFile1("2");
            // Each stage publishes its status text through GS and resets the shared progress
            // fields.
            strStatusOfCraationOfMosaic = GS("str_Step1");
            this.progressbarCreation_max = 1;
            this.progressbarCreation_current = 0;


            MainForm.Instance.WriteLogFile1("3");

            strStatusOfCraationOfMosaic = GS("str_Step2");
            this.progressbarCreation_max = 1;
            this.progressbarCreation_current = 0;

            MainForm.Instance.WriteLogFile1("4");

            LoadIndexFile();
            MainForm.Instance.WriteLogFile1("5");
            // The cap reads cellImages_2x2Box after LoadIndexFile has run, allowing at most eight
            // per indexed tile. With 20 tiles the bound drops to 160.
            if (this.cellImages_2x2Box.Count * 8 < this.intMaxZizeOfBestImages)
            { this.intMaxZizeOfBestImages = this.cellImages_2x2Box.Count * 8; }
            MainForm.Instance.WriteLogFile1("6");
            // The hard ceiling of 500 applies after the tile-count cap, so a radius of 5 (8 * 121
            // = 968) still ends at 500.
            if (this.intMaxZizeOfBestImages > 500) { this.intMaxZizeOfBestImages = 500; }

            this.progressbarCreation_max = 1;
            this.progressbarCreation_current = 0;
            // Cached radius, used later for the neighborhood window during duplicate removal.
            intGetMaxRadius = GetCheckedMaxRadius();

            int int1 = 0;
            int int2 = 0;
            // int1 counts source blocks that are both included and shown. It becomes the progress
            // maximum for the worker phase and, plus one, for the duplicate phase.
            foreach (KeyValuePair<int, SourceMiniCell> pair in AllSourceBlocks_dict)
            {
                int compId = pair.Key;
                SourceMiniCell sourceCell = pair.Value;
                if (sourceCell.includeToList_Black_or_white_exc && sourceCell.isShow1) { int1++; }
            }

            this.strStatusOfCraationOfMosaic = GS("str_Step3");

            // Shared state is reset before dealing work; bool_isBegin1 stays false until every
            // list is filled.
            this.int_counterForProgressBar1 = 0;
            this.stackForNewAddedFiles2.Clear();
            this.bool_isBegin1 = false;

            // Fresh lists each run, so ids from an earlier mosaic are not carried over. int3
            // cycles from 1 to intProcessorCount and picks the list, and only the values 1 through
            // 8 have a list.
            this.ar1 = new ArrayList();
            this.ar2 = new ArrayList();
            this.ar3 = new ArrayList();
            this.ar4 = new ArrayList();
            this.ar5 = new ArrayList();
            this.ar6 = new ArrayList();
            this.ar7 = new ArrayList();
            this.ar8 = new ArrayList();
            int int3 = 0;
            MainForm.Instance.WriteLogFile1("s6");
            // Deals ids round-robin: with intProcessorCount 3, successive ids go to ar1, ar2, ar3,
            // ar1 and so on.
            for (int ii = 0; ii < this.array_SourceMiniCells2_FirstLevel_ids.Count; ii++)
            {
                int baseId = (int)MainForm.Instance.array_SourceMiniCells2_FirstLevel_ids[ii];
                SCellSimpleObj2 baseObj = MainForm.Instance.dict_SourceMiniCells2_simple[baseId];


                // A split first-level cell contributes the ids in arrayList_WithAllSplittedCells
                // instead of its own id.
                if (baseObj.bool_firstLevel_and_Splitted)
                {
                    ArrayList arrayForChild1 = baseObj.GetAllSCell2Fromcurrent(this.dict_SourceMiniCells2_simple);
                    for (int c1 = 0; c1 < baseObj.arrayList_WithAllSplittedCells.Count; c1++)
                    {
                        int id2 = (int)baseObj.arrayList_WithAllSplittedCells[c1];
                        SCellSimpleObj2 obj2 = this.dict_SourceMiniCells2_simple[id2];


                        int3++;


                        if (int3 == 1) { this.ar1.Add(obj2.id); }
                        if (int3 == 2) { this.ar2.Add(obj2.id); }
                        if (int3 == 3) { this.ar3.Add(obj2.id); }
                        if (int3 == 4) { this.ar4.Add(obj2.id); }
                        if (int3 == 5) { this.ar5.Add(obj2.id); }
                        if (int3 == 6) { this.ar6.Add(obj2.id); }
                        if (int3 == 7) { this.ar7.Add(obj2.id); }
                        if (int3 == 8) { this.ar8.Add(obj2.id); }


                        // Wraps the counter after the last list in use, so the cycle continues
                        // across parent cells rather than restarting for each one.
                        if (this.intProcessorCount == int3) { int3 = 0; }


                    }
                    arrayForChild1.Clear();
                }
                else
                {


                    int3++;
                    if (int3 == 1) { this.ar1.Add(baseObj.id); }
                    if (int3 == 2) { this.ar2.Add(baseObj.id); }
                    if (int3 == 3) { this.ar3.Add(baseObj.id); }
                    if (int3 == 4) { this.ar4.Add(baseObj.id); }
                    if (int3 == 5) { this.ar5.Add(baseObj.id); }
                    if (int3 == 6) { this.ar6.Add(baseObj.id); }
                    if (int3 == 7) { this.ar7.Add(baseObj.id); }
                    if (int3 == 8) { this.ar8.Add(baseObj.id); }
                    if (this.intProcessorCount == int3) { int3 = 0; }
                }
            }

            MainForm.Instance.WriteLogFile1("s1");
            // Marks the work lists as complete; the finish flag is cleared just below, before the
            // wait starts.
            this.bool_isBegin1 = true;


            this.progressbarCreation_current = 0;
            this.progressbarCreation_max = int1;
            this.bool_Is777ThreadsFinishFlag = false;

            // Polls once a second until the finish flag becomes true. Nothing in this method sets
            // it, so the loop ends only when other code does.
            while (!this.bool_Is777ThreadsFinishFlag)
            {
                System.Threading.Thread.Sleep(1000);
            }
            MainForm.Instance.WriteLogFile1("s2");
            if (this.isDeleteDubles)
            {
                // Seeded from the clock, so the fallback choice below differs between runs.
                Random ran = new Random((int)DateTime.Now.Ticks);
                MainForm.Instance.WriteLogFile1("s7");
                this.strStatusOfCraationOfMosaic = GS("str_Step4");
                MainForm.Instance.WriteLogFile1("s8");

                this.progressbarCreation_max = int1 + 1;
                MainForm.Instance.WriteLogFile1("z");

                this.progressbarCreation_current = 0;
                // Level 1 is skipped. Each level from 2 up to maxLevel is handled on its own, so
                // repeats are avoided only among cells of the same level.
                for (int l = 2; l <= this.maxLevel; l++) //for levels > 1
                {

                    MainForm.Instance.WriteLogFile1("z1");
                    ArrayList array = new ArrayList();
                    foreach (KeyValuePair<int, SCellSimpleObj2> pair in this.dict_SourceMiniCells2_simple)
                    {
                        int key = pair.Key;
                        SCellSimpleObj2 scellSimple = MainForm.Instance.dict_SourceMiniCells2_simple[key];
                        // Takes unsplit, shown cells of level l and clears their previous picks,
                        // so a cell not yet processed in this pass never blocks a candidate
                        // through a stale MD5.
                        if (!scellSimple.bool_firstLevel_and_Splitted)
                        if (scellSimple.isShow1)
                        if (scellSimple.level == l)
                        {
                            scellSimple.newIdMD5 = "";
                            scellSimple.newMD5_user_selected = "";
                            scellSimple.newCARCIId = -1;
                            scellSimple.newid = -1;


                            array.Add(scellSimple);
                        }
                    }
                    MyComparerSCellSimpleObj2 myComparerSCellSimpleObj2_1 = new MyComparerSCellSimpleObj2();
                    // The sort order fixes priority: earlier cells keep their first-choice tiles
                    // and later cells must avoid them.
                    array.Sort(myComparerSCellSimpleObj2_1);
                    for (int j = 0; j < array.Count; j++)
                    {

                        int2++;
                        // int2 runs across all levels, so progress is cumulative against int1 + 1.
                        this.progressbarCreation_current = int2;
                        MainForm.Instance.WriteLogFile1("x_1");
                        SCellSimpleObj2 sCellSimpleObj2_1 = (SCellSimpleObj2)array[j];

                        MainForm.Instance.WriteLogFile1("x_2");

                        sCellSimpleObj2_1.isSelected = true;
                        bool flag_continue = false;

                        // i walks the cell's candidate indices in stored order. The array must
                        // hold at least one entry, since index 0 is read before any length check.
                        int i = 0;
                        while (!flag_continue)
                        {
                            MainForm.Instance.WriteLogFile1("x_3");
                            int num4 = sCellSimpleObj2_1.array[i];
                            int newCARCIId = ((CellImage)this.cellImages_2x2Box[num4]).IdCARCI;
                            string MD5String = ((CellImage)this.cellImages_2x2Box[num4]).MD5;
                            flag_continue = true;
                            {
                                int int10 = 0;


                                int int11 = 0;
                                // The window half-width is the radius times the square root of
                                // two, plus one. A radius of 5 gives (int)7.07 + 1 = 8.
                                int int12 = (int)((float)this.intGetMaxRadius * Math.Sqrt(2.0)) + 1;

                                if (l == 2)
                                    if (this.bool_max_radius_for_1level)
                                    {
                                        // At level 2 with bool_max_radius_for_1level, GetMaxRadius
                                        // is used instead, with 2 more added and a floor of 35. A
                                        // radius of 10 gives 14 + 1 + 2 = 17, which is raised to
                                        // 35.
                                        int12 = (int)((float)this.GetMaxRadius() * Math.Sqrt(2.0)) + 1 + 2;
                                        if (int12 < 35) int12 = 35;
                                    }
                                int11 = 0;
                                for (; int11 < array.Count; int11++)
                                {
                                    SCellSimpleObj2 sCellSimpleObj2_2 = (SCellSimpleObj2)array[int11];
                                    // Scans every cell of this level whose x and y both fall
                                    // within int12 of the current cell, the current cell included.
                                    if (sCellSimpleObj2_2.intXOfLevel >= sCellSimpleObj2_1.intXOfLevel - int12 && sCellSimpleObj2_2.intXOfLevel <= sCellSimpleObj2_1.intXOfLevel + int12 && sCellSimpleObj2_2.intYOfLevel >= sCellSimpleObj2_1.intYOfLevel - int12)
                                        if (sCellSimpleObj2_2.intYOfLevel <= sCellSimpleObj2_1.intYOfLevel + int12)
                                        {
                                            int10++;
                                            // A cell in the window already holding this
                                            // candidate's MD5 rejects the candidate, so the branch
                                            // below moves on to the next index.
                                            if ((sCellSimpleObj2_2.isSelected = true) & sCellSimpleObj2_2.newIdMD5 == ((CellImage)this.cellImages_2x2Box[num4]).MD5)
                                            {
                                                flag_continue = false;
                                            }
                                        }
                                }

                                // On reaching the last candidate, the cell takes a random one
                                // without checking neighbors. Random.Next excludes its upper
                                // bound, so the draw covers indices 0 to Length - 2, and a
                                // one-element array always yields 0.
                                if (i == sCellSimpleObj2_1.array.Length - 1)
                                {
                                    flag_continue = true;
                                    int num6 = ran.Next(0, sCellSimpleObj2_1.array.Length - 1);
                                    num4 = sCellSimpleObj2_1.array[num6];
                                    sCellSimpleObj2_1.newid = num4;
                                    flag_continue = true;
                                    sCellSimpleObj2_1.isSelected = true;
                                    sCellSimpleObj2_1.newIdMD5 = ((CellImage)this.cellImages_2x2Box[num4]).MD5;
                                    sCellSimpleObj2_1.newMD5_user_selected = ((CellImage)this.cellImages_2x2Box[num4]).MD5;
                                }
                                else
                                {
                                    // No cell in the window uses this MD5, so the candidate is
                                    // accepted and its MD5 becomes visible to later cells in the
                                    // sorted list.
                                    if (flag_continue)
                                    {
                                        sCellSimpleObj2_1.newid = num4;
                                        sCellSimpleObj2_1.isSelected = true;
                                        sCellSimpleObj2_1.newIdMD5 = ((CellImage)this.cellImages_2x2Box[num4]).MD5;
                                        sCellSimpleObj2_1.newMD5_user_selected = ((CellImage)this.cellImages_2x2Box[num4]).MD5;
                                    }
                                    else i++;

                                }
                            }

                        }

                    }
                }
            }


            // Written whether or not duplicate removal ran, and covers every cell in
            // dict_SourceMiniCells2_simple, split or not.
            string str1 = GetCurrentApplicationDataFolder_SAVE() + "\\output.xml";

            {
                string str2 = GetCurrentApplicationDataFolder_SAVE() + "\\output_temp.xml";
                System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                System.Xml.XmlElement newChild = xmlDocument.CreateElement("root");
                System.Xml.XmlElement xmlElement2 = xmlDocument.CreateElement("data");
                xmlElement2.SetAttribute("v", "1.0");
                int num8 = 0;
                foreach (KeyValuePair<int, SCellSimpleObj2> pair in this.dict_SourceMiniCells2_simple)
                {
                    SCellSimpleObj2 value = pair.Value;
                    num8++;
                    System.Xml.XmlElement xmlElement3 = xmlDocument.CreateElement("cellimage");
                    xmlElement3.SetAttribute("counter", num8.ToString());
                    // This attribute is replaced by the later SetAttribute of the same name, so
                    // the file stores value.level unchanged.
                    xmlElement3.SetAttribute("level", (value.level - 1).ToString());
                    xmlElement3.SetAttribute("x", value.intXOfLevel.ToString());
                    xmlElement3.SetAttribute("y", value.intYOfLevel.ToString());
                    xmlElement3.SetAttribute("currentraznost", value.currentraznost.ToString());
                    xmlElement3.SetAttribute("intOtnositKoord_x", value.intOtnositKoord_x.ToString());
                    xmlElement3.SetAttribute("intOtnositKoord_y", value.intOtnositKoord_y.ToString());
                    xmlElement3.SetAttribute("intXOfLevel", value.intXOfLevel.ToString());
                    xmlElement3.SetAttribute("intYOfLevel", value.intYOfLevel.ToString());
                    xmlElement3.SetAttribute("level", value.level.ToString());
                    xmlElement3.SetAttribute("minimumwidth", value.minimumwidth.ToString());
                    xmlElement3.SetAttribute("newid", value.newid.ToString());
                    xmlElement3.SetAttribute("src_global_x", value.src_global_x.ToString());
                    xmlElement3.SetAttribute("src_global_y", value.src_global_y.ToString());
                    xmlElement3.SetAttribute("src_h", value.src_h.ToString());
                    xmlElement3.SetAttribute("src_w", value.src_w.ToString());
                    xmlElement3.SetAttribute("src_x", value.src_x.ToString());
                    xmlElement3.SetAttribute("src_y", value.src_y.ToString());
                    xmlElement3.SetAttribute("fatherid", value.fatherid.ToString());
                    xmlElement2.AppendChild(xmlElement3);
                }
                num8 = 0;
                newChild.AppendChild(xmlElement2);
                xmlDocument.AppendChild(newChild);
                if (str1.Length > 0)
                {
                    try
                    {

                        // Saves to the temporary file first and replaces output.xml only after
                        // that save succeeds, so a failed save leaves the previous output.xml
                        // untouched.
                        if (System.IO.File.Exists(str2)) System.IO.File.Delete(str2);
                        xmlDocument.Save(str2);
                        if (System.IO.File.Exists(str1)) System.IO.File.Delete(str1);
                        System.Threading.Thread.Sleep(1000);
                        System.IO.File.Move(str2, str1);
                    }
                    catch (Exception ex)
                    {
                        // Save errors are only logged; the steps after this block still run.
                        MainForm.Instance.WriteLogFile1("output save failed: " + ex.Message);
                    }
                }


                // Runs after the save attempt regardless of its outcome, then clears the running
                // flag.
                this.SentandGetURLData("4");
                this.boolStartCreationOfMosaicFactoryRunning_2 = false;
                MainForm.Instance.WriteLogFile1("zzzz");
            }

        }
        /// <summary>
        /// Squared distance between four sampled colors and a tile's L1..L4, A1..A4 and B1..B4
        /// values, with obj1up, obj1down, obj2up and obj2down paired with indices 1 to 4. No square
        /// root is taken, which leaves the ranking order unchanged.
        /// </summary>
        public double GetDecartovoLength2x2_(ColorMetric obj1up, ColorMetric obj1down, ColorMetric obj2up, ColorMetric obj2down, CellImage p)
        {
            // Mode 1 compares lightness only.
            if (this.int_modeisOnlyLights == 1)
            {
                int int1 = obj1up.l - p.L1;
                int int2 = obj1down.l - p.L2;
                int int3 = obj2up.l - p.L3;
                int int4 = obj2down.l - p.L4;
                return (double)(int1 * int1 + int2 * int2 + int3 * int3 + int4 * int4);
            }

            // Mode 0 weights all twelve differences equally.
            if (this.int_modeisOnlyLights == 0)
            {
                int int1 = obj1up.l - p.L1;
                int int2 = obj1down.l - p.L2;
                int int3 = obj2up.l - p.L3;
                int int4 = obj2down.l - p.L4;
                int int5 = obj1up.a - p.A1;
                int int6 = obj1down.a - p.A2;
                int int7 = obj2up.a - p.A3;
                int int8 = obj2down.a - p.A4;
                int int9 = obj1up.b - p.B1;
                int int10 = obj1down.b - p.B2;
                int int11 = obj2up.b - p.B3;
                int int12 = obj2down.b - p.B4;
                return (double)(int1 * int1 + int2 * int2 + int3 * int3 + int4 * int4 + int5 * int5 + int6 * int6 + int7 * int7 + int8 * int8 + int9 * int9 + int10 * int10 + int11 * int11 + int12 * int12);
            }


            // Any other mode halves the a and b differences by integer division before squaring,
            // which truncates toward zero and cuts their weight to about a quarter. An a
            // difference of 7 becomes 3 and adds 9 instead of 49.
            int int13 = 2;
            int int14 = obj1up.l - p.L1;
            int int15 = obj1down.l - p.L2;
            int int16 = obj2up.l - p.L3;
            int int17 = obj2down.l - p.L4;
            int int18 = (obj1up.a - p.A1) / int13;
            int int19 = (obj1down.a - p.A2) / int13;
            int int20 = (obj2up.a - p.A3) / int13;
            int int21 = (obj2down.a - p.A4) / int13;
            int int22 = (obj1up.b - p.B1) / int13;
            int int23 = (obj1down.b - p.B2) / int13;
            int int24 = (obj2up.b - p.B3) / int13;
            int int25 = (obj2down.b - p.B4) / int13;
            int int26 = int14 * int14 + int15 * int15 + int16 * int16 + int17 * int17 + int18 * int18 + int19 * int19 + int20 * int20 + int21 * int21 + int22 * int22 + int23 * int23 + int24 * int24 + int25 * int25;
            return (double)int26;
        }

        /// <summary>
        /// The same measure over a 3x3 grid: 27 squared differences between the nine l, a and b
        /// values and the tile's L1..L9, A1..A9 and B1..B9, with no mode switch.
        /// </summary>
        public double GetDecartovoLength3x3_short(short l1, short l2, short l3, short l4, short l5, short l6, short l7, short l8, short l9, short a1, short a2, short a3, short a4, short a5, short a6, short a7, short a8, short a9, short b1, short b2, short b3, short b4, short b5, short b6, short b7, short b8, short b9, CellImage p)
        {

            // Each short is widened to int before subtracting, so l1 = 50 against L1 = 47 adds 9
            // to the sum.
            int int1 = (int)l1 - p.L1;
            int int2 = (int)l2 - p.L2;
            int int3 = (int)l3 - p.L3;
            int int4 = (int)l4 - p.L4;

            int int5 = (int)l5 - p.L5;
            int int6 = (int)l6 - p.L6;
            int int7 = (int)l7 - p.L7;
            int int8 = (int)l8 - p.L8;
            int int9 = (int)l9 - p.L9;

            int int10 = (int)a1 - p.A1;
            int int11 = (int)a2 - p.A2;
            int int12 = (int)a3 - p.A3;
            int int13 = (int)a4 - p.A4;

            int int14 = (int)a5 - p.A5;
            int int15 = (int)a6 - p.A6;
            int int16 = (int)a7 - p.A7;
            int int17 = (int)a8 - p.A8;
            int int18 = (int)a9 - p.A9;

            int int19 = (int)b1 - p.B1;
            int int20 = (int)b2 - p.B2;
            int int21 = (int)b3 - p.B3;
            int int22 = (int)b4 - p.B4;

            int int23 = (int)b5 - p.B5;
            int int24 = (int)b6 - p.B6;
            int int25 = (int)b7 - p.B7;
            int int26 = (int)b8 - p.B8;
            int int27 = (int)b9 - p.B9;


            return (double)(

                int1 * int1 +
                int2 * int2 +
                int3 * int3 +
                int4 * int4 +

                int5 * int5 +
                int6 * int6 +
                int7 * int7 +
                int8 * int8 +
                int9 * int9 +


                int10 * int10 +
                int11 * int11 +
                int12 * int12 +
                int13 * int13 +

                int14 * int14 +
                int15 * int15 +
                int16 * int16 +
                int17 * int17 +
                int18 * int18 +

                int19 * int19 +
                int20 * int20 +
                int21 * int21 +
                int22 * int22 +

                int23 * int23 +
                int24 * int24 +
                int25 * int25 +
                int26 * int26 +
                int27 * int27
                );

        }

    }
}
