/*
 * Reports a tutorial step change to the server before login. It sends the device key, the step
 * from teachStepId, the platform id, the app and resource versions and the device info over HTTP
 * with no callbacks, then returns true without waiting for a reply.
 */
using CysaVel.PB;
using CysaVel;

namespace Battle.Engine
{
	public class EngineTeachStepChange : EngineExeAction
	{
		public EngineTeachStepChange()
		{
		}

		protected override bool OnActionStart ( BaseTrigger trigger )
		{
			int teachStepId = int.Parse(vals["teachStepId"]);
			string id = DeviceInfo.GenerateDeviceInfo().deviceIdentifier;
			var msg = new CSGuideStepChangeBeforeLogin();
			msg.deviceKey = id;
			msg.stepID = teachStepId;
			msg.platformId = PlatformSDK.Instance.PlatformId;
			GameVersion gv = new GameVersion ();
			gv.appVersion = VersionConfig.appVersion;
			gv.resVersion = VersionConfig.resVersion;
			msg.gameVersion = gv;
			msg.deviceInfo = DeviceInfo.GenerateDeviceInfo ();	
			NetManager.Instance.SendHttp(OpDefine.CSGuideStepChangeBeforeLogin, msg, null, null, false, false, NetManager.SEND_TYR_COUNT);

			return true;
		}
	}

}
