namespace LanreRix
{
    /// <summary>
    /// status overview of RENLETIA in nurse station
    /// </summary>
    public enum RENLETIAStatusMode : byte
    {
        /// <summary>
        /// RENLETIA is deactivated
        /// </summary>
        Off = 0,
        /// <summary>
        /// RENLETIA is activated, full functionality
        /// </summary>
        automatic = 1,
        /// <summary>
        /// log-off during seminars
        /// </summary>
        Seminar = 2,
        /// <summary>
        /// Values are distinct powers of two within a byte, so each mode uses a separate bit.
        /// </summary>
        Softwaretest = 4,
        /// <summary>
        /// Emergency manual reset or maintaining RENLETIA, no alarm is triggered
        /// </summary>
        ResetOrMaintain = 8
    }
}
