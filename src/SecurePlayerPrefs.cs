using UnityEngine;

/// <summary>
/// The game's settings, kept encrypted in PlayerPrefs under the name of their key. Init must run
/// once before the first read; Save writes the changes to disk.
/// </summary>
public static class SecurePlayerPrefs {

	private const string password="tunnel_prefs";
	private static IEncryption cifratura;

	public static void Init(){
		cifratura=new DESEncryption();
	}

	/// <summary>
	/// 0 where nothing is stored or the stored text does not decrypt to a number.
	/// </summary>
	public static int GetInt(Keys key){
		string testo;
		int valore;
		if (cifratura.TryDecrypt(PlayerPrefs.GetString(key.ToString()),password,out testo) && int.TryParse(testo,out valore))
			return valore;
		return 0;
	}

	public static void SetInt(Keys key, int valore){
		PlayerPrefs.SetString(key.ToString(),cifratura.Encrypt(valore.ToString(),password));
	}

	public static void Save(){
		PlayerPrefs.Save();
	}
}
