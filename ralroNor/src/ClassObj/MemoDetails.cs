/*
 * Holds the memo texts for attendance exceptions. There is a signature, subject and body pairs for
 * the absent, late-and-early, late, early and missed-punch cases, a subject for the
 * half-day-for-late-early case, and carbon-copy options. The memo strings sit behind get/set
 * properties, while CCMailId and IsIncludeManagerInCC are public fields, and in both cases values
 * are stored and returned unchanged.
 */
namespace ralroNor.ClassObj
{
    public class MemoDetails
    {
           private string _MemoSignature      ;              
             private string _MemoAbsentSubject    ;
             private string _MemoAbsentText       ;
             private string _MemoLateEarlySubject ;
             private string _MemoLateEarlyText    ;
             private string _MemoLateSubject    ;
             private string _MemoLateText    ;
             private string _MemoEarlySubject    ;
             private string _MemoEarlyText    ;
             private string _MemoMissedPunchSubject ;
             private string _MemoMissedPunchText    ;
             /// <summary>
             /// The half-day case carries only a subject, with no body field in this class.
             /// </summary>
             private string _MemoHalfDayForLateEarlySubject;
             /// <summary>
             /// CCMailId is a single string, and the class neither splits nor validates it.
             /// </summary>
             public string CCMailId;
             /// <summary>
             /// Defaults to false and stays false until a caller sets it.
             /// </summary>
             public bool IsIncludeManagerInCC = false;
    
             public string MemoSignature 
             {
                 get { return _MemoSignature; }
                 set { _MemoSignature = value; }
             }

             public string MemoAbsentSubject
             {
                 get { return _MemoAbsentSubject; }
                 set { _MemoAbsentSubject = value; }
             }

             public string MemoAbsentText
             {
                 get { return _MemoAbsentText; }
                 set { _MemoAbsentText = value; }
             }

             /// <summary>
             /// The combined late-and-early pair has its own fields, so setting it does not fill
             /// the separate late-only or early-only pairs.
             /// </summary>
             public string MemoLateEarlySubject
             {
                 get { return _MemoLateEarlySubject; }
                 set { _MemoLateEarlySubject = value; }
             }

             public string MemoLateEarlyText
             {
                 get { return _MemoLateEarlyText; }
                 set { _MemoLateEarlyText = value; }
             }

             public string MemoMissedPunchSubject
             {
                 get { return _MemoMissedPunchSubject; }
                 set { _MemoMissedPunchSubject = value; }
             }

             public string MemoMissedPunchText
             {
                 get { return _MemoMissedPunchText; }
                 set { _MemoMissedPunchText = value; }
             }
             /// <summary>
             /// Reads and writes only the half-day subject, with no tie to the late-and-early
             /// subject or text.
             /// </summary>
             public string MemoHalfDayForLateEarlySubject
             {
                 get { return _MemoHalfDayForLateEarlySubject; }
                 set { _MemoHalfDayForLateEarlySubject = value; }
             }
             /// <summary>
             /// The late-only and early-only pairs below each have their own backing fields,
             /// separate from the combined pair above.
             /// </summary>
             public string MemoLateSubject
             {
                 get { return _MemoLateSubject; }
                 set { _MemoLateSubject = value; }
             }

             public string MemoLateText
             {
                 get { return _MemoLateText; }
                 set { _MemoLateText = value; }
             }

             public string MemoEarlySubject
             {
                 get { return _MemoEarlySubject; }
                 set { _MemoEarlySubject = value; }
             }

             public string MemoEarlyText
             {
                 get { return _MemoEarlyText; }
                 set { _MemoEarlyText = value; }
             }     
    }
}
