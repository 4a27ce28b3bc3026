/*
 * Holds one battle participant's profile fields and the heroes it owns. It also tracks a combo
 * counter, and the team, friend and foe relations used by the engine. InitData or SetSimpleDate
 * copy an InputPlayerData into the properties, and InitData also builds one EngineHero per hero
 * entry. Ready, FUBENReady or ReadyAndActiveAIWithComponents then reset the combo and prepare
 * every hero. During battle, EndSkill and InterruptSkill schedule a timed check that resets the
 * combo through the manager's exporter. The Exchange methods apply single-field changes later in
 * the battle.
 */
using System;
using System.Collections.Generic;
using CysaVel;
using Battle.Engine.InputData;

namespace Battle.Engine {
    public class EnginePlayer {
        /// <summary>
        /// Signature of subscribers to onPostExportPlayerHeroDamage; they receive the dealing hero
        /// and the hero that was hit.
        /// </summary>
        public delegate void OnExportPlayerHeroDamage (EngineHero source, EngineHero targer);
    
        public long objGuid {
            get;
            private set;
        }
        
        public long playerID {
            get;
            private set;
        }

        public int sceneNpcID {
            get;
            private set;
        }

        public int sceneMonsterID {
            get;
            private set;
        }

        public int level
        {
            get;
            private set;
        }
        public int vip
        {
            get;
            private set;
        }

        public int titleId
        {
            get;
            private set;
        }
        /// <summary>
        /// A value of -1 means "not computed yet"; MinDamage fills it on first read from the level
        /// current at that moment.
        /// </summary>
        private double minDamage = -1;
        public double MinDamage
        {
            get
            {
                if( minDamage == -1)
                {
                    // Cubic in level. Example: at level 20 this gives 9.6 - 12 + 20 + 2 = 19.6.
                    // Once cached, only PlayerLevelUp recomputes it.
                    minDamage = this.level * this.level * this.level * 0.0012 - level * level * 0.03 + level + 2;
                }
                return minDamage;
            }
        }
        public bool isShowTitle
        {
            get;
            private set;
        }

        public int officeId
        {
            get;
            private set;
        }

        public string unionName
        {
            get;
            private set;
        }

        public int unionPost
        {
            get;
            private set;
        }

        public string playerName {
            get;
            set;
        }

        public string specialShowName {
            get;
            private set;
        }

        public long belongGuid {
            get;
            private set;
        }
        /// <summary>
        /// Server player IDs set by SetTeamMembers. mmoTeamHeroRelation holds the main heroes of
        /// those IDs that the manager could resolve, so the two lists can differ in length.
        /// </summary>
        private List<long> mmoTeamRelation = new List<long>();
        private List<EngineHero> mmoTeamHeroRelation = new List<EngineHero>();
        private List<long> mmoFriendRelation = new List<long>();
        private List<long> mmofoeRelation = new List<long>();
        public bool isAllTeamDead {
            get;
            private set;
        }

        public CampType playerCampType {
            get;
            private set;
        }

        public PlayerTypeEnum playerType {
            get;
            private set;
        }

        public string chengHaoName {
            get;
            private set;
        }

        public int chengHaoLevel {
            get;
            private set;
        }

        public string chengHaoPic {
            get;
            private set;
        }

        public string chengHaoIcon {
            get;
            private set;
        }

        public bool isTransfer {
            get;
            private set;
        }

        public bool isHaveKey {
            get;
            private set;
        }

        public bool isCanBeAttack {
            get;
            set;
        }

        public List<EngineHero> heros {
            get;
            private set;
        }

        public EngineManager manager {
            get;
            private set;
        }
        
        /// <summary>
        /// Explicit accessors over the private delegate field, so InitData can drop every
        /// subscriber by assigning null to that field.
        /// </summary>
        public event OnExportPlayerHeroDamage onPostExportPlayerHeroDamage
        {
            add
            {
                onPostExportPlayerHeroDamageEvent += value;
            }
            remove
            {
                onPostExportPlayerHeroDamageEvent -= value;
            }
        }
        private OnExportPlayerHeroDamage onPostExportPlayerHeroDamageEvent;

        //player death
        public event EngineHero.OnDead onPostPlayerHeroDead;
        public EnginePlayer(EngineManager manager) {
            this.manager = manager;
        }

