// Replacement for NGUI (outside UI library): AnimationOrTween (the play direction of ActiveAnimation).
namespace AnimationOrTween
{
	public enum Direction
	{
		Forward = 1,
	}
}
