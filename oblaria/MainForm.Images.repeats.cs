// Repeats of declarations from MainForm.Images.cs whose twins in the other copy of the source are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
partial class MainForm
{
        private void InitZoomValueStrings1()
        {
            ShutterSpeedStrings = new System.Collections.ArrayList();
            SutterSpeedValueItem svalue = new SutterSpeedValueItem();
            
            // The first eleven entries run from 1/10000 down to 1/100000, all faster than the
            // 1/8000 entry that follows them, so the list is not in ascending order.
            // GetStringOfZoom1 scans every entry, so the order only matters when two entries are
            // equally close.
            svalue.value = 0.0001;
            svalue.name = "1/10000";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.00008;
            svalue.name = "1/12500";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.0000625;
            svalue.name = "1/16000";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.00005;
            svalue.name = "1/20000";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.00004;
            svalue.name = "1/25000";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.00003125;
            svalue.name = "1/32000";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.000025;
            svalue.name = "1/40000";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.00002;
            svalue.name = "1/50000";
            ShutterSpeedStrings.Add(svalue);

            // Values whose fractions do not end in decimal, such as 1/60000, are rounded literals.
            // A double keeps only about 15 to 17 significant digits, so the longer digit strings
            // on the 1/60 and 1/30 entries further down have no extra effect.
            svalue.value = 0.0000166666666666667;
            svalue.name = "1/60000";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.0000125;
            svalue.name = "1/80000";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.00001;
            svalue.name = "1/100000";
            ShutterSpeedStrings.Add(svalue);
            
            // From 1/8000 upward the list rises steadily, each value roughly 1.25 to 1.28 times
            // the one before (0.000125, then 0.00015625, then 0.0002).
            svalue.value = 0.000125;
            svalue.name = "1/8000";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.00015625;
            svalue.name = "1/6400";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.0002;
            svalue.name = "1/5000";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.00025;
            svalue.name = "1/4000";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.0003125;
            svalue.name = "1/3200";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.0004;
            svalue.name = "1/2500";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.0005;
            svalue.name = "1/2000";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.000625;
            svalue.name = "1/1600";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.0008;
            svalue.name = "1/1250";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.001;
            svalue.name = "1/1000";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.00125;
            svalue.name = "1/800";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.0015625;
            svalue.name = "1/640";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.002;
            svalue.name = "1/500";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.0025;
            svalue.name = "1/400";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.003125;
            svalue.name = "1/320";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.004;
            svalue.name = "1/250";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.005;
            svalue.name = "1/200";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.00625;
            svalue.name = "1/160";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.008;
            svalue.name = "1/125";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.01;
            svalue.name = "1/100";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.0125;
            svalue.name = "1/80";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.01666666666666666666;
            svalue.name = "1/60";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.02;
            svalue.name = "1/50";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.025;
            svalue.name = "1/40";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.0333333333333333333;
            svalue.name = "1/30";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.04;
            svalue.name = "1/25";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.05;
            svalue.name = "1/20";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.0666666666666666667;
            svalue.name = "1/15";
            ShutterSpeedStrings.Add(svalue);

            // 1/13 is the one entry between 1/15 and 1/10; its value 0.0769230769230769 is 1/13
            // rounded to the digits shown.
            svalue.value = 0.0769230769230769;
            svalue.name = "1/13";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.1;
            svalue.name = "1/10";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.125;
            svalue.name = "1/8";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.1666666666666666667;
            svalue.name = "1/6";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.2;
            svalue.name = "1/5";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.25;
            svalue.name = "1/4";
            ShutterSpeedStrings.Add(svalue);

            // From 0.3 seconds the labels use a double-quote mark instead of a fraction, with
            // whole seconds before the mark and tenths after it: 0.3 is 0"3 and 1.3 is 1"3. Whole
            // values put the mark before the number for 1 and 2 ("1, "2) and after it from 4 on
            // (4", 60").
            svalue.value = 0.3;
            svalue.name = "0\"3";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.4;
            svalue.name = "0\"4";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.5;
            svalue.name = "0\"5";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.6;
            svalue.name = "0\"6";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 0.8;
            svalue.name = "0\"8";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 1.0;
            svalue.name = "\"1";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 1.3;
            svalue.name = "1\"3";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 1.6;
            svalue.name = "1\"6";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 2.0;
            svalue.name = "\"2";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 2.5;
            svalue.name = "2\"5";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 3.2;
            svalue.name = "3\"2";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 4.0;
            svalue.name = "4\"";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 5.0;
            svalue.name = "5\"";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 6.0;
            svalue.name = "6\"";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 8.0;
            svalue.name = "8\"";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 10.0;
            svalue.name = "10\"";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 13.0;
            svalue.name = "13\"";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 15.0;
            svalue.name = "15\"";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 20.0;
            svalue.name = "20\"";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 25.0;
            svalue.name = "25\"";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 30.0;
            svalue.name = "30\"";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 40.0;
            svalue.name = "40\"";
            ShutterSpeedStrings.Add(svalue);

            svalue.value = 50.0;
            svalue.name = "50\"";
            ShutterSpeedStrings.Add(svalue);

            // 60 seconds is the largest entry, so any input above 60 resolves to the 60" label.
            svalue.value = 60.0;
            svalue.name = "60\"";
            ShutterSpeedStrings.Add(svalue);
            

        }
        /// <summary>
        /// Returns the label of the entry whose value is nearest to currentvalue, found by a linear
        /// scan over all entries. Example: 0.007 is 0.00075 from the 1/160 entry (0.00625) and
        /// 0.001 from 1/125 (0.008), so "1/160" is returned. InitZoomValueStrings1 must have run
        /// first; an empty list makes the final lookup at index 0 throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string GetStringOfZoom1(double currentvalue )
        {
            int resultpos = 0;
            // The starting difference of one million is replaced by the first entry that is
            // closer. If no entry is within that distance, or currentvalue is NaN so every
            // comparison is false, the index stays 0 and "1/10000" is returned.
            double diffbaze = 1000000;
            int indexofelement = 0;
            for (int i = 0; i < ShutterSpeedStrings.Count; i++)
            {
                SutterSpeedValueItem itemel = new SutterSpeedValueItem();
                itemel = (SutterSpeedValueItem)ShutterSpeedStrings[i];
                // The strict less-than keeps the earlier entry when two entries are equally close,
                // so for ties the list order decides.
                if (Math.Abs(itemel.value - currentvalue) < diffbaze)
                {
                    diffbaze=Math.Abs(itemel.value - currentvalue);
                    indexofelement = i;
                }
            }
            resultpos = indexofelement;
            return ((SutterSpeedValueItem)ShutterSpeedStrings[resultpos]).name;
        }
}
}
