/*
 * Carries two flags, set once by the constructor and read-only afterwards: whether a mail exists
 * and whether a valid mail exists.
 */
namespace callaVex.DataStruct
{
    public class VerifyTransferObject
    {
        public VerifyTransferObject(bool _mailExist, bool _mailValidExist)
        {
            MAILEXIST = _mailExist;
            MAILVALIDEXIST = _mailValidExist;
        }

        public bool MAILEXIST { get; }
        public bool MAILVALIDEXIST { get; }
    }
}
