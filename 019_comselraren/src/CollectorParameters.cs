/*
 * Holds one collection job: source host, port and database, the destination database index, and
 * whether to copy or move recordings. The values come either directly or from a colon-separated
 * client-info string read by a quote-aware splitter. toClientInfoString writes that same format
 * back, quoting the database so a colon inside it is not taken as a separator. ToString asks the
 * StorageManagerForm for the destination's name.
 */
namespace com.selraren {
	public class CollectorParameters {
		private enum QuoteState{Normal, CanQuote, Quoted, AfterQuote};
		private StorageManagerForm sm;
		private string sourceHostname;
		private int sourceHostPort;
		private string sourceDatabase;
		private int destinationDatabaseIdx;
		private bool copyRecordings;

		public CollectorParameters(StorageManagerForm sm,string sourceHostname, int sourceHostPort, string sourceDatabase, int destinationDatabaseIdx, bool copyRecordings) {
			this.sm=sm;
			this.sourceHostname=sourceHostname;
			this.sourceHostPort=sourceHostPort;
			this.sourceDatabase=sourceDatabase;
			this.destinationDatabaseIdx=destinationDatabaseIdx;
			this.copyRecordings=copyRecordings;
		}

		/// <summary>
		/// Missing trailing fields fall back to port 20001, an empty database, defaultDirIdx and
		/// move. An empty string gives all defaults. int.Parse throws on non-numeric port, index or
		/// flag fields.
		/// </summary>
		public CollectorParameters(StorageManagerForm sm,string clientInfo,int defaultDirIdx) {
			this.sm=sm;
			string[] fields= splitClientInfoString(clientInfo);
			sourceHostname=fields.Length>0?fields[0]:"";
			sourceHostPort=fields.Length>1?int.Parse(fields[1]):20001;
			sourceDatabase=fields.Length>2?fields[2]:"";
			destinationDatabaseIdx=fields.Length>3?int.Parse(fields[3]):defaultDirIdx;
			// Any nonzero number selects copy.
			copyRecordings=fields.Length>4?int.Parse(fields[4])!=0:false;
		}

		public string SourceHostname {get {return this.sourceHostname;}}
		public int SourceHostPort {get {return this.sourceHostPort;}}
		public string SourceDatabase {get {return this.sourceDatabase;}}
		public int DestinationDatabaseIdx {get {return this.destinationDatabaseIdx;}}
		public bool CopyRecordings {get {return this.copyRecordings;}}

		/// <summary>
		/// For example, "copy host:20001:db -&gt; " followed by the destination name.
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder paramString=new System.Text.StringBuilder();
			paramString.Append(copyRecordings?"copy":"move");
			paramString.Append(' ');
			paramString.Append(sourceHostname);
			paramString.Append(':');
			paramString.Append(sourceHostPort);
			paramString.Append(':');
			paramString.Append(sourceDatabase);
			paramString.Append(" -> ");
			paramString.Append(sm.getDatabaseName(destinationDatabaseIdx));
			return paramString.ToString();
		}

		public string toClientInfoString() {
			System.Text.StringBuilder databaseIdxString=new System.Text.StringBuilder();
			databaseIdxString.Append(sourceHostname);
			databaseIdxString.Append(':');
			databaseIdxString.Append(sourceHostPort);
			databaseIdxString.Append(":\"");
			databaseIdxString.Append(sourceDatabase);
			databaseIdxString.Append("\":");
			databaseIdxString.Append(destinationDatabaseIdx);
			databaseIdxString.Append(':');
			databaseIdxString.Append(copyRecordings?1:0);
			return databaseIdxString.ToString();
		}

		/// <summary>
		/// Host and database match case-insensitively. Destination and copy flag are not compared.
		/// </summary>
		public bool isSameSource(CollectorParameters other) {
			if(SourceHostname.ToLower()==other.SourceHostname.ToLower()
				&& SourceHostPort==other.SourceHostPort 
				&& SourceDatabase.ToLower() == other.SourceDatabase.ToLower())
				return true;
			return false;
		}

		/// <summary>
		/// A field starts in CanQuote. A leading quote makes the field run to the next quote,
		/// keeping any colons. Text between that closing quote and the next colon is dropped. For
		/// example, a:1:"x:y":2:0 splits into a, 1, x:y, 2, 0.
		/// </summary>
		private string[] splitClientInfoString(string clientInfo) {
			System.Collections.Generic.List<string> parameterStrings=new System.Collections.Generic.List<string>();
			QuoteState state=QuoteState.CanQuote;
			int idx,start;
			for(start=idx=0;idx<clientInfo.Length;idx++)
				switch(state) {
				case QuoteState.CanQuote:
					if(clientInfo[idx]=='\"') {
						// Here start equals idx, so this skips the opening quote.
						++start;state=QuoteState.Quoted;
					}else state=QuoteState.Normal;
					break;
				case QuoteState.Quoted:
					if(clientInfo[idx]=='\"') {
						parameterStrings.Add(clientInfo.Substring(start,idx-start));
						start=idx+1;
						state=QuoteState.AfterQuote;
					}
					break;
				case QuoteState.AfterQuote:
					if(clientInfo[idx]==':') {
						start=idx+1;
						state=QuoteState.CanQuote;
					}
					break;
				case QuoteState.Normal:
					if(clientInfo[idx]==':') {
						parameterStrings.Add(clientInfo.Substring(start,idx-start));
						start=idx+1;
						state=QuoteState.CanQuote;
					}
					break;
				}
			// Adds the last field, which has no closing colon. Nothing is added when the string
			// ends with a colon.
			if(start<idx)
				parameterStrings.Add(clientInfo.Substring(start,idx-start));
			return parameterStrings.ToArray();
		}
	}
}
