/*
 * Says when to disable: after reverse (-1), never (0), or after forward (1).
 */
namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
