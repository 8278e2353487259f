/*
 * Declares a callback mapping an integer x, y pair to an integer cost.
 */
namespace RL
{
	public delegate int CostCallback (int x, int y);
}
