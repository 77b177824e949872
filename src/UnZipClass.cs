/*
 * Serializes a DataSet and its schema as XML into a GZip-compressed byte array, and turns such an
 * array back into a DataSet. Decompression reads the embedded schema, so column types return with
 * the data. The table helper decompresses the whole set and returns its first table.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Compression;

namespace POS
{
    /// <summary>
    /// 与总部 POSWebService 交换的 byte[]：DataSet 连同架构写成 XML(UTF-8)，再 GZip 压缩
    /// </summary>
    public static class UnZipClass
    {
        /// <summary>
        /// DataSet 压缩成 byte[]
        /// </summary>
        public static byte[] ConvertDataSetToZipBuffer(DataSet ds)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress))
                {
                    ds.WriteXml(zip, XmlWriteMode.WriteSchema);
                }
                // ToArray runs after the GZip stream has been disposed, which flushes its final
                // block. MemoryStream.ToArray still works after that stream closed ms.
                return ms.ToArray();
            }
        }

        /// <summary>
        /// byte[] 解压成 DataSet
        /// </summary>
        public static DataSet ConvertZipBufferToDataSet(byte[] buffer)
        {
            using (MemoryStream ms = new MemoryStream(buffer))
            using (GZipStream zip = new GZipStream(ms, CompressionMode.Decompress))
            {
                DataSet ds = new DataSet();
                ds.ReadXml(zip, XmlReadMode.ReadSchema);
                return ds;
            }
        }

        /// <summary>
        /// byte[] 解压成 DataTable（第一张表）
        /// </summary>
        public static DataTable ConvertZipBufferToDataTable(byte[] buffer)
        {
            // Throws if the decompressed set holds no table.
            return ConvertZipBufferToDataSet(buffer).Tables[0];
        }
    }
}
