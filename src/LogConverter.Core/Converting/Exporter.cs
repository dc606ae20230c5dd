namespace TorvoTo.JallaFen.LogConverter.Converting
{
    /// <summary>
    /// A kind of output file and the separator of its values.
    /// </summary>
    public record Exporter(string Name, string OutputFileFilter, string Separator);
}
