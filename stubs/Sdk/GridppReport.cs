// Stand-in for the Grid++Report COM type library (grproLib): the types src/grproLib/GridppReport.cs
// names but does not declare, and the report object SysPrint prints through. There is no printer here:
// the report is a plain renderer that writes what it would print, as text, into the Spool folder beside
// the program (<StartupPath>\Spool\), one file per print job.
//
// Its layout file is plain text: the lines before "[Detail]" are the report header, the lines from there
// to "[Footer]" are repeated for each record, the lines after "[Footer]" are the report footer. In a line, [#Name#] is
// the parameter or field Name (header: first record, footer: last record) and [#Name:format#] formats a
// number or date. A line whose fields are all empty is left out (no member, no take-out...).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace grproLib
{
    /// <summary>Report object (coclass in the interop): layout + records + parameters, printed to the spool.</summary>
    public class GridppReport
    {
        private static readonly Regex mFieldRegex = new Regex(@"\[#(\w+)(?::(.*?))?#\]");
        private string[] mLayout = new string[0];
        private List<Dictionary<string, string>> mRecords = new List<Dictionary<string, string>>();
        private Dictionary<string, IGRParameter> mParameters = new Dictionary<string, IGRParameter>();

        /// <summary>Loads the layout file; false when it can't be read.</summary>
        public bool LoadFromFile(string FileName)
        {
            if (!File.Exists(FileName)) return false;
            mLayout = File.ReadAllLines(FileName, Encoding.UTF8);
            return true;
        }

        /// <summary>Loads the records: each child of the root element is a record, its children the fields.</summary>
        public bool LoadDataFromXML(string XMLText)
        {
            mRecords.Clear();
            foreach (XElement row in XElement.Parse(XMLText).Elements())
            {
                Dictionary<string, string> record = new Dictionary<string, string>();
                foreach (XElement field in row.Elements())
                    record[field.Name.LocalName] = field.Value;
                mRecords.Add(record);
            }
            return true;
        }

        /// <summary>The report parameter Name.</summary>
        public IGRParameter ParameterByName(string Name)
        {
            IGRParameter p;
            if (!mParameters.TryGetValue(Name, out p))
            {
                p = new Parameter();
                mParameters[Name] = p;
            }
            return p;
        }

        /// <summary>Prints the report: writes the rendered text as one job into the spool folder.</summary>
        public void Print(bool ShowPrintDialog)
        {
            List<string> header = new List<string>(), detail = new List<string>(), footer = new List<string>();
            List<string> part = header;
            foreach (string line in mLayout)
            {
                if (line == "[Detail]") part = detail;
                else if (line == "[Footer]") part = footer;
                else part.Add(line);
            }
            StringBuilder text = new StringBuilder();
            Dictionary<string, string> none = new Dictionary<string, string>();
            foreach (string line in header) RenderLine(text, line, mRecords.Count > 0 ? mRecords[0] : none);
            foreach (Dictionary<string, string> record in mRecords)
                foreach (string line in detail) RenderLine(text, line, record);
            foreach (string line in footer) RenderLine(text, line, mRecords.Count > 0 ? mRecords[mRecords.Count - 1] : none);

            string dir = Path.Combine(System.Windows.Forms.Application.StartupPath, "Spool");
            Directory.CreateDirectory(dir);
            string stamp = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            int n = 1;
            while (File.Exists(Path.Combine(dir, stamp + "-" + n + ".txt"))) n++;
            File.WriteAllText(Path.Combine(dir, stamp + "-" + n + ".txt"), text.ToString(), new UTF8Encoding(false));
        }

        private void RenderLine(StringBuilder text, string line, Dictionary<string, string> record)
        {
            bool hasField = false, hasValue = false;
            string s = mFieldRegex.Replace(line, m =>
            {
                hasField = true;
                string value;
                IGRParameter p;
                if (mParameters.TryGetValue(m.Groups[1].Value, out p)) value = p.AsString ?? "";
                else if (!record.TryGetValue(m.Groups[1].Value, out value)) value = "";
                if (value != "") hasValue = true;
                return Format(value, m.Groups[2].Value);
            });
            if (!hasField || hasValue) text.AppendLine(s);
        }

        private static string Format(string value, string format)
        {
            decimal d;
            DateTime t;
            if (format == "" || value == "") return value;
            if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d.ToString(format, CultureInfo.InvariantCulture);
            if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out t)) return t.ToString(format, CultureInfo.InvariantCulture);
            return value;
        }

        private class Parameter : IGRParameter
        {
            public string AsString { get; set; }
        }
    }

    /// <summary>A report parameter.</summary>
    public interface IGRParameter
    {
        /// <summary>Value as text.</summary>
        string AsString { get; set; }
    }

    /// <summary>Base interface of IGRControl. No member used.</summary>
    public interface IGRObject { }

    /// <summary>Base interface of IGRE2TXTOption. No member used.</summary>
    public interface IGRE2CellOption { }
}
