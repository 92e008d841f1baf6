/// <summary>
/// The settings kept in SecurePlayerPrefs.
/// </summary>
public enum Keys {
	colore,
	volume,
	best,
	no_ads,
	input,
	bar
}
