/// <summary>
/// Public enum of four values, numbered 0 to 3 in declaration order.
/// </summary>
public enum e_MovementTransferOnJump
{
	None = 0,
	InitTransfer = 1,
	PermaTransfer = 2,
	PermaLocked = 3,
}
