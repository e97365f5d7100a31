/*
 * Defines the data records exchanged with the CA server through KXCstaAPILibrary: schedules,
 * function lists, LDAP settings, contacts, missed calls and the user profile. The Set methods pass
 * lists of these records or a whole profile to the adapter as they are. Many values have a "bl"
 * flag of the same name beside them. Nested records such as TimeInfo, ScheduleKeyword and
 * CstaExtensionArea are allocated together with their owner, so a caller can fill their fields
 * directly, but that also means a null test can't tell whether such a part is meant.
 */
using System.Collections.Generic;

namespace KXCstaAPI
{
    /// <summary>
    /// Data kept by the CA server that travels both ways: read in replies and events, written in
    /// Set requests.
    /// </summary>
    public class TimeInfo
    {
        /// <summary>
        /// Every field starts at 0 or false, so a TimeInfo that is never filled reads as all zeros
        /// rather than as null.
        /// </summary>
        public int year;
        public int month;
        public int day;
        public int hour;
        public int minute;
        public int second;
        public int millisec;
        public int mindiff;
        public bool utc;
    }

    public class CAFunction
    {
        public string absentMessage;
        public int absentMsgType;
        public bool blabsentMessage;
        /// <summary>
        /// changeForward, featureNumberSet and forBothCalls are bools that have their own bl flags,
        /// so a false value and an absent value are two separate cases.
        /// </summary>
        public bool blchangeForward;
        public bool blChatAvailable;
        public bool blfeatureNumber;
        public bool blfeatureNumberSet;
        public bool blforBothCalls;
        public bool blforwardDnExt;
        public bool blforwardDnInt;
        public bool blforwardingTypeExt;
        public bool blforwardingTypeInt;
        public bool blPHomeAvailable;
        public bool blPMobileAvailable;
        public bool blPOfficeAvailable;
        public bool blPSecretaryAvailable;
        public bool changeForward;
        public string featureNumber;
        public bool featureNumberSet;
        public bool forBothCalls;
        public string forwardDnExt;
        public string forwardDnInt;
        public int forwardingTypeExt;
        public int forwardingTypeInt;
        /// <summary>
        /// Whole lists of these go in one argument of SetCAServerFunctionList. CAFunction holds no
        /// enums, so Request has nothing to convert inside it.
        /// </summary>
        public string functionName;
        public int locationNo;
        public bool blUMMode;
        public int umPresenceNo;
    }

    public class ServerScheduleList
    {
        /// <summary>
        /// endTime below is always allocated, so it can't be null-tested. The flag beside it by
        /// name, blendTime, is what a reader checks instead.
        /// </summary>
        public bool blendTime;
        public TimeInfo endTime = new TimeInfo();
        public string functionName;
        public int scheduleNo;
        public TimeInfo startTime = new TimeInfo();
    }

    public class LdapInfo
    {
        public string addField1;
        public string addField2;
        public string addField3;
        public bool bladdField1;
        public bool bladdField2;
        public bool bladdField3;
        public string ldapAddress;
        public int locationNo;
        public string password;
        public string userName;
    }

    public class ScheduleKeyword
    {
        /// <summary>
        /// length is stored apart from Keyword and nothing here keeps the two in step. A caller who
        /// changes Keyword must set length to match.
        /// </summary>
        public int length;
        public string Keyword;
    }

    public class SetExchangeScheduleKeyword
    {
        public int priority;
        public bool blscheduleKeyword;
        /// <summary>
        /// Allocated with the entry, so the keyword's fields can be set at once. Whether it applies
        /// is carried by blscheduleKeyword.
        /// </summary>
        public ScheduleKeyword scheduleKeyword = new ScheduleKeyword();
        public bool bllocationNo;
        public int locationNo;
    }

    /// <summary>
    /// One common (shared) contact of the CA server; phoneOffice identifies it.
    /// </summary>
    public class ServerCommContact
    {
        public int contactID;
        public string contactName;
        /// <summary>
        /// phoneOffice has no bl flag, unlike the other phone fields, which fits its role as the
        /// contact's identifier.
        /// </summary>
        public string phoneOffice;
        public string phoneHome;
        public string phoneMobile;
        public string phoneSecretary;
        public string emailAddress;
        public string emailToSMS;
        public string vmNo;
        public bool blvmNo;
        public int nwkDepartmentNo;
        public bool blnwkDepartmentNo;
        public string firstName;
        public string lastName;
        public string url1st;
        public string url2nd;
        public string url3rd;
        public string imageFileName;
        public string ringFileName;
        public bool blcontactName;
        public bool blfirstName;
        public bool bllastName;
        public bool blphoneHome;
        public bool blphoneMobile;
        public bool blphoneSecretary;
        public bool blemailAddress;
        public bool blurl1st;
        public bool blurl2nd;
        public bool blurl3rd;
        public bool blimageFileName;
        public bool blringFileName;
        public bool blPOfficeAvailable;
        public bool blPHomeAvailable;
        public bool blPMobileAvailable;
        public bool blPSecretaryAvailable;
        public bool blChatAvailable;
    }

