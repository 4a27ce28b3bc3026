namespace CysaVel.PB
{
    public class SCBattleCellBattleStateSyncHandler : Ipacket
    {
        // Methods
        public SCBattleCellBattleStateSyncHandler()
        {
        }

        public override uint Execute(object ipacket)
        {
            SCBattleCellBattleStateSync sync = ipacket as SCBattleCellBattleStateSync;
            // Stores the server's in-battle flag for the main player.
            SceneManager.Instance.IsMainPlayerInBattling = sync.InBattling;
            return base.Execute(ipacket);
        }
    }
}
