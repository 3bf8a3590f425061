/*
 * Something a component can do when it is told to.
 */
public interface IAction
{
	void Execute();
}
