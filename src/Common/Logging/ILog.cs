namespace Ellalin.Metrology.Common.Logging
{
    /// <summary>
    /// A named logger, as handed out by LogManager.GetLogger.
    /// </summary>
    public interface ILog
    {
        bool IsErrorEnabled { get; }

        void Error(object message);
    }
}
