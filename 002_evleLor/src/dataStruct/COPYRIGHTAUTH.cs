using Newtonsoft.Json;

namespace evleLor.dataStruct {
	/// <summary>
	/// Usage permissions for one file; property names match the JSON keys, and the flag fields are
	/// numbers while the two dates stay strings.
	/// </summary>
	public class COPYRIGHTAUTH {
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
