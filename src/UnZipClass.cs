using System;
using System.Data;

namespace POS
{
    /// <summary>GZip/Deflate + serialisation of DataSets for the POSWebService byte[] protocol.</summary>
    public static class UnZipClass
    {
        /// <summary>Serialises ds (XML/binary) and compresses it to a byte[] for upload.</summary>
        public static byte[] ConvertDataSetToZipBuffer(DataSet ds) => throw new NotImplementedException();
        /// <summary>Decompresses a byte[] returned by the web service back into a DataSet.</summary>
        public static DataSet ConvertZipBufferToDataSet(byte[] buffer) => throw new NotImplementedException();
        /// <summary>Decompresses a byte[] returned by the web service into a DataTable.</summary>
        public static DataTable ConvertZipBufferToDataTable(byte[] buffer) => throw new NotImplementedException();
    }
}
