/*
 * Two choices: do nothing, or enable first and then play.
 */
namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}
}
