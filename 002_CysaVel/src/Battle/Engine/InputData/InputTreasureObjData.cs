namespace Battle.Engine.InputData
{
	/// <summary>
	/// Scene treasure or chest state, including chest opening and pick-up details.
	/// </summary>
	public class InputTreasureObjData
	{
		public long guid;								//唯一ID
		public int objId;								//场景植入创建的ObjId
		public int classId;							//宝物ClassId,用于区别是哪一个宝物
		public int count;								//宝物的总数
		public TreasureSceneObjType objType;	//宝物状态
		//宝箱属性
		public int boxType;							//宝箱颜色
		public int boxReadTime;					//宝箱打开读条时间
		public int buffId;							//打开宝箱获得的BuffId
		//采集属性
		public int readCount;						//采集读条次数
		public bool hasBeenPicked;					//该宝物是否被采集过
		public float positionX;						//位置x
		public float positionY;						//位置y
		public float positionZ;						//位置z
		public float EulerY;							//朝向y
		public InputTreasureObjData() { }
	}
}
