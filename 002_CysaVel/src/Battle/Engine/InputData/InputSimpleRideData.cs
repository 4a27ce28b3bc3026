/*
 * Ride display settings for a hero, copied from either an InstRideInfo or a Ride message, with
 * isRide passed in separately. The empty constructor leaves every field at its default.
 */
using CysaVel;
using CysaVel.PB;

namespace Battle.Engine.InputData
{
	public class InputSimpleRideData
	{
		public int custumeId;
		public bool isShowCustume;
		public int qulityID;
		public bool isUseRide;
		public bool isRide;

		public InputSimpleRideData(InstRideInfo instData, bool ride)
		{
			this.custumeId=instData.rideCustumeId;
			this.isShowCustume=instData.useCustumeShow;
			this.qulityID=instData.qualityId;
			this.isUseRide=instData.useRide;
			this.isRide=ride;
		}

		public InputSimpleRideData()
		{

		}
		
		public InputSimpleRideData(Ride data, bool ride)
		{
			this.custumeId=data.CustumeId;
			this.isShowCustume=data.IsUseCustumeShow;
			this.qulityID=data.Quality;
			this.isUseRide=data.IsUseRide;
			this.isRide=ride;
		}
	}
}
