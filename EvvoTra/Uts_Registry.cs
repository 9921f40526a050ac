using System;
using Microsoft.Win32;
namespace EvvoTra
{
	/// <summary>
	/// Thin wrappers over one registry value. Each call opens and closes its own key handle.
	/// </summary>
	public class Uts_Registry
	{
//#####################################################################################################
// Registry_Check
//
// Return:	 Boolean
// Arguments: string path, string key, string value
// Purpose:  Check if key value == value
//#####################################################################################################
    public Boolean Registry_Check(RegistryKey KeyR, String Subkey, String Key, String Valore)
    {
        String sVal = "";

        // Throws if the subkey or the value does not exist, because of the null dereference; the
        // subkey is closed either way.
        KeyR = KeyR.OpenSubKey(Subkey);
        using (KeyR)
        {
            Object oVal = KeyR.GetValue(Key);
            sVal = oVal.ToString();
        }
        // Plain ordinal comparison, so the case must match exactly.
        if (sVal == Valore) {return true;} else{return false;} 
    }

//#####################################################################################################
// Registry_Get
//
// Return:	 String
// Arguments: string path, string key, string value
// Purpose:  Get key value
//#####################################################################################################
    public String Registry_Get(RegistryKey KeyR, String Subkey, String Key, String Valore)
    {
        String sVal = "";

        KeyR = KeyR.OpenSubKey(Subkey);
        using (KeyR)
        {
            Object oVal = KeyR.GetValue(Key);
            sVal = oVal.ToString();
        }
        return sVal;
    }
//#####################################################################################################
// Registry_Set
//
// Return:	 None
// Arguments: string path, string key, string value
// Purpose:  Set key value
//#####################################################################################################
    public void Registry_Set(RegistryKey KeyR, String Subkey, String Key, String Valore)
    {
        // CreateSubKey opens an existing key or creates it, so this works on first run too.
        KeyR = KeyR.CreateSubKey(Subkey);
        KeyR.SetValue(Key, Valore);
        KeyR.Close();
    }
	}
}
