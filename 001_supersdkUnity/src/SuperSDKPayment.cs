/*
 * Holds one purchase request that is fixed at construction. The constructor copies its twelve
 * arguments into private fields and only getters follow, so an instance cannot change after it is
 * built and can be read any number of times.
 */
namespace supersdkUnity
{
	/// <summary>
	/// One purchase as SuperSDKUnity3D.pay(SuperSDKPayment) sends it: who pays, on which server and
	/// role, and for which product. The numbers are sent as their text.
	/// </summary>
	public class SuperSDKPayment
	{
		private string appData;
		private string uid;
		private string gameUid;
		private int serverId;
		private string roleName;
		private string roleId;
		private int roleGrade;
		private string roleBalance;
		private string productName;
		private string productId;
		private int productCount;
		/// <summary>
		/// Kept as a double, so an amount such as 0.1 is held only approximately.
		/// </summary>
		private double orderAmount;

		/// <summary>
		/// Stores each argument as given with no checks, so null strings and zero or negative
		/// numbers are kept. Several string parameters sit side by side (roleName, roleId), so
		/// swapped arguments still compile.
		/// </summary>
		public SuperSDKPayment(string appData, string uid, string gameUid, int serverId, string roleName, string roleId,
			int roleGrade, string roleBalance, string productName, string productId, int productCount, double orderAmount)
		{
			this.appData = appData;
			this.uid = uid;
			this.gameUid = gameUid;
			this.serverId = serverId;
			this.roleName = roleName;
			this.roleId = roleId;
			this.roleGrade = roleGrade;
			this.roleBalance = roleBalance;
			this.productName = productName;
			this.productId = productId;
			this.productCount = productCount;
			this.orderAmount = orderAmount;
		}

		public string getAppData() { return appData; }
		public string getUid() { return uid; }
		public string getGameUid() { return gameUid; }
		public int getServerId() { return serverId; }
		public string getRoleName() { return roleName; }
		public string getRoleId() { return roleId; }
		public int getRoleGrade() { return roleGrade; }
		public string getRoleBalance() { return roleBalance; }
		public string getProductName() { return productName; }
		public string getProductId() { return productId; }
		public int getProductCount() { return productCount; }
		public double getOrderAmount() { return orderAmount; }
	}
}
