using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace NORRONEX.Solvitra
{
    //    /*<summary>
    //    Continuous data.
    //    </summary>*/
    public class DataXY
    {
        //
        // atributes
        //
        public List<double> x;        /* array of x coordinates */
        /// <summary>
        /// x[i] and y[i] form one point. Constructors check that both lists have equal length.
        /// </summary>
        public List<double> y;        /* array of y coordinates */

        public string name;             /* name of data set */
        public string xLabel = "";
        public string yLabel = "";
        public Color color;

        //
        // constructors
        //
        public DataXY()
        {
            x = new List<double>();
            y = new List<double>();
            color = Color.Gray;
        }

        /*<summary>
        Creates DataXY given by (x, y).
        </summary>*/
        /*<param name="x">
        <para>x coordinate of created DataXY.</para>
        </param>*/
        /*<param name="y">
        <para>y coordinate of created DataXY.</para>
        </param>*/
        public DataXY(List<double> x, List<double> y)
            : this()
        {
            // The lists are stored, not copied, so later changes made by the caller show up in
            // this object.
            this.x = x;
            this.y = y;
            CheckDataLength();
        }
        /// <summary>
        /// The arrays are copied element by element, so the object does not share them with the
        /// caller.
        /// </summary>
        public DataXY(double[] x, double[] y)
            : this()
        {
            foreach (double a in x) { this.x.Add(a); }
            foreach (double a in y) { this.y.Add(a); }
            CheckDataLength();
        }

        /*<summary>
        Creates DataXY from another DataXY.
        </summary>*/
        /*<param name="xy">
        <para>xy which is to be copied.</para>
        </param>*/
        public DataXY(DataXY xy)
        {
            // ToList makes independent copies. This constructor does not chain to this(), so every
            // field is assigned here.
            x = xy.x.ToList();
            y = xy.y.ToList();
            name = xy.name;
            xLabel = xy.xLabel;
            yLabel = xy.yLabel;
            color = xy.color;
        }

        /*<summary>
        Creates DataXY from file.
        </summary>*/
        /*<param name="fileName">
        <para>File from which the data points are read.</para>
        </param>*/
        public DataXY(FileInfo fileInfo)
            : this()
        {
            ReadFromFile(fileInfo);
            CheckDataLength();
        }

        public DataXY(string fileName)
            : this()
        {
            ReadFromFile(fileName);
            CheckDataLength();
        }

        private void CheckDataLength()
        {
            // A count mismatch throws rather than leaving x and y out of step.
            if (x.Count != y.Count) { throw new Exception("Different data counts in DataXY"); }
        }
        public void Clear()
        {
            x.Clear();
            y.Clear();
        }
        public int Count
        {
            get { return x.Count; }
        }

        /*<summary>
        Checks if all of coordinates x and y are numbers.
        </summary>*/
        /*<returns>
        <para>NaN.</para>
        </returns>*/
        public bool OnlyNumbers()
        {
            for (int i = 0; i < Count; i++) { if ((double.IsNaN(x[i])) || (double.IsNaN(y[i]))) { return false; } }
            return true;
        }


        /*<summary>
        Checks if all of coordinates x and y are real numbers.
        </summary>*/
        /*<returns>
        <para>NaN, infinity.</para>
        </returns>*/
        public bool OnlyRealNumbers()
        {
            for (int i = 0; i < Count; i++)
            { if ((Double.IsNaN(x[i])) || (Double.IsNaN(y[i])) || (Double.IsPositiveInfinity(Math.Abs(x[i]))) || (Double.IsPositiveInfinity(Math.Abs(y[i])))) { return false; } }
            return true;
        }

        /*Properties*/
        /*<summary>
        Returns collection of data, begining with the element with defined index and ending with an another one.
        </summary>*/
        public DataXY Collection(int fromIndex, int toIndex)
        {
            DataXY collect = new DataXY();
            collect.name = this.name; collect.xLabel = this.xLabel; collect.yLabel = this.yLabel;
            // An empty object returns an empty copy with its name and labels whatever the indexes
            // are. Its color stays Gray.
            if (Count == 0) { return collect; }
            if (fromIndex < 0) { fromIndex = 0; }
            // Indexes are clamped to the data. With Count 5, Collection(-3, 10) returns points
            // 0..4, and Collection(7, 10) throws because 7 > 4 after clamping.
            if (toIndex > Count - 1) { toIndex = Count - 1; }
            if (fromIndex > toIndex) { throw new Exception("DataXY: Collection: wrong indexes"); }
            for (int i = fromIndex; i <= toIndex; i++) { collect.Add(x[i], y[i]); }
            return collect;
        }

        /*<summary>
        <para>Checks if all data from the list have the same count and the count of x is equal to y.</para>
        </summary>*/
        /*<parameters>
        <para>dataList - data for a check.</para>
        </parameters>*/
        private static bool ControlListDataXY(List<DataXY> dataList)
        {
            for (int i = 0; i < dataList.Count; i++)
            {
                if (dataList[i].x.Count != dataList[i].y.Count) { return false; }
                // Every entry is compared with the first. An empty list passes.
                if (dataList[0].Count != dataList[i].Count) { return false; }
            }
            return true;
        }

        /*<summary>
        Returns maximum x value.
        </summary>*/
        /*<returns>
        <para>Maximum x value.</para>
        </returns>*/
        public double Xmax
        {
            // On an empty list this throws, as do Xmin, Ymax and Ymin.
            get { return Common.Max(x); }
        }

        /*<summary>
        Returns minimum x value.
        </summary>*/
        /*<returns>
        <para>Minimum x value.</para>
        </returns>*/
        public double Xmin
        {
            get { return Common.Min(x); }
        }

        /*<summary>
        Returns maximum y value.
        </summary>*/
        /*<returns>
        <para>Maximum y value.</para>
        </returns>*/
        public double Ymax
        {
            get { return Common.Max(y); }
        }

        /*<summary>
        Returns minimum y value.
        </summary>*/
        /*<returns>
        <para>Minimum y value.</para>
        </returns>*/
        public double Ymin
        {
            get { return Common.Min(y); }
        }

        public double DeltaX
        {
            get
            {
                // With fewer than two points, or with unequal steps, the result is NaN. For x = 0,
                // 0.5, 1.0 it is 0.5.
                if (IsEquidistant)
                {
                    return x[1] - x[0];
                }
                else { return double.NaN; }
            }
        }

        /*MainFunctions*/
        /*<summary>
        <para>Appends a point to lists x and y.</para>
        </summary>*/
        /*Appends value x to list x and value y to list y.*/
        public void Add(double x, double y)
        {
            this.x.Add(x);
            this.y.Add(y);
        }

        /*<summary>
        Reads data from file.
        </summary>*/
        /*<parameters>
        <para>fileInfo - file from which the data are read; x and y values are separated by a comma ','.</para>
        </parameters>*/
        private void ReadFromFile(FileInfo fileInfo)
        {
            // read from file
            using (FileStream fileStr = new FileStream(fileInfo.FullName, FileMode.Open))
            using (StreamReader strReader = new StreamReader(fileStr))
            {
                string[] numbers = new string[2];

                // The name becomes the full path, and the color DarkBlue replaces the Gray set by
                // this().
                name = fileInfo.FullName;
                color = Color.DarkBlue;
                x.Clear(); y.Clear();

                string line;
                while ((line = strReader.ReadLine()) != null)
                {
                    if (line != null)
                    {
                        // Each line must hold "x,y". A line without a comma throws
                        // IndexOutOfRangeException, and double.Parse uses the current culture and
                        // throws on bad text.
                        numbers = line.Split(',');
                        x.Add(double.Parse(numbers[0]));
                        y.Add(double.Parse(numbers[1]));
                    }
                }
            }
        }

        public void ReadFromFile(string fileName)
        {
            // read from file
            FileStream fileStr = new FileStream(fileName, FileMode.Open);
            StreamReader strReader = new StreamReader(fileStr);
            string[] numbers = new string[2];
            // Only the points are cleared. The name, labels and color are kept.
            Clear();

            string line;
            while ((line = strReader.ReadLine()) != null)
            {
                if (line != null)
                {
                    numbers = Common.SplittingLine(line, 2);
                    double value;
                    // x and y are parsed separately. A field that fails to parse adds nothing, so
                    // a header line such as "x y" is skipped. If only one of the two parses, the
                    // counts differ and the constructors' CheckDataLength throws.
                    if (double.TryParse(numbers[0].Replace(Constants.Separators.BadDecimalSeparator, Constants.Separators.DecimalSeparator), NumberStyles.Float, Constants.Separators.FormatProvider, out value)) { x.Add(value); }
                    if (double.TryParse(numbers[1].Replace(Constants.Separators.BadDecimalSeparator, Constants.Separators.DecimalSeparator), NumberStyles.Float, Constants.Separators.FormatProvider, out value)) { y.Add(value); }
                }
            }
            fileStr.Close();
            strReader.Close();
        }

        public static List<DataXY> ReadFromFile(string fileName, int nItems)
        {
            // Only nItems 2 or 3 are read. Any other value throws at the first line.
            if (nItems < 1) { throw new Exception("DataXY: ReadFromFile(string fileName, int nItems): nItems<1!!!"); }
            //open,create structures
            string[] numbers = new string[nItems];
            string line;
            List<DataXY> dataList = new List<DataXY>();
            // nItems 2 creates one series and nItems 3 creates two.
            for (int i = 0; i < nItems - 1; i++) { dataList.Add(new DataXY()); }
            //read from file
            using (FileStream fileStr = new FileStream(fileName, FileMode.Open))
            using (StreamReader strReader = new StreamReader(fileStr))
            {
                while ((line = strReader.ReadLine()) != null)
                {
                    if (line != null)
                    {
                        numbers = Common.SplittingLine(line, nItems);
                        double value;
                        switch (nItems)
                        {
                            case 2:
                                if (double.TryParse(numbers[0].Replace(Constants.Separators.BadDecimalSeparator, Constants.Separators.DecimalSeparator), NumberStyles.Float, Constants.Separators.FormatProvider, out value)) { dataList[0].x.Add(value); }
                                if (double.TryParse(numbers[1].Replace(Constants.Separators.BadDecimalSeparator, Constants.Separators.DecimalSeparator), NumberStyles.Float, Constants.Separators.FormatProvider, out value)) { dataList[0].y.Add(value); }
                                break;
                            case 3:
                                if (double.TryParse(numbers[0].Replace(Constants.Separators.BadDecimalSeparator, Constants.Separators.DecimalSeparator), NumberStyles.Float, Constants.Separators.FormatProvider, out value)) { dataList[0].x.Add(value); }
                                // With three columns, series 0 takes column 0 as x and column 2 as
                                // y.
                                if (double.TryParse(numbers[2].Replace(Constants.Separators.BadDecimalSeparator, Constants.Separators.DecimalSeparator), NumberStyles.Float, Constants.Separators.FormatProvider, out value)) { dataList[0].y.Add(value); }
                                // Column 1 becomes x of series 1.
                                if (double.TryParse(numbers[1].Replace(Constants.Separators.BadDecimalSeparator, Constants.Separators.DecimalSeparator), NumberStyles.Float, Constants.Separators.FormatProvider, out value)) { dataList[1].x.Add(value); dataList[1].y.Add(dataList[0].y[0]); }
                                break;
                            default: throw new Exception("DataXY: ReadFromFile(string fileName, int nItems): wrong case!!!");
                        }
                    }
                }
            }
            // This checks that every series has paired x and y and that all series have the same
            // length.
            if (!ControlListDataXY(dataList)) { throw new Exception("DataXY: ReadFromFile(string fileName, int nItems): wrong data count!!!"); }
            return dataList;
        }

        /*<summary>
        Creates file from data.
        </summary>*/
        /*<parameters>
        <para>fileName - name of the file in which the data points are saved.</para>
        </parameters>*/
        public void WriteToFile(string fileName)
        {
            string text = "";
            using (StreamWriter outputFile = File.CreateText(fileName))
            {
                for (int i = 0; i < Count; i++)
                {
                    // Values are tab separated in the fixed culture, so ReadFromFile(string) can
                    // read the file back.
                    text += Convert.ToString(x[i], Constants.Separators.FormatProvider) + "\t" + Convert.ToString(y[i], Constants.Separators.FormatProvider) + "\n";
                }
                outputFile.Write(text);
            }
        }

        public static void WriteToFile(string fileName, List<DataXY> dataList, int nItems)
        {
            // The check runs before the file is created, so data that fails it leaves no file
            // behind.
            if (!ControlListDataXY(dataList)) { throw new Exception("DataXY: WriteToFile(string fileName, List<DataXY> dataList, Constants.ETestKind type): wrong data count!!!"); }
            string text = "";
            using (StreamWriter outputFile = File.CreateText(fileName))
            {
                switch (nItems)
                {
                    case 2:
                        for (int i = 0; i < dataList[0].Count; i++)
                        {
                            text += Convert.ToString(dataList[0].x[i], Constants.Separators.FormatProvider) + "\t" + Convert.ToString(dataList[0].y[i], Constants.Separators.FormatProvider) + "\n";
                        }
                        break;
                    case 3:
                        for (int i = 0; i < dataList[0].Count; i++)
                        {
                            // The column order x0, x1, y0 matches what ReadFromFile reads for
                            // nItems 3.
                            text += Convert.ToString(dataList[0].x[i], Constants.Separators.FormatProvider) + "\t" + Convert.ToString(dataList[1].x[i], Constants.Separators.FormatProvider) + "\t" + Convert.ToString(dataList[0].y[i], Constants.Separators.FormatProvider) + "\n";
                        }
                        break;
                    default: throw new Exception("DataXY: WriteToFile: wrong case!!!");
                }
                outputFile.Write(text);
            }
        }

        public bool IsEquidistant
        {
            get
            {
                // Fewer than two points never count as equidistant.
                if (x.Count < 2) { return false; }
                double delta = x[1] - x[0];
                for (int i = 1; i < x.Count; i++)
                {
                    // Each step must match the first within Precision * |delta|. For delta 0.1
                    // that is 1e-11. With delta 0, only exactly repeated x values pass.
                    if (Math.Abs(x[i] - x[i - 1] - delta) > Functions.Precision * Math.Abs(delta))
                    { return false; }
                }
                return true;
            }
        }

        public void Log(ILog log)
        {
            for (int i = 0; i < Count; i++)
            {
                // Unlike WriteToFile, this uses the current culture's number format.
                log.WriteLine(x[i].ToString() + "\t" + y[i].ToString());
            }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // The output is the name line, a blank line, then one tab-separated point per line.
            builder.AppendLine(name);
            builder.AppendLine();
            for (int i = 0; i < Count; i++)
            {
                builder.AppendLine(x[i].ToString() + "\t" + y[i].ToString());
            }
            return builder.ToString();
        }
    }
}