        /// <summary>
        /// Precondition: data.heroDatas is ordered with the main hero first, because mainHero reads
        /// index 0.
        /// </summary>
        public void InitData(InputPlayerData data, int order) {
            SetSimpleDate(data);
            this.order = order;

            heros = new List<EngineHero>();
            int index = 1;
            foreach (InputHeroData heroData in data.heroDatas) {
                EngineHero hero = new EngineHero();
                hero.InitData(this, heroData, order);
                // followIndex starts at 1, so the first hero gets 1, the second 2, and so on.
                hero.followIndex = index++;

                heros.Add(hero);
            }

            // Subscribers from an earlier use of this player are discarded. Handlers must
            // therefore be attached after InitData.
            onPostExportPlayerHeroDamageEvent = null;
            onPostPlayerHeroDead = null;
        }

        /// <summary>
        /// Overwrites every profile property from data but leaves heroes, order and the cached
        /// minimum damage unchanged.
        /// </summary>
        public void SetSimpleDate(InputPlayerData data)
        {
            this.level = data.level;
            this.objGuid = data.guid;
            this.vip = data.vip;
            this.playerID = data.playerId;
            this.sceneNpcID = data.sceneNpcId;
            this.sceneMonsterID = data.sceneMonsterId;
            this.titleId = data.titleId;
            this.isShowTitle = data.isShowTitle;
            this.unionName = data.unionName;
            this.unionPost = data.unionPost;
            this.officeId = data.officeId;
            this.playerName = data.playerName;
            this.specialShowName = data.specialShowName;
            this.belongGuid = data.belongGuid;
            this.isAllTeamDead = data.isAllTeamDead;
            this.playerCampType = data.playerCampType;
            this.playerType = data.playerType;
            this.isTransfer = data.isTransfer;
            this.chengHaoName = data.chengHaoName;
            this.chengHaoLevel = data.chengHaoLevel;
            this.chengHaoPic = data.chengHaoPic;
            this.chengHaoIcon = data.chengHaoIcon;
            this.isHaveKey = data.isHaveKey;
            this.isCanBeAttack = data.isCanBeAttack;
        }

        public int order {
            get;
            protected set;
        }

        /// <summary>
        /// Builds a new list on each read, in hero order, so changing the result does not affect
        /// heros.
        /// </summary>
        public List<long> arrayGuids {
            get {
                List<long> result = new List<long>();
                foreach (EngineHero hero in this.heros) {
                    result.Add(hero.guid);
                }
                return result;
            }
        }

        /// <summary>
        /// Starts at index 1, so it returns every hero except mainHero. For a single-hero player it
        /// returns an empty list.
        /// </summary>
        public List<EngineHero> arrayMember {
            get {
                List<EngineHero> result = new List<EngineHero>();
                for (int i = 1; i < this.heros.Count; i++) {
                    result.Add(this.heros[i]);
                }
                return result;
            }
        }

        /// <summary>
        /// Clears the combo state without deleting a pending break event, then readies each hero in
        /// list order.
        /// </summary>
        public void Ready() {
            comboNum = 0;
            comboTimeEventHandler = null;
            foreach (EngineHero hero in heros) {
                hero.Ready();
            }
        }

        public void FUBENReady()
        {
            comboNum = 0;
            comboTimeEventHandler = null;
            foreach (EngineHero hero in heros)
            {
                hero.FUBENReady();
            }
        }

        public void ReadyAndActiveAIWithComponents() {
            comboNum = 0;
            comboTimeEventHandler = null;
            foreach (EngineHero hero in heros) {
                hero.ReadyAndActiveAIWithComponents();
            }
        }

