using UnityEngine;

namespace CysaVel
{
	// 换装管理器
	public class EquipChangeMgr
	{
		public EquipChangeMgr() {
		}

		// 创建换装器
		public static EquipChanger Clone() {
			return new EquipChgByMesh();
		}
	} // end of class
} // end of namespace
