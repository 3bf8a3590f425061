/*
 * A cell of a swiped list: it can be tapped, and a cell on a side page (not the one in front)
 * ignores taps.
 */
public class SwipeElement : GridElement
{
	protected bool _isSide;

	public virtual void OnTapped()
	{
	}
}
