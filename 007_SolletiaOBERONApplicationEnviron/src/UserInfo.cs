/*
 * Holds a user's numeric ID, names, GUID string and branch together with a Privileges_Main object
 * created in the constructor. If that creation throws, the message goes to the console and
 * Privileges stays null. All other values start at their defaults: 0 for IDNum, null for the
 * strings.
 */
using System;
using Solletia.OBERON.ApplicationEnvironment.UserInfoPrivileges;

namespace Solletia.OBERON.ApplicationEnvironment
{
    public class UserInfo
    {
        private Privileges_Main prp_Privileges;

        public UserInfo()
        {
            try
            {
                this.prp_Privileges = new Privileges_Main();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public Int64 IDNum { get; set; }

        public string UserName { get; set; }

        public string ShortName { get; set; }

        public string DocumentName { get; set; }

        /// <summary>
        /// Stored as a plain string; no format is checked.
        /// </summary>
        public string GUID { get; set; }

        public string Branch { get; set; }

        public Privileges_Main Privileges
        {
            get
            {
                return this.prp_Privileges;
            }
            // Replacing the object here discards the one built in the constructor.
            set
            {
                prp_Privileges = value;
            }
        }




    }
}
