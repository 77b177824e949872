// Stand-in for the Grid++Report COM type library (grproLib): the types src/grproLib/GridppReport.cs
// names but does not declare.


namespace grproLib
{
    /// <summary>Report object (coclass interface in the interop); type of IGRSubReport.Report. No member used.</summary>
    public interface GridppReport { }

    /// <summary>Base interface of IGRControl. No member used.</summary>
    public interface IGRObject { }

    /// <summary>Base interface of IGRE2TXTOption. No member used.</summary>
    public interface IGRE2CellOption { }
}
