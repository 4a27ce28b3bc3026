/*
 * Plain data naming one of a hero's equipment items by id.
 */
namespace Battle.Engine.InputData
{
	public class InputEquipData
	{
		public int equipId;
		public InputEquipData() { }
	}
}
