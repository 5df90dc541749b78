/*
 * Keeps one user record for the whole process: every read of Instance returns the same lazily
 * created object, and its settable properties are state shared by every caller.
 */
namespace callaVex.DataStruct
{
    public class UserDTO
    {
        

        private UserDTO() { }
        /// <summary>
        /// Holds the single instance despite its name, and stays null until Instance is first read.
        /// </summary>
        private static UserDTO IsValid = null;
        private static readonly object padlock = new object();

        public static UserDTO Instance
        {
            get
            {
                // The lock covers only the null check and creation, so two threads reading
                // Instance at once still get one object; property reads and writes happen outside
                // it.
                lock (padlock)
                {
                    if (IsValid == null)
                    {
                        IsValid = new UserDTO();
                    }
                    return IsValid;
                }
            }
        }

        public string AU_SOCIALNAME { get; set; }
        public string AU_ID { get; set; }
        public string AU_SOCIALMAIL { get; set; } // UserMail
        public string AU_PASSWORD { get; set; }
        public string AUTHTYPE { get; set; }
        public string EDW_ID { get; set; }
        public string PRIVATE_KEY { get; set; }


    }

}
