namespace LorsaRix.PdfStamper
{
    /// <summary>The window settings of a run. The program reads and writes none yet.</summary>
    public class cUISettings
    {
    }
}
