/*
 * Progress record pairing mailbox and folder names with loaded and saved message counts held as
 * 64-bit longs.
 */
namespace DallaTor.projects.OLMConverter
{
    public class savingLogProgress
    {
        public string mailbox_name { get; set; }
        public string folder_path { get; set; }
        public long loaded_message_count { get; set; }
        public long saved_message_count { get; set; }
    }
}
