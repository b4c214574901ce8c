/*
 * One export choice: an option name, a description and a checked flag.
 */
namespace DallaTor.projects.OLMConverter
{
    public class ExportDataOption
    {
        public string ExportOption { get; set; }
        public string ExportDesc { get; set; }
        public bool exportcheck { get; set; }
    }
}
