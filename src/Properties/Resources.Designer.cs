using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace POS.Properties
{
    internal static class Resources
    {
        /// <summary>Login panel background image.</summary>
        internal static System.Drawing.Bitmap Login => throw new NotImplementedException();
        /// <summary>Login form background image.</summary>
        internal static System.Drawing.Bitmap LoginB => throw new NotImplementedException();
    }
}
