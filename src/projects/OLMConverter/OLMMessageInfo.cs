/*
 * Property-only data classes with no logic: OLMMessageInfo holds one EmailInfoData plus lists of
 * contact, appointment, task and note records, and those records keep almost every field as a
 * string. People are carried as lists of OLMEmailAddress, and attachments as Attachments objects
 * whose details are lists of NodeAttibute name/value pairs. Nothing here parses, validates or
 * converts values, so dates, flags and priorities stay as text. No property has an initializer, so
 * every list and object reference is null until a caller assigns it, and readers must check for
 * null and parse values themselves.
 */
using System.Collections.Generic;
using System.Text;

namespace DallaTor.projects.OLMConverter
{
    /// <summary>
    /// Calendar item fields kept as raw strings; the attendee list is the only structured member.
    /// </summary>
    public class AppointmentInfoData
    {

        /// <summary>
        /// Held as a string rather than a bool, so callers compare or parse the text themselves.
        /// </summary>
        public string InvitationsHaveBeenSent { get; set; }
        public string OPFCalendarEventAllowNewTimeProposal { get; set; }
        public string OPFCalendarEventCopyDismissTime { get; set; }
        /// <summary>
        /// End time and its time zone are separate strings, and nothing here links them, so a
        /// reader needs both to interpret the time.
        /// </summary>
        public string OPFCalendarEventCopyEndTime { get; set; }
        public string OPFCalendarEventCopyEndTimeZone { get; set; }
        public string OPFCalendarEventCopyFreeBusyStatus { get; set; }
        public string OPFCalendarEventCopyModDate { get; set; }
        public string OPFCalendarEventCopyReminderDelta { get; set; }
        public string OPFCalendarEventCopyStartTime { get; set; }
        public string OPFCalendarEventCopyReminderTime { get; set; }
        public string OPFCalendarEventCopySummary { get; set; }
        public string OPFCalendarEventCopyTravelTime { get; set; }
        public string OPFCalendarEventCopyUUID { get; set; }
        public string OPFCalendarEventGetAcceptStatus { get; set; }
        public string OPFCalendarEventGetEndTimeZoneSetToDefault { get; set; }
        public string OPFCalendarEventGetHasReminder { get; set; }
        /// <summary>
        /// Attendees are a list of OLMEmailAddress, while the organizer just below is a plain
        /// string.
        /// </summary>
        public List<OLMEmailAddress> OPFCalendarEventCopyAttendeeList { get; set; }
        public string OPFCalendarEventCopyOrganizer { get; set; }
        public string OPFCalendarEventGetStartTimeZoneICSData { get; set; }
        public string OPFCalendarEventGetIsAllDayEvent { get; set; }
        public string OPFCalendarEventGetIsPrivate { get; set; }
        public string OPFCalendarEventGetStartTimeZoneSetToDefault { get; set; }
        public string OPFCalendarEventIsRecurring { get; set; }
        public string OPFCalendarEventSetIsOwner { get; set; }
        public string OPFCalendarEventCopyLocation { get; set; }
        public string OPFCalendarEventCopyStartTimeZone { get; set; }
        public string OPFCalendarEventCopyOriginalReminderTime { get; set; }
        public string OPFCalendarEventCopyRecurrence { get; set; }
        /// <summary>
        /// The description exists in two forms, this one and a Plain variant; they are independent
        /// properties and either may be null.
        /// </summary>
        public string OPFCalendarEventCopyDescription { get; set; }
        public string OPFCalendarEventCopyDescriptionPlain { get; set; }

    }


    /// <summary>
    /// Task fields, all strings, including priority and the due, completed and reminder times, so
    /// no date or number parsing happens here.
    /// </summary>
    public class TaskInfoData
    {
        public string OPFTaskCopyReminderTime { get; set; }
        public string OPFTaskCopyCompletedDateTime { get; set; }
        public string OPFTaskCopyModDate { get; set; }
        public string OPFTaskCopyName { get; set; }
        /// <summary>
        /// The note and its Plain variant are separate properties with nothing keeping them in
        /// step.
        /// </summary>
        public string OPFTaskCopyNote { get; set; }
        public string OPFTaskCopyNotePlain { get; set; }
        public string OPFTaskGetPriority { get; set; }
        public string OPFTaskCopyDueDateTime { get; set; }

    }

    /// <summary>
    /// Four string fields: creation and modification dates, text and title.
    /// </summary>
    public class NoteInfoData
    {

        public string OPFNoteCopyCreationDate { get; set; }
        public string OPFNoteCopyModDate { get; set; }
        public string OPFNoteCopyText { get; set; }
        public string OPFNoteCopyTitle { get; set; }

    }
    /// <summary>
    /// Contact record whose addresses and IM entries live in six OLMEmailAddress lists; every other
    /// field, including dates, age and image, is a string.
    /// </summary>
    public class ContactInfoData
    {

