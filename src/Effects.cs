/// <summary>
/// The effects AudioManager plays; the value plus 2 indexes its volume table.
/// </summary>
public enum Effects {
	click,
	death
}
