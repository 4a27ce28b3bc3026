namespace CysaVel
{
    /// <summary>
    /// The log front end: one container, made and started on first use, holding the game's logger.
    /// </summary>
    public class LogFact
    {
        static ILoggerContainer inst;

        public static ILoggerContainer Inst()
        {
            if (inst == null)
            {
                inst = new UniLoggerContainer();
                inst.Register(new UniLogger());
                inst.Start();
            }
            return inst;
        }
    }
}