        /// <summary>
        /// Even the default address is a list rather than a single entry, so callers pick from it
        /// and must handle null or empty.
        /// </summary>
        public List<OLMEmailAddress> OPFContactCopyDefaultEmailAddress { get; set; }
        public List<OLMEmailAddress> OPFContactCopyDefaultIMAddress { get; set; }
        /// <summary>
        /// The three address lists (this one, 1 and 2) are independent; nothing here merges or
        /// de-duplicates them.
        /// </summary>
        public List<OLMEmailAddress> OPFContactCopyEmailAddressList { get; set; }
        public List<OLMEmailAddress> OPFContactCopyEmailAddressList1 { get; set; }
        public List<OLMEmailAddress> OPFContactCopyEmailAddressList2 { get; set; }
        public List<OLMEmailAddress> OPFContactCopyIMAddressList { get; set; }
        public string OPFContactCopyDueDateTime { get; set; }
        public string OPFContactCopyStartDateTime { get; set; }
        public string OPFContactCopyAnniversary { get; set; }
        public string OPFContactCopyAssistantPhone { get; set; }
        public string OPFContactCopyAstrologySign { get; set; }
        public string OPFContactCopyBloodType { get; set; }
        public string OPFContactCopyBusinessFax { get; set; }
        public string OPFContactCopyBusinessHomePage { get; set; }
        public string OPFContactCopyBusinessPhone2 { get; set; }
        /// <summary>
        /// Permission values are stored as strings like the rest, not as bools.
        /// </summary>
        public string OPFContactCanDelete { get; set; }
        public string OPFContactCanEdit { get; set; }
        public string OPFContactCopyAge { get; set; }
        public string OPFContactCopyBirthday { get; set; }
        public string OPFContactCopyBusinessCity { get; set; }
        public string OPFContactCopyBusinessCompany { get; set; }
        public string OPFContactCopyBusinessPhone { get; set; }
        public string OPFContactCopyCellPhone { get; set; }
        public string OPFContactCopyBusinessCountry { get; set; }
        public string OPFContactCopyBusinessDepartment { get; set; }
        public string OPFContactCopyBusinessOffice { get; set; }
        public string OPFContactCopyBusinessState { get; set; }
        public string OPFContactCopyBusinessStreetAddress { get; set; }
        public string OPFContactCopyBusinessTitle { get; set; }
        public string OPFContactCopyBusinessZip { get; set; }
        /// <summary>
        /// Image data is held as a string; this class fixes no encoding for it.
        /// </summary>
        public string OPFContactCopyContactImage { get; set; }
        public string OPFContactCopyDisplayName { get; set; }
        public string OPFContactCopyFirstName { get; set; }
        public string OPFContactCopyLastName { get; set; }
        public string OPFContactCopyModDate { get; set; }
        public string OPFContactCopyNotes { get; set; }
        public string OPFContactCopyNotesPlain { get; set; }
        public string OPFContactGetFlagStatus { get; set; }
        public string OPFContactIsJapaneseContact { get; set; }
        public string OPFContactType { get; set; }
        public string OPFContactCopyHomeCity { get; set; }
        public string OPFContactCopyHomeCountry { get; set; }
        public string OPFContactCopyHomeState { get; set; }
        public string OPFContactCopyHomeStreetAddress { get; set; }
        public string OPFContactCopyHomeZip { get; set; }
        public string OPFContactCopyChildren { get; set; }
        /// <summary>
        /// Custom fields come in two numbered families, Custom1Data to Custom5Data here and
        /// CustomData5 to CustomData8 further down, which are separate properties even though both
        /// include a 5.
        /// </summary>
        public string OPFContactCopyCustom1Data { get; set; }
        public string OPFContactCopyCustom2Data { get; set; }
        public string OPFContactCopyCustom3Data { get; set; }
        public string OPFContactCopyCustom4Data { get; set; }
        public string OPFContactCopyCustom5Data { get; set; }
        /// <summary>
        /// Three custom dates and four custom phones follow, all plain strings.
        /// </summary>
        public string OPFContactCopyCustomDate1 { get; set; }
        public string OPFContactCopyCustomDate2 { get; set; }
        public string OPFContactCopyCustomDate3 { get; set; }
        public string OPFContactCopyCustomPhone1 { get; set; }
        public string OPFContactCopyCustomPhone2 { get; set; }
        public string OPFContactCopyCustomPhone3 { get; set; }
        public string OPFContactCopyCustomPhone4 { get; set; }
        public string OPFContactCopyFuriganaChildrensNames { get; set; }
        public string OPFContactCopyHomeFax { get; set; }
        public string OPFContactCopyHomePhone { get; set; }
        public string OPFContactCopyHomePhone2 { get; set; }
        public string OPFContactCopyHomeWebPage { get; set; }
        public string OPFContactCopyInterests { get; set; }
        public string OPFContactCopyMiddleName { get; set; }
        public string OPFContactCopyNickName { get; set; }
        public string OPFContactCopyOtherCity { get; set; }
        public string OPFContactCopyOtherCountry { get; set; }
        public string OPFContactCopyOtherFax { get; set; }
        public string OPFContactCopyOtherPhone { get; set; }
        public string OPFContactCopyOtherState { get; set; }
        public string OPFContactCopyOtherStreetAddress { get; set; }
        public string OPFContactCopyOtherZip { get; set; }
        public string OPFContactCopyPager { get; set; }
        public string OPFContactCopyRadioPhone { get; set; }
        public string OPFContactCopySetNameSuffix { get; set; }
        public string OPFContactCopySpousesName { get; set; }
        public string OPFContactCopyTitle { get; set; }
        public string OPFContactCustomData5 { get; set; }
        public string OPFContactCustomData6 { get; set; }
        public string OPFContactCustomData7 { get; set; }
        public string OPFContactCustomData8 { get; set; }
        public string OPFContactMainPhone { get; set; }


    }
    /// <summary>
    /// Mail item fields: every address role, From and Sender included, is a list of
    /// OLMEmailAddress, attachments are a list of Attachments, and all other values are strings.
    /// </summary>
    public class EmailInfoData
    {
        /// <summary>
        /// Null until assigned, so callers check before iterating.
        /// </summary>
        public List<Attachments> EmailAttachments { get; set; }
        public List<OLMEmailAddress> FromEmailAddress { get; set; }
        public List<OLMEmailAddress> ToEmailAddress { get; set; }
        public List<OLMEmailAddress> CcEmailAddress { get; set; }
        public List<OLMEmailAddress> BCCEmailAddress { get; set; }
        public List<OLMEmailAddress> ReplyToAddresses { get; set; }
        public List<OLMEmailAddress> SenderAddress { get; set; }
        /// <summary>
        /// Reply-to is held twice, as this single string and as the ReplyToAddresses list, and the
        /// class keeps them independent.
        /// </summary>
        public string ReplyTo { get; set; }

