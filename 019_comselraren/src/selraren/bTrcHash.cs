using System.Collections;

namespace selraren {
  /// <summary>
  /// Converts an eight-character serial (three-character type code plus five digits) to a
  /// six-character code and back: one type character, three characters for the number, two check
  /// characters.
  /// </summary>
  public class bTrcHash {

	private enum itrfType {_NONE = -1,
						// both mono and biTracer types are detected.
						// First word is mono, second is biTracer
						        _S0M=0, _4SM, _2SM, _E1M, _A2M, _A8M,
								_4SD=32, _2SD, _E1D, _S0D};

	private static itrfType typeOfSerial( string serial)
	{
		Hashtable devType = new Hashtable(22);
		devType.Add("S0M", itrfType._S0M);
		devType.Add("4SM", itrfType._4SM);
		devType.Add("2SM", itrfType._2SM);
		devType.Add("E1M", itrfType._E1M);
		devType.Add("A2M", itrfType._A2M);
		devType.Add("A8M", itrfType._A8M);
		devType.Add("4SD", itrfType._4SD);
		devType.Add("2SD", itrfType._2SD);
		devType.Add("E1D", itrfType._E1D);
		devType.Add("S0D", itrfType._S0D);


		object val = devType[serial.Substring(0,3)];
		if (val != null)
			return (itrfType) val;
		return itrfType._NONE;
	}

	private static string printDevType(itrfType type)
	{
	   switch (type) 
	   {
		case itrfType._S0M: return "S0M";
		case itrfType._4SM: return "4SM";
		case itrfType._2SM: return "2SM";
		case itrfType._E1M: return "E1M";
		case itrfType._A2M: return "A2M";
		case itrfType._A8M: return "A8M";
		case itrfType._4SD: return "4SD";
		case itrfType._2SD: return "2SD";
		case itrfType._E1D: return "E1D";
		case itrfType._S0D: return "S0D";
	   }
	 
	   return null;
	}

	// the mapping is the same than the Base64 encoding
	private static char bin2chr(int bits6)
	{
		if (bits6 < 26)
			return (char) (bits6+'A');
		if (bits6 < 52)
		    return (char) (bits6+'a'-26);
		if (bits6 < 62)
		   return (char) (bits6+'0'-52);
		if (bits6 == 62)
		   return '@'; 
		return '_';
	}

	private static int chr2bin( char asc)
	{
		int ascint = (int) asc;
		if ((asc >= 'A') && (asc <= 'Z'))
			return ascint - 'A';
		if ((asc >= 'a') && (asc <= 'z'))
			return ascint - 'a' + 26;
		if ((asc >= '0') && (asc <= '9'))
			return ascint - '0' + 52;
		if (asc == '@') 
			return 62;
		// Every character not in the table, '_' included, decodes to 63, so an invalid character
		// is only caught by the checks.
		return 63;
	}

	// Dans le cas de l hash de biTracer ou Mono les six premiers caracteres de la chaine sont les suivants (en base 64):
	// word0: char 0 => TYPE de l'intrument( cf bTrcHash.h)
	// word1: 6 premiers bits de "serialnr" en base 64
	// word2: 6 bits suivants de "serialnr" en base 64
	// word3: 6 bits suivants de "serialnr" en base 64
	// word4: checksum des caracteres 0 a 3
	// word5: checksum des caracteres 0 a 4
	// Si le checksum est differend on saura que le type d'instrument sera errone ou que le serial sera errone

	private static string print18bits( int val)
	{
	   string res = "";
	  // 6 most significant bits
	   res += bin2chr((val >> 12) & 63);
	  // 6 following bits
	   res += bin2chr((val >> 6) & 63);
	  // 6 last bits
	   res += bin2chr(val & 63);
	   return res;
	}

	private static string appendChecksum(string buf, int len)
	{
	   int i;
	   // The seed 105 and the XOR over raw character codes must match between appendChecksum and
	   // checkChecksum, or existing codes stop decoding.
	   int check = 105;
	   for (i=0; i< len; i++)
		  check = check ^ buf[i];

	   string res = buf + bin2chr( check & 63);
	   return res;
	}

	private static bool checkChecksum(string buf, int len)
	{
	    int i;
	    int check = 105;
	    for (i = 0; i < len-1; i++)
		    check = check ^ buf[i];

	    char c = bin2chr(check & 63);
	if (buf[i] == c)
		return true;

	return false;
	}


	/// <summary>
	/// Returns null when the serial is not exactly eight characters or its type code is unknown; a
	/// non-numeric tail makes int.Parse throw.
	/// </summary>
	public static string hashOf(string serial)
	{
	   if (serial.Length != 8)
		  return null;
	   itrfType type = typeOfSerial(serial);
	   if (type == itrfType._NONE)
		  return null;

	   int serialnr = int.Parse(serial.Substring(3,5));

	   // Enum values stay below 64, so each type fits one character; the D types start at 32,
	   // giving 'g' to 'j'.
	   string hash = "" + bin2chr((int) type);

	   // 18 bits hold up to 262143, enough for any five-digit number; for example 12345 becomes
	   // "DAv" (3, 0, 57).
	   hash = hash + print18bits(serialnr);

	   // one for chars 0,1,2 and 3
	   hash = appendChecksum(hash,4);
	   
	   // one for chars 0 to 4, including the first checksum
	   hash = appendChecksum(hash,5);

	   return hash;
	}

	public static string serialOf(string hash)
	{
	   if (hash.Length < 6)
		  return null;

	   // The second check covers the first check character too, so it is tested before the first;
	   // both must match.
	   if (!checkChecksum(hash,6))
		  return null;
	   if (!checkChecksum(hash,5))
		  return null;

	   itrfType type = (itrfType) chr2bin( hash[0]);
	   int serialnr = chr2bin( hash[1]) << 12;
	   serialnr+= chr2bin( hash[2]) << 6;
	   serialnr+= chr2bin( hash[3]);
	  
	   string key;
	   string typeName = printDevType(type);
	   // A type value with no name yields null, the same result as a failed check.
	   if (typeName == null)
		  return typeName;
	   key = typeName + serialnr.ToString("D5");
	   return key;
	}

  
  }

}
