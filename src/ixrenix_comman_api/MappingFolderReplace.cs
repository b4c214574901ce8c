namespace ixrenix_comman_api
{
    /// <summary>
    /// One folder rename rule: every occurrence of source_folder in a folder path becomes
    /// destination_folder.
    /// </summary>
    public class MappingFolderReplace
    {
        public string source_folder { get; set; }
        public string destination_folder { get; set; }
    }
}
