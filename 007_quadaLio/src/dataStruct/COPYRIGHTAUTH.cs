/*
 * Holds sixteen public properties, fourteen of type long and two of type string, and has no logic.
 * The longs start at zero and the two strings start at null until a caller sets them.
 */
namespace quadaLio.dataStruct
{
    public class COPYRIGHTAUTH
    {
        public long REDIST { get; set; }
        public long EXPORT { get; set; }
        public long READONLY { get; set; }
        public string RETRIEVALDATE { get; set; }
        public long RENAME { get; set; }
        public long COPY { get; set; }
        public long COPYRIGHTINFO { get; set; }
        public string DELDATE { get; set; }
        public long PRINT { get; set; }
        public long PRINTWM { get; set; }
        public long SCREENWM { get; set; }
        public long CLIPBOARD { get; set; }
        public long SAVEAS { get; set; }
        public long SIGN { get; set; }
        public long USECOUNT { get; set; }
        public long USECOUNTSETTING { get; set; }
    }
}
