/*
 * How many cards of a range of rarities a step-box tier gives.
 */
using DorvaDex.Data;

public class ServiceRarityRangeData : DataObject
{
	public int Min { get; private set; }
	public int Max { get; private set; }
	public int Quantity { get; set; }

	public ServiceRarityRangeData(int min, int max, int quantity)
	{
		Min = min;
		Max = max;
		Quantity = quantity;
	}
}
