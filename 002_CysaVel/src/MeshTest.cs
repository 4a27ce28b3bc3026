/*
 * Spawns test heroes without a server. AddHeros builds one operate message holding 49 hero
 * appearances from CreateTestHero and hands it to the scene's network receive handler as if it had
 * arrived from the network. The usingMesh flag is shared static state, and setting it replays the
 * looping combat clip on every player in the battle view. ids collects every generated id across
 * calls.
 */
using Battle;
using UnityEngine;
using System.Collections.Generic;
using CysaVel.PB;
using CysaVel;

class MeshTest
{
    static bool _usingMesh = false;
    public static bool autoAttack = false;

    /// <summary>
    /// Setting either true or false restarts the looping "combat" clip on every player the battle
    /// view holds. Reading just returns the stored value.
    /// </summary>
    public static bool usingMesh
    {
        set
        {
            _usingMesh = value;
            foreach(KeyValuePair<long,ViewActor> kv in SceneManager.Instance.m_battleView.Players)
            {
                kv.Value.actorModel.Play("combat", WrapMode.Loop,true);
            }
        }
        get
        {
            return _usingMesh;
        }
    }

    static List<long> ids = new List<long>();

    /// <summary>
    /// Lays the heroes out 7 per row: i % 7 gives the X offset and i / 7 the Z row. So i = 10 lands
    /// at X 138, Z 161, and the grid covers X 135 to 141, Z 160 to 166. Every call reuses ids 0 to
    /// 48 and appends them to ids again.
    /// </summary>
    public static void AddHeros()
    {
        SCCountryWarPlayerOperate op = new SCCountryWarPlayerOperate();
        for (int i = 0; i < 49; ++i )
        {
            ids.Add(i);
            op.appearPlayers.Add(CreateTestHero(i, 3, 135 + i % 7, 160 + i / 7));
        }

        // Calling the receive handler directly makes the heroes appear through the same path a
        // server message takes, with no network round trip.
        SceneManager.Instance.m_netReceiveManger.OnSCScenePlayerOperate(op);
    }

    /// <summary>
    /// Builds the full nested player record for one hero. id serves as guid, both player ids and
    /// the nickname suffix. Each sub-object is created before its fields are written through it.
    /// </summary>
    public static PlayerAppear CreateTestHero(long id,int heroId,float pX,float pZ)
    {
        PlayerAppear pa = new PlayerAppear();
        pa.playerData = new ScenePlayer();
        pa.playerData.playerAndHeroInfo = new PlayerFightingObj();
        pa.playerData.playerAndHeroInfo.heroInfos.Add(new HeroInfo());
        pa.playerData.playerAndHeroInfo.heroInfos[0].heroProps = new HeroProp();
        pa.playerData.playerAndHeroInfo.heroInfos[0].heroProps.hp = 100;
        pa.playerData.playerAndHeroInfo.heroInfos[0].heroProps.maxHp = new MaxHp();
        pa.playerData.playerAndHeroInfo.heroInfos[0].heroProps.maxHp.baseHp = 100;
        pa.playerData.playerAndHeroInfo.heroInfos[0].heroProps.maxHp.baseIncrement = 0;
        pa.playerData.playerAndHeroInfo.heroInfos[0].heroProps.maxHp.basePercent = 0;
        pa.playerData.playerAndHeroInfo.heroInfos[0].heroProps.maxHp.baseRide = 0;
        pa.playerData.playerAndHeroInfo.heroInfos[0].heroProps.hpRestore = 100;
        pa.playerData.playerAndHeroInfo.heroInfos[0].instPlayerHeros = new InstPlayerHero();
        pa.playerData.playerAndHeroInfo.heroInfos[0].instPlayerHeros.heroId = heroId;
        pa.playerData.playerAndHeroInfo.heroInfos[0].instPlayerHeros.playerId = id;
        pa.playerData.playerAndHeroInfo.heroInfos[0].spareHP = 100;
        pa.playerData.playerAndHeroInfo.heroInfos[0].spareMP = 1000;
        pa.playerData.playerAndHeroInfo.instPlayers = new InstPlayer();
        pa.playerData.playerAndHeroInfo.instPlayers.nickName = "test_" + id;
        pa.playerData.playerAndHeroInfo.instPlayers.playerId = id;
        pa.playerData.playerAndHeroInfo.instPlayers.level = 50;
        pa.playerData.playerAndHeroInfo.instRideInfo = new InstRideInfo();
        pa.playerData.playerAndHeroInfo.instRideInfo.qualityId = 1;
        pa.playerData.guid = id;
        pa.playerData.pos = new ScenePosition();
        pa.playerData.pos.posX = pX;
        pa.playerData.pos.posZ = pZ;
        pa.playerData.seed = 1;
        return pa;
    }
}
