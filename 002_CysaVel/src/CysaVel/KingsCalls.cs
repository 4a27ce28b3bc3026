namespace CysaVel
{
    /// <summary>
    /// The answer a player sends to the ruler's call (CSAnswerKingCall.answer): 1 goes to the
    /// ruler, 0 refuses.
    /// </summary>
    public static class KingsCalls
    {
        public const int Refuse = 0;
        public const int Answer = 1;
    }
}
