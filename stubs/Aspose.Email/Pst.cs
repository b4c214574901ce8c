// Stand-in for Aspose.Email's PST storage types: declared only, the program reads none of their members.
namespace Aspose.Email.Storage.Pst
{
    public class PersonalStorage
    {
    }

    public class FolderInfo
    {
    }
}
