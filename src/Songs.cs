/// <summary>
/// The songs AudioManager plays; the value indexes its loop table.
/// </summary>
public enum Songs {
	menu,
	game
}
