/*
 * Builds a mosaic layout on a grid of cells, masterImagePixels, where each placed picture fills a
 * block of six cells. A block is either three wide by two tall (numberOfMassive 3, output type 3)
 * or two wide by three tall (output type 2), and is anchored at its top-left cell, the only cell
 * of the block with a nonzero intCurrentIdOfMain. GetFullMiddleColorForRGBCorrection stores each
 * block's mean colour on its anchor, and GetRGBraznost_old then measures how far the six cells
 * stray from that mean, so it must run second. CreateArrayOfOutputImages turns every anchor into
 * an OutputImage sorted by that spread and writes each entry's index into numberOfOi on all six
 * cells. GetPermission reads those indices to find the same picture repeated nearby, and the two
 * IsItGoodInserting methods test whether a placement would leave a one-cell gap in a row.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace oblaria
{
    /// <summary>
    /// Основной класс - целевая картинка
    /// </summary>
    public class MasterImage2
    {

        public String fullname; //путь к основной картинке
        /// <summary>
        /// Every loop below runs x from 0 to width - 1 over masterImagePixels and y from 0 to
        /// height - 1, so these two values must not exceed the grid's dimensions.
        /// </summary>
        public int width;   //ширина
        public int height;  //высота
        public Bitmap data; //исходная картинка в bmp

        public Bitmap[] dataWithZoom;
        /// <summary>
        /// Номер изображения по порядку из списка имен
        /// </summary>
        public int id;
        /// <summary>
        /// Матрица пикселов исходной картинки. В неё будут заносится характеристики выходного изображения
        /// </summary>
        public MasterImagePixel[,] masterImagePixels;
        /// <summary>
        /// Массив выбранных пригодных изображений для составления коллажа. При вычислении переменная сбрасывается в нуль
        /// </summary>
        public MasterImagePixel[] goodImages;
        /// <summary>
        /// Счетчик пригодных для вклеивания изображений.
        /// При инициализации обнуляется.
        /// При карте пикселов - корректируется.
        /// </summary>
        public int numberOfGoodImages;
        /// <summary>
        /// Процентное содержаниехорошего изображения в общей картинке.
        /// Устанавливается в форме Layout.
        /// Используется как константа.
        /// </summary>
        public int intGoodImages100 = 100;

        /// <summary>
        /// Число ок изображений модели 2x3
        /// </summary> 
        public int numberOfOutputImages2x3;
        /// <summary>
        /// Число ок изображений модели 3x2
        /// </summary>
        public int numberOfOutputImages3x2;
        /// <summary>
        /// Всего изображений
        /// </summary>
        public int numberOfImages;
        /// <summary>
        /// Полноразмерное изображение для отображения без дергания
        /// </summary>
        public Bitmap bmpFullSizeBitmap;
        /// <summary>
        /// Картинка уже в размере формы
        /// </summary>
        public Bitmap bmpResizedBitmap;

        public void MathMultiPhoto(CellImage[] piks3x2, int numberOfImages3x2, System.Windows.Forms.ProgressBar progressbar)
        {

        }

        public void GetArrayOfGoodImages(int x, int y, int type, System.Collections.ArrayList piks3x2, int numberOfImages2x3, System.Windows.Forms.ProgressBar progressbar)
        {

        }


        /// <summary>
        /// Условия для вставки 3х2
        /// </summary>
        public bool IsItGoodInsertingVertical(int x, int y)
        { 
            // Keep the current busy flags of the two cells so they can be put back afterwards,
            // leaving the grid as it was.
            int r1 = masterImagePixels[x, y].busy;
            int r2 = masterImagePixels[x + 1, y].busy;

            bool allowGood = true;
            // Mark the two cells a 2-wide block would take in row y as busy, for this test only.
            masterImagePixels[x, y].busy = 1;
            masterImagePixels[x + 1, y].busy = 1;
            // The whole row y is scanned, not just the cells near x, for a free cell with busy
            // cells on both sides, a one-cell gap that neither a 2-wide nor a 3-wide block can
            // fill. Any such gap, including one that was already there, makes the result false.
            // Example: row busy 1,0,0,0,1 with x = 2 becomes 1,0,1,1,1, so i = 1 is a lone free
            // cell and the method returns false. Only row y is checked, and x + 1 must be below
            // width.
            for (int i = 1; i < width - 1; i++)
            {
                // i runs from 1 to width - 2, so i - 1 and i + 1 stay inside the row; the
                // non-short-circuit & evaluates all three tests every time.
                if ((masterImagePixels[i, y].busy == 0) & (masterImagePixels[i + 1, y].busy == 1) & (masterImagePixels[i - 1, y].busy == 1))
                {
                    allowGood = false;
                }

            }
            // Restore the saved flags before returning, so the test has no lasting effect on busy.
            masterImagePixels[x, y].busy = r1;
            masterImagePixels[x + 1, y].busy = r2;
            return allowGood;
        }


        /// <summary>
        /// Основной метод расчета среднего цвета
        /// </summary>
        public void GetFullMiddleColorForRGBCorrection()
        {
            // Only anchor cells with a nonzero intCurrentIdOfMain are processed, and the other
            // five cells are reached by offsets from the anchor, so every block must lie fully
            // inside the grid or indexing throws.
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    if (masterImagePixels[x, y].intCurrentIdOfMain != 0)
                    {
                        // Type 3 block: cells x..x+2 by y..y+1. Integer division truncates: red
                        // values 10, 20, 30, 40, 50, 61 sum to 211, and 211 / 6 stores 35 in
                        // fullmiddleR.
                        if (masterImagePixels[x, y].numberOfMassive == 3)
                        {
                            int sumr = 0; int sumg = 0; int sumb = 0;
                            sumr += masterImagePixels[x, y].middleR; sumr += masterImagePixels[x + 1, y].middleR; sumr += masterImagePixels[x, y + 1].middleR; sumr += masterImagePixels[x + 1, y + 1].middleR; sumr += masterImagePixels[x + 2, y].middleR; sumr += masterImagePixels[x + 2, y + 1].middleR;
                            sumg += masterImagePixels[x, y].middleG; sumg += masterImagePixels[x + 1, y].middleG; sumg += masterImagePixels[x, y + 1].middleG; sumg += masterImagePixels[x + 1, y + 1].middleG; sumg += masterImagePixels[x + 2, y].middleG; sumg += masterImagePixels[x + 2, y + 1].middleG;
                            sumb += masterImagePixels[x, y].middleB; sumb += masterImagePixels[x + 1, y].middleB; sumb += masterImagePixels[x, y + 1].middleB; sumb += masterImagePixels[x + 1, y + 1].middleB; sumb += masterImagePixels[x + 2, y].middleB; sumb += masterImagePixels[x + 2, y + 1].middleB;
                            masterImagePixels[x, y].fullmiddleR = sumr / 6; masterImagePixels[x, y].fullmiddleG = sumg / 6; masterImagePixels[x, y].fullmiddleB = sumb / 6;
                        }
                        else
                        {
                            // Any numberOfMassive other than 3 is treated as a 2-wide, 3-tall
                            // block covering cells x..x+1 by y..y+2.
                            int sumr = 0; int sumg = 0; int sumb = 0;
                            sumr += masterImagePixels[x, y].middleR; sumr += masterImagePixels[x + 1, y].middleR; sumr += masterImagePixels[x, y + 1].middleR; sumr += masterImagePixels[x + 1, y + 1].middleR; sumr += masterImagePixels[x, y + 2].middleR; sumr += masterImagePixels[x + 1, y + 2].middleR;
                            sumg += masterImagePixels[x, y].middleG; sumg += masterImagePixels[x + 1, y].middleG; sumg += masterImagePixels[x, y + 1].middleG; sumg += masterImagePixels[x + 1, y + 1].middleG; sumg += masterImagePixels[x, y + 2].middleG; sumg += masterImagePixels[x + 1, y + 2].middleG;
                            sumb += masterImagePixels[x, y].middleB; sumb += masterImagePixels[x + 1, y].middleB; sumb += masterImagePixels[x, y + 1].middleB; sumb += masterImagePixels[x + 1, y + 1].middleB; sumb += masterImagePixels[x, y + 2].middleB; sumb += masterImagePixels[x + 1, y + 2].middleB;
                            masterImagePixels[x, y].fullmiddleR = sumr / 6; masterImagePixels[x, y].fullmiddleG = sumg / 6; masterImagePixels[x, y].fullmiddleB = sumb / 6;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Основной метод расчета разницы до и после RGB коррекции
        /// </summary>
        public void GetRGBraznost_old()
        {
            // Reads fullmiddleR/G/B from each anchor instead of recomputing them, so
            // GetFullMiddleColorForRGBCorrection must have run first.
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    if (masterImagePixels[x, y].intCurrentIdOfMain !=0)
                    {
                        if (masterImagePixels[x, y].numberOfMassive == 3)
                        {
                            int fullsredr = masterImagePixels[x, y].fullmiddleR; int fullsredg = masterImagePixels[x, y].fullmiddleG; int fullsredb = masterImagePixels[x, y].fullmiddleB;
                            int sredr1 = masterImagePixels[x, y].middleR; int sredr2 = masterImagePixels[x + 1, y].middleR; int sredr3 = masterImagePixels[x, y + 1].middleR; int sredr4 = masterImagePixels[x + 1, y + 1].middleR; int sredr5 = masterImagePixels[x + 2, y].middleR; int sredr6 = masterImagePixels[x + 2, y + 1].middleR;
                            int sredg1 = masterImagePixels[x, y].middleG; int sredg2 = masterImagePixels[x + 1, y].middleG; int sredg3 = masterImagePixels[x, y + 1].middleG; int sredg4 = masterImagePixels[x + 1, y + 1].middleG; int sredg5 = masterImagePixels[x + 2, y].middleG; int sredg6 = masterImagePixels[x + 2, y + 1].middleG;
                            int sredb1 = masterImagePixels[x, y].middleB; int sredb2 = masterImagePixels[x + 1, y].middleB; int sredb3 = masterImagePixels[x, y + 1].middleB; int sredb4 = masterImagePixels[x + 1, y + 1].middleB; int sredb5 = masterImagePixels[x + 2, y].middleB; int sredb6 = masterImagePixels[x + 2, y + 1].middleB;
                            // raznost is the sum over the six cells of the Euclidean RGB distance
                            // between each cell's middle colour and the block mean. Example: mean
                            // (100, 100, 100), one cell at (103, 104, 100) and five exactly at the
                            // mean give sqrt(9 + 16) = 5, so raznost is 5; a uniform block scores
                            // 0.
                            double raznost = Math.Sqrt((fullsredr - sredr1) * (fullsredr - sredr1) + (fullsredg - sredg1) * (fullsredg - sredg1) + (fullsredb - sredb1) * (fullsredb - sredb1)) + Math.Sqrt((fullsredr - sredr2) * (fullsredr - sredr2) + (fullsredg - sredg2) * (fullsredg - sredg2) + (fullsredb - sredb2) * (fullsredb - sredb2)) + Math.Sqrt((fullsredr - sredr3) * (fullsredr - sredr3) + (fullsredg - sredg3) * (fullsredg - sredg3) + (fullsredb - sredb3) * (fullsredb - sredb3)) + Math.Sqrt((fullsredr - sredr4) * (fullsredr - sredr4) + (fullsredg - sredg4) * (fullsredg - sredg4) + (fullsredb - sredb4) * (fullsredb - sredb4)) + Math.Sqrt((fullsredr - sredr5) * (fullsredr - sredr5) + (fullsredg - sredg5) * (fullsredg - sredg5) + (fullsredb - sredb5) * (fullsredb - sredb5)) + Math.Sqrt((fullsredr - sredr6) * (fullsredr - sredr6) + (fullsredg - sredg6) * (fullsredg - sredg6) + (fullsredb - sredb6) * (fullsredb - sredb6));

                            // The cast truncates, so a spread of 5.9 is stored as 5.
                            masterImagePixels[x, y].raznost = (int)raznost;
                        }
                        else
                        {
                            // Same sum for the 2-wide, 3-tall layout, using the two cells below
                            // the anchor rather than the column to its right.
                            int fullsredr = masterImagePixels[x, y].fullmiddleR; int fullsredg = masterImagePixels[x, y].fullmiddleG; int fullsredb = masterImagePixels[x, y].fullmiddleB;
                            int sredr1 = masterImagePixels[x, y].middleR; int sredr2 = masterImagePixels[x + 1, y].middleR; int sredr3 = masterImagePixels[x, y + 1].middleR; int sredr4 = masterImagePixels[x + 1, y + 1].middleR; int sredr5 = masterImagePixels[x, y + 2].middleR; int sredr6 = masterImagePixels[x + 1, y + 2].middleR;
                            int sredg1 = masterImagePixels[x, y].middleG; int sredg2 = masterImagePixels[x + 1, y].middleG; int sredg3 = masterImagePixels[x, y + 1].middleG; int sredg4 = masterImagePixels[x + 1, y + 1].middleG; int sredg5 = masterImagePixels[x, y + 2].middleG; int sredg6 = masterImagePixels[x + 1, y + 2].middleG;
                            int sredb1 = masterImagePixels[x, y].middleB; int sredb2 = masterImagePixels[x + 1, y].middleB; int sredb3 = masterImagePixels[x, y + 1].middleB; int sredb4 = masterImagePixels[x + 1, y + 1].middleB; int sredb5 = masterImagePixels[x, y + 2].middleB; int sredb6 = masterImagePixels[x + 1, y + 2].middleB;
                            double raznost = Math.Sqrt((fullsredr - sredr1) * (fullsredr - sredr1) + (fullsredg - sredg1) * (fullsredg - sredg1) + (fullsredb - sredb1) * (fullsredb - sredb1)) + Math.Sqrt((fullsredr - sredr2) * (fullsredr - sredr2) + (fullsredg - sredg2) * (fullsredg - sredg2) + (fullsredb - sredb2) * (fullsredb - sredb2)) + Math.Sqrt((fullsredr - sredr3) * (fullsredr - sredr3) + (fullsredg - sredg3) * (fullsredg - sredg3) + (fullsredb - sredb3) * (fullsredb - sredb3)) + Math.Sqrt((fullsredr - sredr4) * (fullsredr - sredr4) + (fullsredg - sredg4) * (fullsredg - sredg4) + (fullsredb - sredb4) * (fullsredb - sredb4)) + Math.Sqrt((fullsredr - sredr5) * (fullsredr - sredr5) + (fullsredg - sredg5) * (fullsredg - sredg5) + (fullsredb - sredb5) * (fullsredb - sredb5)) + Math.Sqrt((fullsredr - sredr6) * (fullsredr - sredr6) + (fullsredg - sredg6) * (fullsredg - sredg6) + (fullsredb - sredb6) * (fullsredb - sredb6));

                            masterImagePixels[x, y].raznost = (int)raznost;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Метод формирования массива выходных изображений.
        /// Сначала -- массив формируется, и для каждого пиксела определяется принадлежность выходному изображению.
        /// Затем массив сортируется по разнице.
        /// И опять для каждого пиксела определяется принадлежность к outputimages.
        /// </summary>
        public OutputImage[] CreateArrayOfOutputImages(OutputImage[] oi, System.Windows.Forms.ProgressBar progressbar)
        {
            // The incoming oi is replaced by a new array of numberOfImages fresh OutputImage
            // objects, so callers must use the returned array. k counts the anchors found, and
            // more anchors than numberOfImages runs past the end of oi.
            int k = 0;
            oi = new OutputImage[numberOfImages];
            for (int i = 0; i < numberOfImages; i++)
            {
                oi[i] = new OutputImage();
            }

            //Первое предварительное формирование массива.
            //Разбивка всех изображений на 3х2 и 2х3
            for (int x = 0; x < width; x++)
            {
                // Cells are visited column by column, x outer and y inner, so before sorting the
                // entries follow that order.
                for (int y = 0; y < height; y++)
                {
                    if (masterImagePixels[x, y].intCurrentIdOfMain != 0)
                    {
                        // The entry takes its picture from ClonePik on the cell's
                        // CurrentCellImage, plus the colour, spread and position data copied
                        // below.
                        oi[k].pikofoutputimage = masterImagePixels[x, y].CurrentCellImage.ClonePik();
                        oi[k].fullmiddleR = masterImagePixels[x, y].fullmiddleR;
                        oi[k].fullmiddleG = masterImagePixels[x, y].fullmiddleG;
                        oi[k].fullmiddleB = masterImagePixels[x, y].fullmiddleB;
                        oi[k].X = x; oi[k].Y = y;
                        oi[k].width = masterImagePixels[x, y].width;
                        oi[k].height = masterImagePixels[x, y].height;
                        oi[k].fullname = masterImagePixels[x, y].fullname;
                        oi[k].id = masterImagePixels[x, y].id;
                        oi[k].raznost = masterImagePixels[x, y].raznost;
                        oi[k].selected = masterImagePixels[x, y].selected;
                        // Index k is written on all six cells of the block so that any cell, not
                        // just the anchor, leads to its OutputImage; type records the layout for
                        // the rewrite after sorting.
                        if (masterImagePixels[x, y].numberOfMassive == 3)
                        {
                            masterImagePixels[x, y].numberOfOi = k;
                            masterImagePixels[x + 1, y].numberOfOi = k;
                            masterImagePixels[x, y + 1].numberOfOi = k;
                            masterImagePixels[x + 1, y + 1].numberOfOi = k;
                            masterImagePixels[x + 2, y].numberOfOi = k;
                            masterImagePixels[x + 2, y + 1].numberOfOi = k;
                            oi[k].type = 3;
                            k++;
                        }
                        else
                        {
                            masterImagePixels[x, y].numberOfOi = k;
                            masterImagePixels[x + 1, y].numberOfOi = k;
                            masterImagePixels[x, y + 1].numberOfOi = k;
                            masterImagePixels[x + 1, y + 1].numberOfOi = k;
                            masterImagePixels[x, y + 2].numberOfOi = k;
                            masterImagePixels[x + 1, y + 2].numberOfOi = k;
                            oi[k].type = 2;
                            k++;
                        }
                    }
                }
            }

            //Теперь цикл по сортировке выходных изображений по разнице.
            int maxind;
            int buffrazn = 0;
             k = 0;
            // Selection sort into descending raznost: for each position i, the largest raznost in
            // i..end is found and swapped in. Because the test is >=, ties pick the last such
            // index, and j = i always passes, so k is set before every swap. Example: raznost 5,
            // 9, 9, 2 at i = 0 picks index 2 and gives 9, 9, 5, 2.
            for (int i = 0; i < numberOfImages; i++)
            {
                maxind = oi[i].raznost; //Переберет все
                for (int j = i; j < numberOfImages; j++)
                {
                    if (oi[j].raznost >= maxind)
                    {
                        maxind = oi[j].raznost;
                        k = j;
                    }
                }
                OutputImage buff = new OutputImage();
                // Exchange entries i and k through buff.
                buff = oi[i];
                oi[i] = oi[k];
                oi[k] = buff;
            }

            //Занесение результатов в массив.
            for (int i = 0; i < numberOfImages; i++)
            {
                // Sorting moved the entries, so numberOfOi on every cell is rewritten with the
                // entry's new position i, using the stored X, Y and type. Without this step the
                // cells would still hold the pre-sort indices.
                int j = oi[i].X;
                int k2 = oi[i].Y;
                if (oi[i].type == 3)
                {
                    masterImagePixels[j, k2].numberOfOi = i;
                    masterImagePixels[j + 1, k2].numberOfOi = i;
                    masterImagePixels[j, k2 + 1].numberOfOi = i;
                    masterImagePixels[j + 1, k2 + 1].numberOfOi = i;
                    masterImagePixels[j + 2, k2].numberOfOi = i;
                    masterImagePixels[j + 2, k2 + 1].numberOfOi = i;
                }
                else
                {
                    masterImagePixels[j, k2].numberOfOi = i;
                    masterImagePixels[j + 1, k2].numberOfOi = i;
                    masterImagePixels[j, k2 + 1].numberOfOi = i;
                    masterImagePixels[j + 1, k2 + 1].numberOfOi = i;
                    masterImagePixels[j, k2 + 2].numberOfOi = i;
                    masterImagePixels[j + 1, k2 + 2].numberOfOi = i;
                }
            }


            // The result is ordered largest raznost first and agrees with numberOfOi in the grid.
            return oi;
        }

        /// <summary>
        /// Same test as IsItGoodInsertingVertical for a 3-wide block, marking three cells of row y;
        /// x + 2 must be below width. Example: row 0,0,0,0,1 with x = 0 becomes 1,1,1,0,1, leaving
        /// cell 3 as a lone gap, so the result is false.
        /// </summary>
        public bool IsItGoodInsertingHorizontal(int x, int y)
        {
            int r1 = masterImagePixels[x, y].busy;
            int r2 = masterImagePixels[x + 1, y].busy;
            int r3 = masterImagePixels[x + 2, y].busy;

            bool allowGood = true;
            masterImagePixels[x, y].busy = 1;
            masterImagePixels[x + 1, y].busy = 1;
            masterImagePixels[x + 2, y].busy = 1;
            for (int i = 1; i < width - 1; i++)
            {
                if ((masterImagePixels[i, y].busy == 0) & (masterImagePixels[i + 1, y].busy == 1) & (masterImagePixels[i - 1, y].busy == 1))
                {
                    allowGood = false;
                }
            }
            masterImagePixels[x, y].busy = r1;
            masterImagePixels[x + 1, y].busy = r2;
            masterImagePixels[x + 2, y].busy = r3;
            return allowGood;
        }

        /// <summary>
        /// Проверка на совпадение с окружением. 
        /// </summary>
        public int GetPermission(int number, OutputImage[] oi, int nomberOfTry, int radius)
        {
            // Looks for the same picture, compared by the MD5 string of pikofoutputimage, around
            // the block at oi[number]; returns 1 if none is found and 0 otherwise. It relies on
            // numberOfOi set by CreateArrayOfOutputImages for this same oi array.
            int x = oi[number].X;
            int y = oi[number].Y;
            string checkmd5 = oi[number].pikofoutputimage.MD5;
            // The window runs from radius cells before the anchor to radius + 3 after it, then is
            // clamped: x starts no lower than 2, y no lower than 0, and both ends stop at the size
            // minus 3. Example: radius 2, anchor (10, 5), width 40, height 30 gives x 8..15 and y
            // 3..10; with anchor x = 1 the window starts at column 2.
            int pozx = x - radius;
            int pozy = y - radius;
            int endx = x + radius + 3;
            int endy = y + radius + 3;
            if (pozx < 2)
            {
                pozx = 2;
            }
            if (pozy < 0)
            {
                pozy = 0;
            }
            if (endx > width - 3)
            {
                endx = width - 3;
            }
            if (endy > height - 3)
            {
                endy = height - 3;
            }
            int good = 1;
            int step = 1;
            for (int i = pozx; i <= endx; i = i + step)
            {
                for (int j = pozy; j <= endy; j = j + step)
                {
                    // Skips the 3x3 square from the anchor, which covers the block itself in
                    // either layout; for a 3x2 or 2x3 block it also skips the three cells of that
                    // square the block does not occupy. Every other cell's owner is found through
                    // numberOfOi, so any neighbour showing the same picture gives 0.
                    if ((i < x || i > x + 2) || (j < y || j > y + 2))
                        if (oi[masterImagePixels[i, j].numberOfOi].pikofoutputimage.MD5 == checkmd5)
                        {
                            // There is no early exit; the scan runs to the end, but good stays 0
                            // once a match is seen.
                            good = 0;
                        }
                }
            }
            return good;
        }
    }
}
