/*
 * View-side contract for a battle mode: it picks the camera, blood colour, result animation and
 * head-bar labels for a ViewActor, and it reacts to scene load, death, skill cameras and battle
 * end. Many methods take the ViewActor concerned, so one implementation serves every actor in the
 * scene.
 */
namespace Battle
{
	using UnityEngine;

	public interface ViewBattleTypeInterface
	{
		void DeadState(ViewActor viewActor);

		Camera GetCurCamera();

		float GetCurCameraRotationY();

		BloodColor GetBloodColor(ViewActor actor);

		string GetResultAni(ViewActor m_viewActor);

		void OnActorRun(ViewActor m_viewActor);

		void OnDead(ViewActor ctrl);

		void SetZuduiQizi(HeadInfo3D headInfoBar, ViewActor TargetActor);

		void SwitchUltraSkillCamera(bool active);

		bool IsShowSginLigftCircle();

		bool IsUltraSkill();

		bool IsDeadHide(ViewActor viewActor);

		void LoadResource();

		void Release();

		void OnSCEnterScene(object data);

		/// <summary>
		/// Returns two results through out parameters, whether to move to the next order and a
		/// target vector, and an implementation must assign both before it returns.
		/// </summary>
		void UpdateMainPlayerSginLigftCircle(Vector3 pos, out bool isNextOrder, out Vector3 targetVec);

		void CheckMainHeroDead();

		void OnSceneLoadFinished();

		void ShowResultPage();

		void BattleResultCamera();

		void BattleFinish(global::CysaVel.Battle_LogicToSence_PVEBattleOver aEvt);
		void SetServerResult();

		void CheckPlaySkillCamera(int skillId, ViewActor TargetActor);

		void SetFengCeLab(HeadInfo3D headInfoBar, ViewActor TargetActor);

		void SetNameLab(HeadInfo3D headInfoBar, ViewActor TargetActor);

		void SetTitleLab(HeadInfo3D headInfoBar, ViewActor actor);

		void SetTeamTitleLab(HeadInfo3D headInfoBar, ViewActor actor);

		void SetGuildLab(HeadInfo3D headInfoBar, ViewActor actor);

		bool IsUpdateObstacleShowByDistance();

		bool IsShowWordsTips(global::CysaVel.WordsTips evt);
		DictInitialSceneCamer.Model GetInitialSceneCameraDataByBattleType();
	}
}