        /// <summary>
        /// Linear scan comparing each entry with == against the given hero.
        /// </summary>
        public bool IsContainHero(EngineHero hero){
            for( int i = 0; i < this.heros.Count; i++ ){
                if( this.heros[i] == hero ){
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True as soon as one hero is not dead. It returns false for an empty hero list.
        /// </summary>
        public bool IsHaveHeroAlive(){
            for( int i = 0; i < this.heros.Count; i++ ){
                if( !this.heros[i].isDead ){
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clears heroes first, then deletes the pending combo-break event. BreakCombo then zeroes
        /// the count and exports the reset even if it was already zero.
        /// </summary>
        public void Clear() {

            foreach (EngineHero hero in heros) {
                hero.Clear();
            }
            manager.timeEventManager.Delete (comboTimeEventHandler);
            BreakCombo ();
        }

        internal void Destroy()
        {
            foreach (EngineHero hero in heros)
            {
                hero.Destroy();
            }
        }

        /// <summary>
        /// Throws if heros is empty. Callers rely on InitData having received at least one hero
        /// entry.
        /// </summary>
        public EngineHero mainHero {
            get {
                return heros[0];
            }
        }

        public void AddComboNum(int combo) {
            comboNum += combo;
        }

        public void BreakCombo() {
            comboNum = 0;
            manager.exportDataUtil.ExportBreakCombo (this);
        }

        /// <summary>
        /// Only skills whose owner is a PLAYER object restart the timer. Deleting the old event
        /// first leaves at most one pending break check per player.
        /// </summary>
        public void EndSkill(EngienSkill skill) {
            if (skill.owner.objType != ObjType.PLAYER) {
                return;
            }

            if (comboTimeEventHandler != null) {
                manager.timeEventManager.Delete(comboTimeEventHandler);
            }

            comboTimeEventHandler = manager.timeEventManager.CreateEvent (ComboBreakTimeEvent, 1);
        }

        /// <summary>
        /// Same rescheduling as EndSkill, so an interrupted skill also starts a fresh combo-break
        /// countdown.
        /// </summary>
        public void InterruptSkill(EngienSkill skill) {
            if (skill.owner.objType != ObjType.PLAYER) {
                return;
            }

            if (comboTimeEventHandler != null) {
                manager.timeEventManager.Delete(comboTimeEventHandler);
            }

            comboTimeEventHandler = manager.timeEventManager.CreateEvent (ComboBreakTimeEvent, 1);
        }

        /// <summary>
        /// The combo is not broken while any hero is still casting, and no new event is scheduled
        /// here. The next EndSkill or InterruptSkill restarts the check. A combo already at zero is
        /// left alone so no redundant break is exported.
        /// </summary>
        private void ComboBreakTimeEvent() {
            if (IsHerosSkilling()) {
                return;
            }
            if (comboNum == 0) {
                return;
            }

            BreakCombo ();
        }

        public void PostExportPlayerHeroDamage(EngineHero source, EngineHero target){
            if (onPostExportPlayerHeroDamageEvent != null) {
                onPostExportPlayerHeroDamageEvent(source,target);
            }
        }

        public void PostPlayerHeroDead(EngineHero killer, EngineHero deader){
            if (onPostPlayerHeroDead != null) {
                onPostPlayerHeroDead (killer, deader);
            }
        }


        public bool IsHerosSkilling() {
            for (int i = 0; i < heros.Count; ++i) {
                if (heros[i].heroSkillManager.IsSkillSkilling()) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Matches hero entries to existing heroes by position. data.heroDatas must not have more
        /// entries than heros, or heros[index] throws.
        /// </summary>
        public void SimpleUpdatePlayerData(InputPlayerData data)
        {
            SetSimpleDate(data);
            int index = 0;
            foreach (InputHeroData heroData in data.heroDatas)
            {
                heros[index].SimpleUpdateHeroData(heroData);
                index++;
            }
        }

        public void PlayerLevelUp(int addLev) {
            this.level += addLev;
            // Recomputed eagerly here, so the lazy -1 check in MinDamage no longer applies
            // afterwards. This uses the same +2 as MinDamage. Example: reaching level 10
            // gives 1.2 - 3 + 10 + 2 = 10.2.
            minDamage = this.level * level * level * 0.0012 - level * level * 0.03 + level + 2;
        }

        /// <summary>
        /// Order matters: the main hero is cleared and removed from the room before its camp
        /// changes, then re-added under the new camp. Afterwards all heroes are re-readied with AI
        /// active. Only the main hero is moved between rooms.
        /// </summary>
        public void ExchangeCampType(CampType newType) {
            playerCampType = newType;
            mainHero.Clear();
            manager.roomData.HeroExitBattle(mainHero);
            mainHero.ExchangeCampType(newType);
            manager.roomData.HeroEnterBattle(mainHero);
            ReadyAndActiveAIWithComponents();
        }

        /// <summary>
        /// A titleId of -1 keeps the current title, while isShow is always applied.
        /// </summary>
        public void ExchangeTitle(int titleId,bool isShow){
            if (titleId != -1) {
                this.titleId = titleId;
            }
            this.isShowTitle = isShow;
        }

        /// <summary>
        /// -1 leaves the current office unchanged.
        /// </summary>
        public void ExchangeOffice(int officeId){
            if (officeId != -1) {
                this.officeId = officeId;
            }
        }

        /// <summary>
        /// A null or empty name keeps the existing playerName.
        /// </summary>
        public void ExchangeName(string name){
            if (String.IsNullOrEmpty(name) == false) {
                this.playerName = name;
            }
        }

        public void ExchangeVip(int vip){
            this.vip = vip;
        }

        public void ExchangeTransferState(bool isTransfer){
            this.isTransfer = isTransfer;
        }

        /// <summary>
        /// The string is converted through CysaVel.User.ToPlayerTypeEnum before storing.
        /// </summary>
        public void ExchangePlayerType(string playerType){
            this.playerType = CysaVel.User.ToPlayerTypeEnum(playerType);
        }

        public void ExchangePlayerGuildName(string guildName){
            this.unionName = guildName;
        }

        public void ExchangePlayerGuildPost(int guildPost){
            this.unionPost = guildPost;
        }

        public void ExchangePlayerChengHao(string titleName,int titleLevel,string titlePic,string titleIcon)
        {
            this.chengHaoName  = titleName;
            this.chengHaoLevel = titleLevel;
            this.chengHaoPic   = titlePic;
            this.chengHaoIcon  = titleIcon;
        }

        /// <summary>
        /// Replaces only the first equip entry whose id equals oldEquipId. If none matches, nothing
        /// changes.
        /// </summary>
        public void ExchangePlayerHeroEquipId(EngineHero hero, int oldEquipId, int newEquipId)
        {
            foreach( var equipdata in hero.equipData)
            {
                if( equipdata.equipId == oldEquipId)
                {
                    equipdata.equipId = newEquipId;
                    break;
                }
            }
        }

        /// <summary>
        /// The ID list is copied, so later changes to newMembers do not affect it. IDs the manager
        /// cannot resolve are kept in mmoTeamRelation but get no hero entry.
        /// </summary>
        internal void SetTeamMembers(List<long> newMembers)
        {
            mmoTeamRelation.Clear();
            mmoTeamRelation.AddRange(newMembers);
            mmoTeamHeroRelation.Clear();
            foreach (long id in mmoTeamRelation){
                EnginePlayer player = manager.GetBattleCellByServerPlayerID(id);
                if (null == player){
                    continue;
                }
                mmoTeamHeroRelation.Add(player.mainHero);
            }
        }

        /// <summary>
        /// Matches by playerID against the stored server IDs, not by object reference.
        /// </summary>
        internal bool IsMMOTeamPlayer(EnginePlayer player) {
            return mmoTeamRelation.Contains(player.playerID);
        }

        internal bool IsMMOFriendPlayer(EnginePlayer player){
            return mmoFriendRelation.Contains(player.playerID);
        }

        internal bool IsMMOFOEPlayer(EnginePlayer player)
        {
            return mmofoeRelation.Contains(player.playerID);
        }

        /// <summary>
        /// These getters return the internal lists themselves. Changes made by callers are seen by
        /// the IsMMO checks.
        /// </summary>
        public List<long> MMOTeamMember {
            get {
                return mmoTeamRelation;
            }
        }

        public List<EngineHero> MMOTeamMemberHeros {
            get {
                return mmoTeamHeroRelation;
            }
        }

        public List<long> MMOFriendMember {
            get {
                return mmoFriendRelation;
            }
        }
        public List<long> MMOFOERelation
        {
            get
            {
                return mmofoeRelation;
            }
        }


        /// <summary>
        /// Handle of the pending combo-break event. It is replaced by EndSkill and InterruptSkill,
        /// and set to null by the Ready methods.
        /// </summary>
        public TimeEnentHandler comboTimeEventHandler;
        /// <summary>
        /// Running combo count, increased by AddComboNum and reset to zero by BreakCombo and the
        /// Ready methods.
        /// </summary>
        public int comboNum;
    }
}
