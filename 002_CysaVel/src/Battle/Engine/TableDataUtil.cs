/*
 * Holds a data version number with the shared DictDataManager instance.
 */
namespace Battle.Engine
{
	public class TableDataUtil
	{
		public int dataVersion;
		
		public DictDataManager dictDataManager;
		
		public TableDataUtil (int version)
		{
			dataVersion = version;
			dictDataManager = DictDataManager.Instance;
		}

		
	}
}
