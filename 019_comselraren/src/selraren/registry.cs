using Microsoft.Win32;

namespace selraren
{
	/// <summary>
	/// Summary description for registry.
	/// </summary>
	public class registry
	{
		/// <summary>
		/// Opened first on the defaults key, then replaced in the constructor by the writable key
		/// for this instance's path.
		/// </summary>
		private RegistryKey 	key;
		private string 			name;
		private	string			vendor;
		private	string			serviceName;
		private	string			regPath;
		private	string			regName;
		private string 			defaultsPath = "Software\\selraren\\Defaults";
		private string 			registryPath = "Software";

		public registry(string path)
		{
			// Read-only handle, used only to read the "sn", "vd", "rp" and "rn" defaults below. It
			// is null if the defaults key does not exist; StringVal then returns "" and the
			// fallbacks apply.
			key = Registry.LocalMachine.OpenSubKey (defaultsPath);

			// StringVal reads whichever value Name currently selects, so Name must be set before
			// each read.
			Name		= "sn";		//read service name from defaults. differs for each device derivate
			serviceName	= StringVal; 
			if( string.IsNullOrEmpty (serviceName) )
				serviceName = "EyeSDN-USB";
			else
				serviceName = hex2asc (serviceName);
	
			Name		= "vd";		//find registry vendor name from defaults
			vendor		= StringVal;
			if( string.IsNullOrEmpty (vendor) )
				vendor = "selraren";
			else
				vendor = hex2asc (vendor);

			Name		= "rp";		//registry path
			regPath		= StringVal;
			if( string.IsNullOrEmpty (regPath) )
				regPath = "selraren";

			Name		= "rn";		//registry name
			regName		= StringVal;

			// The "rn" value, when present, replaces the service name as the last key segment
			// before the caller's path.
			string subpath;
			if( string.IsNullOrEmpty (regName) )
				subpath = registryPath + "\\" + regPath + "\\" + serviceName + "\\" + path;
			else
			{
				regName = hex2asc (regName);
				subpath = registryPath + "\\" + regPath + "\\" + regName + "\\" + path;
			}
			// Close the defaults handle before reusing the field for the instance key.
			if( key != null )
				key.Close ();
			// Opened writable so the setters can store values. It is null if the key does not
			// exist, and every accessor except StringVal then throws.
			key = Registry.LocalMachine.OpenSubKey (subpath, true);
		}

		~registry()
		{
			if( key != null )
				key.Close();
		}

		public string getServiceName()
		{
			return serviceName;
		}

		
		/// <summary>
		/// hex2asc - converts a hexadecimal string into a character array
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private string hex2asc (string str)
		{
			string dst = "";
			int sum = -1;

			char[] c = str.ToCharArray ();
			foreach (char cc in c)
			{
				// '0'-'9' map to 0-9. 'A'-'F' are past 9, so 7 is subtracted to give 10-15.
				// 'a'-'f' are still above 16 after that, so 32 more is subtracted to give 10-15.
				int individual = (cc - 48);
				if (individual > 9)
					individual -= 7;
				if (individual > 16)
					individual -= 32;

				// A sum below zero marks that the next digit is the high nibble of a new pair.
				if (sum < 0) 
					sum = individual;
				else 
				{
					sum = 16*sum + individual;
					dst = dst + (char)sum;
					sum = -1;					
				}
			}
			return dst;
		}
	
		/// <summary>
		/// delete a key in this registry instance
		/// </summary>
		/// <param name="subkey"></param>
		public void deleteSubKey (string subkey)
		{
			key.DeleteSubKeyTree (subkey);
		}

		/// <summary>
		/// return all subkeys of this registry instance
		/// </summary>
		/// <returns></returns>
		public string[] subKeyNames ()
		{
			return key.GetSubKeyNames ();
		}

		/// <summary>
		/// connect to registry entry or subkey
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{ 
				name = value;
			}
		}

		/// <summary>
		/// the string value is stored in registry, 
		/// each time the value is accessed via this property, a registry access is performed
		/// </summary>
		/// <returns></returns>
		public string StringVal
		{ 
			get 
			{ 
				try
				{ 
					// Any failure, including a null key or a value that is not a string, yields
					// "".
					object obj = key.GetValue (name);
					if( obj==null ) return "";

					return (string)obj;
				}
				catch 
				{ 
					return ""; 
				} 	
			} 
			set 
			{ 
				key.SetValue (name, value); 
			}
		}

		/// <summary>
		/// the integer value is stored in registry, 
		/// each time the value is accessed via this property, a registry access is performed
		/// </summary>
		/// <returns></returns>
		public int LongVal
		{ 
			get 
			{ 
				// A missing value gives -1. Unlike StringVal, a null key or a non-int value
				// throws.
				object obj = key.GetValue (name);
				if( obj==null ) return -1;

				return (int)obj;	
			} 
			set 
			{ 
				key.SetValue (name, value); 
			}
		}

		/// <summary>
		/// SetValue - set value with specified name.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="obj"></param>
		public void SetValue (string name, object obj)
		{
			key.SetValue (name, obj);
		}
		
		/// <summary>
		/// GetValue - get value with specified name from registry instance.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public object GetValue (string name)
		{
			return key.GetValue (name); 
		}
		
		/// <summary>
		/// DeleteValue - deletes value with specified name in the registry instance.
		/// </summary>
		/// <param name="name"></param>
		public void DeleteValue (string name)
		{
			key.DeleteValue(name, false);
		}
	}
}
