/*
 * Writes a DataTable as tab-separated text: a header line of column names, then one line per row.
 * Only WriteExcelByStream uses the static fields shown. It resets rowRead and percent, counts rows
 * in rowRead, and reads shouldStop to end a running export early, keeping the rows already
 * written.
 */
namespace BRARITIA.bll
{
    using BRARITIA.MyForm;
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.IO;
    using System.Text;

    internal class ToExcel
    {
        private static bool fileSaved;
       
        private static bool outFinished;
        private static int percent;

        private static int rowRead;

        private static bool shouldStop;

        /// <summary>
        /// Returns false for an empty table or any exception. It returns true even when shouldStop
        /// cut the export short.
        /// </summary>
        public static bool WriteExcelByStream(DataTable dt, string savePath, string encoding)
        {
            if (dt.Rows.Count > 0)
            {
                StreamWriter sw = null;
                try
                {
                    rowRead = 0;
                    percent = 0;
                    // GetEncoding(0) selects the system default code page, and false overwrites
                    // any existing file.
                    sw = new StreamWriter(savePath, false, Encoding.GetEncoding(0));
                    string header = "";
                    int columnCount = dt.Columns.Count;
                    for (int k = 0; k < dt.Columns.Count; k++)
                    {
                        header = header + dt.Columns[k].ColumnName + "\t";
                    }
                    sw.WriteLine(header);

                    foreach (DataRow row in dt.Rows)
                    {
                        if (shouldStop)
                        {
                            break;
                        }
                        string rowText = "";
                        for (int j = 0; j < columnCount; j++)
                        {
                            // Line breaks and tabs are stripped from each cell so that one row
                            // stays on one line and the columns stay aligned. Every line, like the
                            // header, ends with a trailing tab.
                            rowText = rowText + row[j].ToString().Replace("\r\n", string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty).Replace("\t", string.Empty) + "\t";
                        }
                        sw.WriteLine(rowText);
                        rowRead++;
                        // DoEvents lets the window process messages between rows while the export
                        // runs on the calling thread.
                        Application.DoEvents();
                    }
                    sw.Dispose();
                    return true;
                }
                catch
                {
                    if (sw != null)
                        sw.Dispose();
                    return false;
                }
            }
            return false;
        }

    }
}
