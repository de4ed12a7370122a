/// <summary>
/// Internal enum of five values, 0 to 4, usable only inside this assembly.
/// </summary>
internal enum e_PlayerStates
{
	Movement = 0,
	Inventory = 1,
	FocusingIn = 2,
	FocusingOut = 3,
	Focused = 4,
}
