using System.Data;
using System.IO.Compression;

namespace HeadOffice
{
    /// <summary>
    /// The till's byte[] format for DataSets (its UnZipClass): the DataSet written as XML with its
    /// schema, then GZip-compressed.
    /// </summary>
    public static class ZipData
    {
        public static DataSet ToDataSet(byte[] buffer)
        {
            if (buffer == null || buffer.Length == 0) return null;
            var ds = new DataSet();
            using (var input = new GZipStream(new MemoryStream(buffer), CompressionMode.Decompress))
                ds.ReadXml(input, XmlReadMode.ReadSchema);
            return ds;
        }

        public static byte[] ToBuffer(DataSet ds)
        {
            var output = new MemoryStream();
            using (var zip = new GZipStream(output, CompressionMode.Compress, true))
                ds.WriteXml(zip, XmlWriteMode.WriteSchema);
            return output.ToArray();
        }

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