        /// <summary>
        /// Text and HTML bodies are separate properties; HasHTML and HasRichText are strings and
        /// are not derived from whether a body is set.
        /// </summary>
        public string TextBody { get; set; }
        public string FlagStatus { get; set; }
        public string HTMLBody { get; set; }
        public string ModDate { get; set; }
        /// <summary>
        /// Received, sent and modification times are strings with no format enforced here.
        /// </summary>
        public string ReceivedTime { get; set; }
        public string SentTime { get; set; }
        public string CompletedDateTime { get; set; }
        public string DueDateTime { get; set; }
        public string StartDateTime { get; set; }
        public string ReminderDateTime { get; set; }
        public string ReceivedRepresentingName { get; set; }
        public string Subject { get; set; }
        public string Topic { get; set; }
        public string HasHTML { get; set; }

        public string CalendarAcceptStatus { get; set; }
        public string HasRichText { get; set; }
        public string IsRead { get; set; }
        public string Encoding { get; set; }
        public string Priority { get; set; }
        public string WasSent { get; set; }
        public string IsCalendarMessage { get; set; }
        public string IsMeeting { get; set; }
        public string IsOutgoing { get; set; }
        public string IsOutgoingMeetingResponse { get; set; }
    }


    /// <summary>
    /// Container for one parsed item: MessageInfo carries mail data and the lists carry contacts,
    /// appointments and tasks or notes. Nothing ties messagetype to which member is filled, so
    /// readers check each one for null.
    /// </summary>
    public class OLMMessageInfo
    {
        /// <summary>
        /// No enum restricts this value; any string is accepted.
        /// </summary>
        public string messagetype { get; set; }
        public EmailInfoData MessageInfo { get; set; }
        public List<ContactInfoData> ContactInfo { get; set; }
        public List<AppointmentInfoData> appointmentList { get; set; }
        public List<TaskInfoData> taskList { get; set; }
        public List<NoteInfoData> noteList { get; set; }
    }

    /// <summary>
    /// Name/value pair, used by Attachments to hold attachment attributes.
    /// </summary>
    public class NodeAttibute
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// One address entry: display name, a type string and the address, each of which may be null.
    /// </summary>
    public class OLMEmailAddress
    {
        public string Name { get; set; }
        /// <summary>
        /// A free-form string; no set of allowed values is defined here.
        /// </summary>
        public string type { get; set; }
        public string Address { get; set; }
    }
    /// <summary>
    /// One attachment: its attributes as name/value pairs, a full path and a name.
    /// </summary>
    public class Attachments
    {
        /// <summary>
        /// Attributes stay as generic pairs, so finding one by name means scanning this list.
        /// </summary>
        public List<NodeAttibute> Attachment { get; set; }
        public string FullPath { get; set; }
        public string attachmentName { get; set; }
    }


}
