/*
 * Holds settings for sending SMS messages. It has an IsSMSRequired int, a URL, a user name, a
 * password and a sender id, message texts for the first-in, last-out, all in-out, no-punch,
 * present, absent, late-by and early-by cases, and a SuccessStatusValue string. Each property
 * reads or writes its private field unchanged, and no field is derived from another.
 */
namespace ralroNor.ClassObj
{
    public class SMSSettings 
    {
             private int _Id;                     
             /// <summary>
             /// IsSMSRequired is an int, not a bool, so it starts at 0 and accepts any integer.
             /// </summary>
             private int _IsSMSRequired;          
             private string _SMSURL;              
             private string _UserName;             
             /// <summary>
             /// The password is kept as given, and neither accessor encodes it.
             /// </summary>
             private string _SMSPassword;         
             private string _SenderId;            
             /// <summary>
             /// The message texts are stored verbatim, and this class does not substitute anything
             /// into them.
             /// </summary>
             private string _FirstInText;         
             private string _LastOutText;         
             private string _AllInOutText;
             private string _NoPunchesText;
             private string _PresentText;
             private string _AbsentText;
             /// <summary>
             /// SuccessStatusValue is plain text, and this class never compares it against anything
             /// itself.
             /// </summary>
             private string _SuccessStatusValue;  
             private string _LateByText;
             private string _EarlyByText;    
    
       public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
    
    
       public int IsSMSRequired
        {
            get { return _IsSMSRequired; }
            set { _IsSMSRequired = value; }
        }

             

       public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
    
        /// <summary>
        /// Returns the URL text exactly as set, so a null or empty value is not rejected here.
        /// </summary>
        public string SMSURL
        {
            get { return _SMSURL; }
            set { _SMSURL = value; }
        }

        public string LateByText
        {
            get { return _LateByText; }
            set { _LateByText = value; }
        }
        public string EarlyByText
        {
            get { return _EarlyByText; }
            set { _EarlyByText = value; }
        }     
    
       public string SMSPassword
        {
            get { return _SMSPassword; }
            set { _SMSPassword = value; }
        }
    
    
       public string SenderId
        {
            get { return _SenderId; }
            set { _SenderId = value; }
        }
    
    
       public string FirstInText
        {
            get { return _FirstInText; }
            set { _FirstInText = value; }
        }
    
    
       public string LastOutText
        {
            get { return _LastOutText; }
            set { _LastOutText = value; }
        }
    
    
       public string AllInOutText
        {
            get { return _AllInOutText; }
            set { _AllInOutText = value; }
        }
    
    
       public string NoPunchesText
        {
            get { return _NoPunchesText; }
            set { _NoPunchesText = value; }
        }
    
    
       public string PresentText
        {
            get { return _PresentText; }
            set { _PresentText = value; }
        }
    
    
       public string AbsentText
        {
            get { return _AbsentText; }
            set { _AbsentText = value; }
        }
    
    
       /// <summary>
       /// Returns the stored text unchanged, or null if it was never set.
       /// </summary>
       public string SuccessStatusValue
        {
            get { return _SuccessStatusValue; }
            set { _SuccessStatusValue = value; }
        }

    }
}
