/*
 * Unknown is -1; ClassId 0 to Number 2, and Count 3 is how many there are.
 */
namespace CysaVel.UI
{
	public enum TextChestType
	{
		Unknown = -1,
		ClassId,
		ObjectId,
		Number,
		Count
	}
}