    public class ServerMissedCall
    {
        public bool blcallerName;
        public bool blcallerNumber;
        public bool blcallFor;
        public bool blconnectionDuration;
        public bool blmemo;
        public bool blringingTime;
        public int callCondition;
        public string callerName;
        public string callerNumber;
        public string callFor;
        public int connectionDuration;
        public TimeInfo connectionEnd = new TimeInfo();
        public TimeInfo connectionStart = new TimeInfo();
        public int kind;
        /// <summary>
        /// memo is the one nested field here that starts null, unlike the two TimeInfo fields.
        /// Check blmemo, or test memo for null, before reading it.
        /// </summary>
        public StCstaMemo memo;
        public int ringingTime;
    }

    public class PresenceWindow
    {
        public bool blextension;
        public int duration;
        public string extensionNo;
        public int contactType;
    }

    public class CstaExtensionArea
    {
        /// <summary>
        /// length, type and version are 16-bit shorts, so any value given to them must fit that
        /// range.
        /// </summary>
        public short length;
        public short type;
        public short version;
        /// <summary>
        /// Allocated with the area. blextensionArea on the profile says whether the area as a whole
        /// is set.
        /// </summary>
        public PresenceWindow presenceWindow = new PresenceWindow();
    }

    /// <summary>
    /// A user's profile on the CA server: read as the reply to GetCAServerUserProfile and sent
    /// back with SetCAServerUserProfile. Each "bl" flag says whether the value beside it is set.
    /// </summary>
    public class GetCAServerUserProfileResult : CClsAbstractReply
    {
        /// <summary>
        /// SetCAServerUserProfile sends the object back whole, so every value and bl flag goes
        /// exactly as the caller left it. Read the profile, change the values you need, and send
        /// that same object back.
        /// </summary>
        public string address;
        public bool bladdress;
        public bool blcaMode;
        public bool blcaStatus;
        public bool blchangeProfile;
        public bool blchangeSpeedial;
        public bool blcompanyName;
        public bool blcontactName;
        public bool bldepartment;
        public bool blemailAddress;
        public bool blfax;
        public bool blfirstName;
        public bool bllastName;
        public bool blmemo;
        public bool blnwkDepartmentNo;
        public bool blphoneHome;
        public bool blphoneMobile;
        public bool blphoneSecretary;
        public bool blpostalCode;
        public bool blsection;
        public bool blurl1st;
        public bool blurl2nd;
        public bool blurl3rd;
        public bool bluserAdministrator;
        public bool blvmNo;
        public int caMode;
        public int caStatus;
        public string companyName;
        public string contactName;
        public string department;
        public string emailAddress;
        public string fax;
        public string firstName;
        public string lastName;
        public string memo;
        public int nwkDepartmentNo;
        /// <summary>
        /// password and phoneOffice have no bl flag, unlike most other fields here.
        /// </summary>
        public string password;
        public string phoneHome;
        public string phoneMobile;
        public string phoneOffice;
        public string phoneSecretary;
        public string postalCode;
        public string section;
        public string url1st;
        public string url2nd;
        public string url3rd;
        public bool userAdministrator;
        public string vmNo;
        public bool blimageFileUseFlag;
        public bool imageFileUseFlag;
        public bool blimageFileName;
        public string imageFileName;
        public bool blringFileUseFlag;
        public bool ringFileUseFlag;
        public bool blringFileName;
        public string ringFileName;
        public bool blextensionArea;
        /// <summary>
        /// Allocated with the profile, so a reply that carries no extension area still gives a
        /// non-null object. Test blextensionArea rather than null.
        /// </summary>
        public CstaExtensionArea extensionArea = new CstaExtensionArea();
        public bool blEmailToSMS;
        public string EmailToSMS;
        public bool blServerEnableExchangeScheduleIntegration;
        public bool blUserEnableExchangeScheduleIntegration;
        public bool blExchangeUserAccount;
        public string ExchangeUserAccount;
    }

    /// <summary>
    /// One entry of a conference group function list sent with SetConfGroupFunctionList.
    /// </summary>
    public class ConfGroupFunction
    {
        /// <summary>
        /// GroupType stays an enum inside the list that SetConfGroupFunctionList sends, because
        /// Request converts only its top-level arguments to int.
        /// </summary>
        public CDataStrucMain.ConfGroupType GroupType;
        public int GroupNo;
        public string GroupName;
        public int LocationNo;
        public string DialingNumber;
    }
}
