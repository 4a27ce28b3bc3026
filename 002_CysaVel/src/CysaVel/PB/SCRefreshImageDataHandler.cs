/*
 * Applies a player's appearance changes to the scene. The message carries an old and a new value
 * for each field, and only fields whose two values differ are pushed into the EnginePlayer data
 * and into its ViewActor's model, ride or name-plate UI. The player is found by guid in the battle
 * engine and is drawn through the view actor of its first hero. If either of these is missing, the
 * whole message is ignored and 0 is still returned.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCRefreshImageDataHandler : Ipacket
    {
        public SCRefreshImageDataHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SCRefreshImageData recInfo = ipacket as SCRefreshImageData;

            Battle.ViewActor viewActor =null;
            // The player is looked up by the message's playerId. A player with an empty heros list
            // never gets a view actor, so nothing below runs for it.
            Battle.Engine.EnginePlayer enginePlayer = SceneManager.Instance.m_battleEngine.GetPlayerByGuid(recInfo.playerId );
            if (enginePlayer != null && enginePlayer.heros.Count >0)
            {
                // The as-cast leaves viewActor null if the scene object for that hero guid is not
                // a ViewActor, and that also skips every update.
                viewActor = SceneManager.Instance.m_battleView.GetSceneObjCtrl(enginePlayer.heros[0].guid) as Battle.ViewActor;
            }

            
            // viewActor is only ever set inside the enginePlayer check above, so enginePlayer is
            // non-null throughout this block.
            if (viewActor != null)
            {
                if (recInfo.refreahImageData.oldEquipId != recInfo.refreahImageData.newEquipId)
                {
                    viewActor.actorModel.RefreshEquip(recInfo.refreahImageData.newEquipId);
                }
                if (recInfo.refreahImageData.oldIsRide != recInfo.refreahImageData.newIsRide)
                {
                    // RefreshState takes an int, so the new ride flag maps true to 1 and false to
                    // 0.
                    viewActor.actorRide.RefreshState(recInfo.refreahImageData.newIsRide?1:0);
                }
                if (recInfo.refreahImageData.oldRideResId != recInfo.refreahImageData.newRideResId )
                {
                    viewActor.actorRide.RefreshRideModel(recInfo.refreahImageData.newRideResId);
                }

                // The show flag is applied together with the player's current titleId. When the
                // flag and the id both change, this branch runs first, and the next one then
                // applies the new id together with enginePlayer.isShowTitle.
                if (recInfo.refreahImageData.oldIsTitle != recInfo.refreahImageData.newIsTitle)
                {
                    //修改称号
                    enginePlayer.ExchangeTitle(enginePlayer.titleId, recInfo.refreahImageData.newIsTitle);
                    ((Battle.PlayerUI)(viewActor.actorUI)).RefreshTitle();
                }

                if (recInfo.refreahImageData.oldTitleId != recInfo.refreahImageData.newTitleId)
                {
                    //修改称号
                    enginePlayer.ExchangeTitle((int)recInfo.refreahImageData.newTitleId, enginePlayer.isShowTitle);
                    ((Battle.PlayerUI)(viewActor.actorUI)).RefreshTitle();
                }

                // Office changes also redraw through RefreshTitle. Every actorUI call in this
                // block needs the actor's UI to be a Battle.PlayerUI, because the explicit cast
                // throws otherwise.
                if (recInfo.refreahImageData.oldOfficeId != recInfo.refreahImageData.newOfficeId)
                {
                    //修改官职
                    enginePlayer.ExchangeOffice((int)recInfo.refreahImageData.newOfficeId);
                    ((Battle.PlayerUI)(viewActor.actorUI)).RefreshTitle();
                }

                // newCountry is cast straight to CampType, so its values must match that enum.
                // Camp, name and VIP changes all redraw through RefreshName.
                if (recInfo.refreahImageData.oldCountry != recInfo.refreahImageData.newCountry)
                {
                    //修改阵营
                    enginePlayer.ExchangeCampType((Battle.Engine.CampType)(recInfo.refreahImageData.newCountry));
                    ((Battle.PlayerUI)(viewActor.actorUI)).RefreshName();
                }
                if (recInfo.refreahImageData.oldName != recInfo.refreahImageData.newName)
                {
                    //修改名字
                    enginePlayer.ExchangeName((string)recInfo.refreahImageData.newName);
                    ((Battle.PlayerUI)(viewActor.actorUI)).RefreshName();
                }

                if (recInfo.refreahImageData.oldVip != recInfo.refreahImageData.newVip)
                {
                    //修改vip等级
                    enginePlayer.ExchangeVip((int)recInfo.refreahImageData.newVip);
                    ((Battle.PlayerUI)(viewActor.actorUI)).RefreshName();
                }

                if (recInfo.refreahImageData.oldIsTransfer != recInfo.refreahImageData.newIsTransfer)
                {
                    //修改转职状态
                    enginePlayer.ExchangeTransferState(recInfo.refreahImageData.newIsTransfer);
                    // Transfer state is redrawn on the view actor itself rather than through the
                    // name-plate UI.
                    viewActor.RefreshTransferEffect();
                }

                // Player type and the chengHao branch below both redraw through RefreshFengCe,
                // while guild name and guild post both use RefreshGuildName.
                if (recInfo.refreahImageData.oldPlayerType != recInfo.refreahImageData.newPlayerType )
                {
                    //玩家的rank类型
                    enginePlayer.ExchangePlayerType(recInfo.refreahImageData.newPlayerType);
                    ((Battle.PlayerUI)(viewActor.actorUI)).RefreshFengCe();
                }

                if (recInfo.refreahImageData.oldGuildName != recInfo.refreahImageData.newGuildName )
                {
                    //公会名
                    enginePlayer.ExchangePlayerGuildName((string)recInfo.refreahImageData.newGuildName);
                    ((Battle.PlayerUI)(viewActor.actorUI)).RefreshGuildName();
                }

                if (recInfo.refreahImageData.oldGuildPost != recInfo.refreahImageData.newGuildPost)
                {
                    //公会职位
                    enginePlayer.ExchangePlayerGuildPost((int)recInfo.refreahImageData.newGuildPost);
                    ((Battle.PlayerUI)(viewActor.actorUI)).RefreshGuildName();
                }
				// Only a difference in name triggers this branch, so a new level, picture or icon
				// with an unchanged name is not applied.
				if(recInfo.refreahImageData.oldchengHaoName != recInfo.refreahImageData.newchengHaoName)
				{
					enginePlayer.ExchangePlayerChengHao(recInfo.refreahImageData.newchengHaoName,
					                                    recInfo.refreahImageData.newchengHaoLevel,
					                                    recInfo.refreahImageData.newchengHaoPic,
					                                    recInfo.refreahImageData.newchengHaoIcon);
					((Battle.PlayerUI)(viewActor.actorUI)).RefreshFengCe();
				}



				//护身符 换肤  评分皮肤
                if (recInfo.refreahImageData.talismanImageInfo != null)
                {
					// There is no old/new comparison here, so skin and scale are reapplied on
					// every message that carries talismanImageInfo. The first argument is always
					// 0.
					viewActor.actorModel.RefreshTalisman( 0, recInfo.refreahImageData.talismanImageInfo.skinId, recInfo.refreahImageData.talismanImageInfo.talismanScale);

					// The score skin is applied as the Talisman body-effect module, alongside the
					// model skin set just above.
					viewActor.actorModel.RefreshBodyEffect( Battle.EBodyEffectModule.Talisman, recInfo.refreahImageData.talismanImageInfo.scoreSkinId );
                }
            }
            
            // Returns 0 directly instead of calling base Execute.
            return 0;
        }

    }
}
