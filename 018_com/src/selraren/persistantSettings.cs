namespace selraren
{
	using System;

	/// <summary>
	/// The serializer calls this constructor before filling fields, so an array missing from the
	/// XML keeps its default.
	/// </summary>
	public class persistantSettings
	{
		public string storageDir;
		public string mainPassword;
		public string restrictedPassword;
		public long historyPeriodInNs;
		public bool automaticRefresh;
		public String [] sortString;
#region validated data fields
		public int [] Vwidth;	// column widths for validation window
		public int [] Awidth;	// column widths for active call window
		public int [] Bwidth;	// column widths for d-chan trace
		public int [] Dwidth;	// column widths for d-chan data
		public int [] Cwidth;	// column widths for cdr data
#endregion validated data fields

#region constructor & validation method
//									   Chan  Used  Len  End  Remote   Number   Service  Dura U2U  Port Dir Local  Svr Id
		public persistantSettings() {
			storageDir = "";
			mainPassword = "";
			restrictedPassword = "";
			historyPeriodInNs = 0;
			automaticRefresh = true;
			// Each of the five sort entries starts as the Service column in descending order.
			sortString = new String [5];
			for(int i=0; i < sortString.Length; i++)
				sortString[i] = "[" + L.sOf(ResId.stHeader_Service) + "] DESC";
			// Each array has 15 entries, one per header in mainParams.initHeaders, in that order.
			Vwidth = new int[] { 0,  67,  97,  194, 82,  112,  150,   60, 0,  75, 0,  0,   0,  37, 0};
			Awidth = new int[] { 0,  67,  97,  194, 82,  112,  150,   60, 0,  75, 0,  0,   0,  37, 0};
			Bwidth = new int[] { 0,  67,  97,  194, 82,  112,  150,   60, 0,   0, 75, 0,   0,  37, 0};
			Dwidth = new int[] { 0,  67,  0,   0,   0,   0,    150,   75, 0,   0, 75, 0,   0,  0,  0};
			Cwidth = new int[] { 0,  67,  0,   0,   0,   0,    150,   75, 0,   0, 75, 0,   0,  0,  0};
		}

		// Check the width array length and pad with zeros to ensure backwards compatibility
		public void validateSettings() {
			int i;
			if(Vwidth.Length < 15) {
				int [] oldWid = Vwidth;
				Vwidth = new int[15];
				for(i=0; i < oldWid.Length; i++)
					Vwidth[i] = oldWid[i];
			}
			if(Awidth.Length < 15) {
				int [] oldWid = Awidth;
				Awidth = new int[15];
				for(i=0; i < oldWid.Length; i++)
					Awidth[i] = oldWid[i];
			}
			if(Bwidth.Length < 15) {
				int [] oldWid = Bwidth;
				Bwidth = new int[15];
				for(i=0; i < oldWid.Length; i++)
					Bwidth[i] = oldWid[i];
			}
			if(Dwidth.Length < 15) {
				int [] oldWid = Dwidth;
				Dwidth = new int[15];
				for(i=0; i < oldWid.Length; i++)
					Dwidth[i] = oldWid[i];
			}
			if(Cwidth.Length < 15) {
				int [] oldWid = Cwidth;
				Cwidth = new int[15];
				for(i=0; i < oldWid.Length; i++)
					Cwidth[i] = oldWid[i];
			}
		}

#endregion constructor & validation method
	}
}
