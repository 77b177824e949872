using System.Data;

namespace HeadOffice
{
    /// <summary>
    /// Result tables for the till's byte[] format (UnZipClass, compiled in from src/).
    /// </summary>
    public static class ZipData
    {
        /// <summary>Wraps result tables in a DataSet named and numbered like SqlDataAdapter.Fill does.</summary>
        public static DataSet Wrap(IEnumerable<DataTable> tables)
        {
            var ds = new DataSet("NewDataSet");
            int i = 0;
            foreach (DataTable t in tables)
            {
                DataTable copy = t.Copy();
                copy.TableName = i == 0 ? "Table" : "Table" + i;
                ds.Tables.Add(copy);
                i++;
            }
            return ds;
        }
    }
}
