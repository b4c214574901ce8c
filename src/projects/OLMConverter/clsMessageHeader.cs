/*
 * One message-list row: a number, display strings for attachment status, type, sender, subject,
 * date and recipients, a read flag, and links to its OLM file and archive entry. Separate slots
 * hold contact, appointment, task or note details, and nothing here limits how many are set.
 */
using Aspose.Email.Mapi;
using SevenZip;

namespace DallaTor.projects.OLMConverter
{
    public class clsMessageHeader
    {
        public int szNo { get; set; }
        public string cPath { get; set; }
        public string szATTSTAT { get; set; }
        public string szTYPE { get; set; }
        public string szFrom { get; set; }
        public string szSubject { get; set; }
        public string szDate { get; set; }
        public string szTO { get; set; }
        public string szCC { get; set; }
        public string szBCC { get; set; }
        public clsOLMFiles olmfile { get; set; }
        public bool isRead { get; set; }
        public ArchiveFileInfo entry { get; set; }
        public ContactInfoData contactInfoData { get; set; }
        public AppointmentInfoData appointmentInfoData { get; set; }
        public TaskInfoData taskInfoData { get; set; }
        public NoteInfoData noteInfoData { get; set; }
    }
}
