/*
 * Data contract for the answer to an upload request: a success flag, an error code and message,
 * the authorization code, a check URL, project name, type and registration time, whether the
 * project matches an existing one, and the user and GCID values. Each public property carries
 * DataMember with no Name, so its exact spelling, including the lower-case aCheckURL, is its name
 * on the wire and renaming it changes the contract. Unlike the login result, the authorization
 * code here is a non-nullable Guid and the user ID is a string, so values copied between the two
 * need conversion.
 */
using System;

namespace RaldaZa.Framework.Core.YJBA
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class YJBAUpLoadInfoInfo
    {
        /// <summary>
        /// Cannot be null; if a reply omits it, the property keeps the default Guid.
        /// </summary>
        private Guid _authCode;
        private string _aCheckURL;
        private string _errCode;
        private bool _isSuccess;
        private string _message;
        private string _projectName;
        private string _projectType;
        /// <summary>
        /// Kept as text, so any parsing into a date is left to the caller.
        /// </summary>
        private string _regTime;
        private bool _isSameProject;

        private string _userID;
        private string _GCID;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid Authcode
        {
            get { return _authCode; }
            set { _authCode = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string aCheckURL
        {
            get { return _aCheckURL; }
            set { _aCheckURL = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrCode
        {
            get { return _errCode; }
            set { _errCode = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute()] 
        public  bool IsSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }

         [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

         [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProjectName
         {
           get { return _projectName; }
             set { _projectName = value; }
         }
        
         [System.Runtime.Serialization.DataMemberAttribute()]
         public string ProjectType
         {
             get { return _projectType; }
             set { _projectType = value; }
         }

         [System.Runtime.Serialization.DataMemberAttribute()]
         public string RegTime
         {
             get { return _regTime; }
             set { _regTime = value; }
         }
        
         [System.Runtime.Serialization.DataMemberAttribute()]
         public bool IsSameProject
         {
             get { return _isSameProject; }
             set { _isSameProject = value; }
         }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
         public string UserID
         {
             get { return _userID; }
             set { _userID = value; }
         }

         [System.Runtime.Serialization.DataMemberAttribute()]
         public string GCID
         {
             get { return _GCID; }
             set { _GCID = value; }
         }
    }
}
